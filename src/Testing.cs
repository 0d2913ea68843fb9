/*
 * Developer-test switch. Start forces enableDevTest on when running in the editor, and Update
 * returns early when the switch is off and otherwise does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Testing : MonoBehaviour
{
    Inventory inventory;
    Player player;

    public GameObject scrollContent;
    public Text textPrefab;

    public bool enableDevTest;

    List<Text> texts = new List<Text>();

    void Start()
    {
        inventory = FindObjectOfType<Inventory>();
        player = FindObjectOfType<Player>();

        // This overrides the Inspector value only in the editor, so builds keep whatever value was
        // set there.
        if (Application.isEditor)
        {
            enableDevTest = true;
        }
    }

    void Update()
    {
        if (enableDevTest == false)
        {
            return;
        }
    }
}
