using UnityEngine;

/// <summary>
/// Removes its GameObject seconds after it starts; callers set seconds right after adding it.
/// </summary>
public class AutoKill : MonoBehaviour
{
    public float seconds;

    void Start()
    {
        Invoke("Kill", seconds);
    }

    void Kill()
    {
        Destroy(this.gameObject);
    }
}
