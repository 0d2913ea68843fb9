/*
 * Drives a forest zombie through wandering, chasing, hitting and dying, then polls every enemy
 * voice for a moan. Each step is checked against the enemy's state and the GAMESTATS values that
 * GameTest resets before each test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void EnemiesWanderChaseHitAndDieIntoARagdoll()
    {
        Forest();
        Enemy zombie = Enemy("Zombie");
        Vector3 start = zombie.transform.position;
        Do("wait 3");
        Assert.Equal(ENEMYSTATE.IDLE, zombie.state);
        Assert.NotEqual(start, zombie.transform.position);

        Vector3 p = zombie.transform.position;
        // Standing 20 units short of the zombie on z is enough to start a chase within 0.1 s.
        Do($"goto {p.x} 0 {p.z - 20}", "wait 0.1");
        Assert.Equal(ENEMYSTATE.CHASE, zombie.state);
        Do("wait 20");
        Assert.True(GAMESTATS.health < 100);
        // Each hit takes exactly attackDmg, so the health lost is a whole multiple of it.
        Assert.Equal(0, (100 - GAMESTATS.health) % zombie.attackDmg);
        Assert.True(Vector3.Distance(Host.Player.transform.position, zombie.transform.position) < zombie.attackDistance);

        zombie.health = 0;
        Do("wait 1");
        Assert.Equal(ENEMYSTATE.DEAD, zombie.state);
        Assert.False(zombie.GetComponent<CharacterController>().enabled);
        Assert.All(zombie.GetComponent<Ragdoll>().cols, c => Assert.True(c.enabled && !c.GetComponent<Rigidbody>().isKinematic));
        Assert.True(zombie.bodyTransform.position.y < 0.5f);
        float health = GAMESTATS.health;
        Do("wait 3");
        Assert.Equal(health, GAMESTATS.health);
    }

    [Fact]
    public void LivingEnemiesMoanNowAndThen()
    {
        Forest();
        AudioSource[] voices = FindAll<EnemyAudio>().Select(a => a.GetComponent<AudioSource>()).ToArray();
        bool moaned = false;
        // Up to 1500 polls of 0.02 s give the moan 30 s of game time, and the loop stops at the
        // first playing voice.
        for (int i = 0; i < 1500 && !moaned; i++)
        {
            Do("wait 0.02");
            moaned = voices.Any(v => v.isPlaying);
        }
        Assert.True(moaned);
    }
}
