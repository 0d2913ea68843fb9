/*
 * Spawns one fruit at each growth point when the tree starts. The fruit are unparented and have
 * world rotation identity.
 */
using UnityEngine;

public class Tree : MonoBehaviour
{
    public GameObject fruit;
    public Transform[] growthPoints;

    void Start()
    {
        InstantiateFruit();
    }

    void Update()
    {

    }

    void InstantiateFruit()
    {
        for (int i = 0; i < growthPoints.Length; i++)
        {
            Instantiate(fruit, growthPoints[i].position, Quaternion.identity);
        }
    }
}
