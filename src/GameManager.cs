/*
 * Counts seconds since Awake: UpdateTime runs every second, adding one to timesecs, and follows
 * Invoke's scaled time.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public float timesecs;

    private void Awake()
    {
        InvokeRepeating("UpdateTime", 0f, 1f);
    }

    private void Update()
    {
    }

    private void UpdateTime()
    {
        timesecs += 1f;
    }
}
