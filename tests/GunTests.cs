/*
 * Checks the gun's weapons through key presses, holds and clicks, aimed at the forest zombie or at
 * a zombie spawned dead with x. Results are read from energy, enemy health, HUD panels and scene
 * objects. The e and q carry keys and the x spawn are checked here too.
 */
using System.Linq;
using DigitalRuby.LightningBolt;
using UnityEngine;
using Xunit;

public class GunTests : GameTest
{
    static Gun Gun => Find<Gun>();

    [Fact]
    public void NumberKeysPickTheWeaponAndItsGlowColour()
    {
        Do("press Start");
        foreach ((string key, WEAPON weapon, Color32 colour) in new[] { ("2", WEAPON.TELEPORTER, ColorTools.pink), ("3", WEAPON.SCANNER, ColorTools.blue), ("4", WEAPON.BLASTER, ColorTools.green), ("1", WEAPON.SHOCKGUN, ColorTools.orange) })
        {
            Do(key);
            Assert.Equal(weapon, Gun.activeWeapon);
            Assert.Equal((Color)colour, Gun.gunGlow.color);
        }
        Assert.Equal("gunGlow (Instance)", Gun.gunGlow.name);
    }

    [Fact]
    public void ShockGunCostsEnergyHurtsAndLeavesAFieldForThreeSeconds()
    {
        Forest();
        Enemy zombie = Enemy("Zombie");
        Face(zombie);
        Do("hold 30");
        // The expected 941 is 1000 less 2 for each of the 30 held steps, plus 1; the zombie's 40
        // health likewise fits 2 damage per step from 100.
        Assert.Equal(1000 - 30 * 2 + 1, GAMESTATS.energy);
        Assert.Equal(40, zombie.health);
        Assert.NotNull(zombie.GetComponentInChildren<LightningBoltScript>());

        Do("wait 3");
        // The lightning field is a child of the zombie and is gone after 3 s, by which time energy
        // has climbed back above 990.
        Assert.Null(zombie.GetComponentInChildren<LightningBoltScript>());
        Assert.True(GAMESTATS.energy > 990);
    }

    [Fact]
    public void ShockGunStopsWhenEnergyRunsOutAndRearmsAfterTheCooldown()
    {
        Forest();
        Enemy zombie = Enemy("Zombie");
        // 10 energy covers 5 steps at 2 each, which matches the zombie losing only 10 health and
        // energy ending below 2.
        GAMESTATS.energy = 10;
        Face(zombie);
        Do("hold 20");
        Assert.Equal(90, zombie.health);
        Assert.True(GAMESTATS.energy < 2);

        // One more hold at empty energy leaves the gun unable to shock; 3.1 s later it can shock
        // again and energy is past 100.
        Do("hold 1");
        Assert.False(Gun.canShock);
        Do("wait 3.1");
        Assert.True(Gun.canShock);
        Assert.True(GAMESTATS.energy > 100);
    }

    [Fact]
    public void TeleporterStoresADeadEnemyUpToTheMaximum()
    {
        // x spawns a dead zombie, and holding the teleporter on its Hips captures it, removing it
        // from the scene and showing 1 of 5 in the HUD.
        Do("press Start", "x", "look Hips", "2", "hold 2");
        Assert.Single(GAMESTATS.zombiesCaptured);
        Assert.Empty(FindAll<Enemy>());
        Assert.Contains("zombiesTeleportedTxt: 1/5", Do("wait 1", "show"));

        // With the maximum lowered to 1, the second dead zombie is refused, so it stays in the
        // scene and the capture list keeps one entry.
        GAMESTATS.zombieTeleporterMax = 1;
        Do("x", "look Hips", "hold 2");
        Assert.Single(GAMESTATS.zombiesCaptured);
        Assert.Single(FindAll<Enemy>());
    }

