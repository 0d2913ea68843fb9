/*
 * Base class for thrown items. PlayEffect spawns the item's effect prefab, keeps it in
 * playingEffect and gives it an AutoKill lifetime.
 */
using UnityEngine;

public class UsableItem : Item
{
    public GameObject effect;
    public GameObject playingEffect;

    public void PlayEffect(Vector3 pos, float autoKill)
    {
        // playingEffect is replaced on each call, so it always refers to the most recent effect.
        playingEffect = Instantiate(effect, pos, Quaternion.identity);
        playingEffect.AddComponent<AutoKill>();
        playingEffect.GetComponent<AutoKill>().seconds = autoKill;
    }
}
