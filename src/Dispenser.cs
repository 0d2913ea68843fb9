using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lists the captured zombies; a click releases one at the spawn point.
/// </summary>
public class Dispenser : MonoBehaviour
{
    UIManager uiManager;
    Gun gun;

    public Transform spawnPoint;

    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
        gun = FindObjectOfType<Gun>();
    }

    /// <summary>
    /// One button per entry of GAMESTATS.zombiesCaptured; the list is built again after each release,
    /// since the released entry leaves it.
    /// </summary>
    public void GenerateDispenserButtons()
    {
        foreach (Transform child in uiManager.dispenserScrollContent.transform)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < GAMESTATS.zombiesCaptured.Count; i++)
        {
            int numInList = i;
            GameObject button = Instantiate(uiManager.prefabButtonZombieDispenser, uiManager.dispenserScrollContent.transform, false);
            button.GetComponentInChildren<Text>().text = GAMESTATS.zombiesCaptured[i].enemyName;
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                gun.SpawnZombie(spawnPoint, numInList);
                GenerateDispenserButtons();
            });
        }
    }
}