    [Fact]
    public void ScannerShowsTheEnemyAndHidesFiveSecondsLater()
    {
        Forest();
        Enemy zombie = Enemy("Zombie");
        Face(zombie);
        Do("3", "hold 10");
        string screen = Do("show");
        Assert.Contains("scanPanelTextName: " + zombie.enemyName, screen);
        Assert.Contains("scanPanelTextType: Zombie", screen);
        Assert.Contains("scanPanelTextAge: " + zombie.age, screen);
        // GameTest sets the invariant culture, so the two-decimal values formatted here use the
        // same decimal mark as the panel.
        Assert.Contains("scanPanelTextWeight: " + zombie.weight.ToString("f2"), screen);
        Assert.Contains("scanPanelTextSize: " + zombie.size.ToString("f2"), screen);

        // The panel is still up at 4.5 s and gone by 5.1 s, bracketing the five-second hide.
        Do("wait 4.5");
        Assert.True(UI.scanPanel.activeSelf);
        Do("wait 0.6");
        Assert.False(UI.scanPanel.activeSelf);
    }

    [Fact]
    public void ScannerEffectShimmersWhileScanning()
    {
        Do("press Start", "3");
        Material lines = Find<Gun>().scannerEffect.GetComponent<ScannerEffect>().mat;
        float tiling = lines.mainTextureScale.y;
        // The button is held through Engine directly so the effect can be checked mid-scan; it is
        // released at the end.
        Engine.mouseHeld[0] = true;
        Do("wait 0.2");
        Assert.True(Gun.scannerEffect.activeSelf);
        Assert.NotEqual(tiling, lines.mainTextureScale.y);
        Engine.mouseHeld[0] = false;
    }

    [Fact]
    public void BlasterFiresOneBulletPerPressAlongTheView()
    {
        Do("press Start", "4", "look 0 1.7 -50", "hold 30");
        // One long hold fires a single bullet, which has flown past z = -20 while staying on x = 0
        // to one decimal.
        GameObject bullet = Assert.Single(FindAll<Rigidbody>()).gameObject;
        Assert.Equal("BlasterBullet(Clone)", bullet.name);
        Assert.True(bullet.transform.position.z < -20);
        Assert.Equal(0, bullet.transform.position.x, 1);

        // Two quick clicks leave two bullets in the scene, and a click after half a second adds a
        // third.
        Do("click", "click");
        Assert.Equal(2, FindAll<Rigidbody>().Length);
        Do("wait 0.5", "click");
        Assert.Equal(3, FindAll<Rigidbody>().Length);
    }

    [Fact]
    public void EPicksUpADeadEnemyThatMovesWithThePlayerAndQDropsIt()
    {
        Do("press Start", "x", "look Hips", "e");
        Enemy zombie = Find<Enemy>();
        Assert.Equal(zombie.gameObject, Gun.holdItem);
        Assert.Equal(Gun.carryPoint.transform, zombie.transform.parent);

        Vector3 before = zombie.transform.position;
        Do("goto 10 0 0");
        // The carried zombie is parented to the carry point, so it moves the same 10 units as the
        // player, to two decimals.
        Assert.Equal(10, zombie.transform.position.x - before.x, 2);

        Do("q");
        Assert.Null(zombie.transform.parent);
        Assert.False(Gun.holdingItem);
        Do("wait 1");
        // After q the body is unparented and falls, its second rigidbody lying below 0.5 a second
        // later.
        Assert.True(zombie.GetComponentsInChildren<Rigidbody>()[1].transform.position.y < 0.5f);
    }

    [Fact]
    public void XSpawnsADeadZombieWithRandomColours()
    {
        Do("press Start", "x", "x", "wait 0.1");
        Enemy[] zombies = FindAll<Enemy>();
        Assert.Equal(2, zombies.Length);
        Assert.All(zombies, z => Assert.Equal(ENEMYSTATE.DEAD, z.state));
        // Two x presses give two dead zombies with different skin colours, and the skin material
        // copy carries that colour.
        Assert.NotEqual(zombies[0].skinColor, zombies[1].skinColor);
        Material skin = zombies[0].body.GetComponent<Renderer>().materials.First(m => m.name == "skin (Instance)");
        Assert.Equal((Color)zombies[0].skinColor, skin.color);
    }
}
