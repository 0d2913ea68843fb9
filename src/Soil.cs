/*
 * Spawns a random batch of small plants around this soil and grows them in steps on the
 * GameManager's clock. Every 5 seconds of gameManager.timesecs, each remaining plant grows by 0.1
 * on all axes until it reaches scale 1, and after that its ItemPickup becomes pickable.
 * GeneratePlants destroys the previous batch before spawning a new one.
 */
using System.Collections.Generic;
using UnityEngine;

public class Soil : MonoBehaviour
{
    GameManager gameManager;

    public GameObject growingPlant;

    List<GameObject> seeds = new List<GameObject>();

    int growthPercent;
    float growStepTimeSec = 5f;

    int growthCycle;

    float oldTime;

    void Start()
    {
        gameManager = FindObjectOfType<GameManager>();

        GeneratePlants();

        // oldTime is taken after spawning, so the first growth step comes 5 seconds later.
        oldTime = gameManager.timesecs;
    }

    void Update()
    {
        //growth
        if (growingPlant != null)
        {
            if (oldTime + growStepTimeSec < gameManager.timesecs)
            {
                foreach (GameObject seed in seeds)
                {
                    // Plants that have been destroyed, for example by being picked up, compare as
                    // null and are skipped.
                    if (seed != null)
                    {
                        if (seed.transform.localScale.x < 1)
                        {
                            // Starting from 0.1, about nine steps bring the scale up to 1, which
                            // is roughly 45 seconds of game time. The following step enables
                            // pickup.
                            seed.transform.localScale = new Vector3(seed.transform.localScale.x + 0.1f,
                            seed.transform.localScale.y + 0.1f, seed.transform.localScale.z + 0.1f);
                        }
                        else
                        {
                            seed.GetComponent<ItemPickup>().canPickup = true;
                        }
                    }
                }



                oldTime = gameManager.timesecs;
            }
        }
    }

    public void GeneratePlants()
    {
        if (growingPlant != null)
        {
            // The int Range excludes the upper bound, so each batch has between 3 and 11 plants.
            int amountOfPlants = Random.Range(3, 12);

            if (seeds.Count > 0)
            {
                for (int i = 0; i < seeds.Count; i++)
                {
                    // Destroyed entries stay in the list, read as null afterwards, and are skipped
                    // by the check in Update.
                    Destroy(seeds[i]);
                }
            }

            for (int i = 0; i < amountOfPlants; i++)
            {
                GameObject seed = Instantiate(growingPlant, this.transform.position, Quaternion.identity);

                // With no parent, the local position is the world position, so each plant lands
                // within 5 units of the soil in x and z, at world height 0.
                seed.transform.localPosition = new Vector3(seed.transform.localPosition.x + Random.Range(-5f, 5f),
                    0,
                    seed.transform.localPosition.z + Random.Range(-5f, 5f));

                seed.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

                // A new plant cannot be picked up until the growth loop finds it at full scale.
                seed.GetComponent<ItemPickup>().canPickup = false;

                seeds.Add(seed);

            }
        }
    }
}
