/*
 * Throws each potion at forest enemies through GameTest.Throw and checks its effect on state,
 * looks, health and enemy count. TwoAdultZombies adds a second adult zombie beside the first,
 * giving the exploder and love tests a pair. Counts assume the forest's four enemies plus that
 * one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PotionTests : GameTest
{
    /// <summary>A second adult zombie placed two units beside the forest's one.</summary>
    Enemy[] TwoAdultZombies()
    {
        Forest();
        Enemy first = Enemy("Zombie");
        // The copy comes from the first Zombie prefab under Resources/Enemies and is placed 2
        // units along x.
        Enemy second = Object.Instantiate(Resources.LoadAll<Zombie>("Enemies")[0], first.transform.position + new Vector3(2, 0, 0), Quaternion.identity);
        Do("wait 0.1");
        // Both are made adults only after the 0.1 s wait; love pairs only adults.
        first.isChild = second.isChild = false;
        return new Enemy[] { first, second };
    }

    [Fact]
    public void CalmingStopsTheChaseForAWhile()
    {
        Forest();
        Enemy zombie = Enemy("Zombie");
        Throw("CalmingPotion", zombie);
        Assert.True(zombie.beenAffectedByCalmingPotion);
        // The potion is used up on hit, and a second later the zombie idles without having hurt
        // the player.
        Assert.Empty(FindAll<CalmingPotion>());
        Do("wait 1");
        Assert.Equal(ENEMYSTATE.IDLE, zombie.state);
        Assert.Equal(100, GAMESTATS.health);
        Do("wait 60");
        Assert.False(zombie.beenAffectedByCalmingPotion);
        // After 60 s the calm has worn off, so the zombie is chasing again or already attacking.
        Assert.True(zombie.state == ENEMYSTATE.CHASE || zombie.attacking);
    }

    [Fact]
    public void CloneMakesACopyWithTheSameLooksAndHealth()
    {
        Forest();
        Enemy zombie = Enemy("Zombie");
        zombie.health = 70;
        Throw("ClonePotion", zombie);
        Enemy clone = FindAll<Enemy>().Single(e => e != zombie && e.enemyType == "Zombie");
        Assert.Equal(zombie.enemyName, clone.enemyName);
        Assert.Equal(zombie.skinColor, clone.skinColor);
        Assert.Equal(zombie.size, clone.size);
        Assert.Equal(70, clone.health);
        // The clone copies health 70 and stands 5 units to the zombie's -x side, checked to whole
        // units.
        Assert.Equal(zombie.transform.position.x - 5, clone.transform.position.x, 0);
    }

    [Fact]
    public void ColoringGivesNewColours()
    {
        Forest();
        Enemy zombie = Enemy("Zombie");
        Color32 skin = zombie.skinColor;
        Throw("ColoringPotion", zombie);
        Assert.NotEqual(skin, zombie.skinColor);
        Material material = zombie.body.GetComponent<Renderer>().materials.First(m => m.name.StartsWith("skin"));
        Assert.Equal((Color)zombie.skinColor, material.color);
    }

    [Fact]
    public void ExploderKillsEveryEnemyInItsRadiusOnly()
    {
        Enemy[] zombies = TwoAdultZombies();
        Throw("ExploderPotion", zombies[0]);
        Do("wait 0.1");
        // Both zombies, 2 units apart, die in the blast, while the mummy elsewhere keeps 100
        // health.
        Assert.All(zombies, z => Assert.Equal(ENEMYSTATE.DEAD, z.state));
        Assert.Equal(100, Enemy("Mummy").health);
    }

    [Fact]
    public void TwoAdultsOfOneKindInLoveMakeABabyAndLoveEnds()
    {
        Enemy[] zombies = TwoAdultZombies();
        Throw("LovePotion", zombies[0]);
        Assert.True(zombies[0].inLove);
        Assert.NotNull(zombies[0].inLoveEffect);
        Throw("LovePotion", zombies[1]);
        Do("wait 5");
        Enemy baby = Assert.Single(FindAll<Enemy>(), e => e.isChild && e.age == 0);
        Assert.Equal("Zombie", baby.enemyType);
        Assert.All(zombies, z => Assert.False(z.inLove));
        // Six enemies: the forest's four, the added zombie and the baby.
        Assert.Equal(6, FindAll<Enemy>().Length);
    }

    [Fact]
    public void LoveSkipsChildrenPairsNoOtherKindAndEndsAfterTenSeconds()
    {
        Enemy[] zombies = TwoAdultZombies();
        zombies[1].isChild = true;
        Throw("LovePotion", zombies[1]);
        Assert.False(zombies[1].inLove);
        // A child is not made to fall in love, and the potion is kept or lies thrown: one in
        // total.
        Assert.Equal(1, Amount("LovePotion") + FindAll<LovePotion>().Length);

        Enemy mummy = Enemy("Mummy");
        mummy.transform.position = zombies[0].transform.position + new Vector3(-2, 0, 0);
        mummy.isChild = false;
        Throw("LovePotion", zombies[0]);
        Throw("LovePotion", mummy);
        Assert.True(mummy.inLove && zombies[0].inLove);
        Do("wait 5");
        // A zombie and a mummy in love make no baby, so the count stays at 5 and the zombie has no
        // partner.
        Assert.Equal(5, FindAll<Enemy>().Length);
        Assert.Null(zombies[0].inLoveEnemy);
        Do("wait 6");
        // By 11 s love has ended; == null is used because Unity's equality treats the destroyed
        // effect as null.
        Assert.False(zombies[0].inLove);
        Assert.True(zombies[0].inLoveEffect == null);
    }

    [Fact]
    public void RevivalStandsADeadEnemyUpWithFullHealth()
    {
        Forest();
        Enemy zombie = Enemy("Zombie");
        string name = zombie.enemyName;
        zombie.health = 0;
        Do("wait 1");
        Inventory.AddItem("RevivalPotion");
        Vector3 hips = zombie.bodyTransform.position;
        Do($"goto {hips.x} 0 {hips.z - 3}", $"look {hips.x} {hips.y} {hips.z}", "rclick", "wait 0.3");
        // The original zombie object is destroyed and replaced, so the new one is looked up by
        // name and type.
        Assert.True(zombie == null);
        Enemy revived = FindAll<Enemy>().Single(e => e.enemyName == name && e.enemyType == "Zombie");
        Assert.Equal(100, revived.health);
        Do("wait 0.1");
        Assert.NotEqual(ENEMYSTATE.DEAD, revived.state);
    }
}
