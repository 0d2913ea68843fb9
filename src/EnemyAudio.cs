/*
 * Plays an occasional random moan from clips loaded under "Audio/SFX/ZombieMoan" while the Enemy
 * on the same object is alive. It waits a random number of frames between chances, and each chance
 * plays with a one-in-nine probability.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class EnemyAudio : MonoBehaviour
{
    private Enemy enemy;
    private AudioSource audioSource;

    private AudioClip[] sounds;

    private int updateTime = 200;

    private void Start()
    {
        enemy = GetComponent<Enemy>();
        audioSource = GetComponent<AudioSource>();
        sounds = Resources.LoadAll<AudioClip>("Audio/SFX/ZombieMoan");
    }

    private void Update()
    {
        if(!enemy.died)
        {
            if (!audioSource.isPlaying && updateTime <= 0)
            {
                // The integer overload returns 1–9, so a moan plays on 1 in 9 chances.
                if (Random.Range(1, 10) == 1)
                {
                    PlayRandomMoan();
                }
                // The next chance comes 100 to 299 frames later, counted down in Update.
                updateTime = Random.Range(100, 300);
            }
            updateTime--;
        }
    }

    private void PlayRandomMoan()
    {
        audioSource.PlayOneShot(sounds[Random.Range(0, sounds.Length)]);
    }
}
