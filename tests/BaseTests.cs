/*
 * Plays the game through GameTest's Do commands, which take command strings and return the screen
 * text. Each test checks one base machine (synthesizer, soil and tree, dispenser, zombie cell,
 * market, research pod, farming control) by reading UI texts, inventory amounts from Amount and
 * the values in GAMESTATS. CagedZombie is shared by the zombie cell and research pod tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BaseTests : GameTest
{
    /// <summary>A zombie placed in the cage, then held by the control panel.</summary>
    Enemy CagedZombie()
    {
        Do("press Start");
        Enemy zombie = Object.Instantiate(Resources.LoadAll<Zombie>("Enemies")[0], new Vector3(20, 0, 0), Quaternion.identity);
        Do("goto 12 0 3", "look ZombieCellControlPanel", "e");
        return zombie;
    }

    [Fact]
    public void SynthesizerShowsARecipeAndSynthesizeMakesIt()
    {
        Do("press Start", "goto 0 0 5", "look Synthesizer", "e");
        Assert.True(UI.synthesizerPanel.activeSelf);
        foreach (string item in new[] { "Carrot", "Wheat", "Apple" })
        {
            Inventory.AddItem(item);
        }
        string screen = Do("press CalmingPotion", "show");
        Assert.Contains("itemToCreateText: CalmingPotion", screen);
        // The amount reads held/needed: one carrot held against a need of one gives 1/1.
        Assert.Contains("item1ImgNameText: Carrot\nitem1ImgAmountText: 1/1", screen);
        Assert.Equal(Color.black, Find<RecipeManager>().item1ImgAmountText.color);

        Do("press Synthesize");
        Assert.Equal(1, Amount("CalmingPotion"));
        // A successful synthesis uses up all three ingredients.
        Assert.Equal(0, Amount("Carrot") + Amount("Wheat") + Amount("Apple"));
    }

    [Fact]
    public void ARecipeShortOfAnIngredientShowsRedAndMakesNothing()
    {
        Do("press Start", "goto 0 0 5", "look Synthesizer", "e");
        foreach (string item in new[] { "Carrot", "Wheat", "Apple" })
        {
            Inventory.AddItem(item);
        }
        // One carrot held against a recipe needing two gives 1/2, shown in red, and the carrot is
        // kept.
        Assert.Contains("item1ImgAmountText: 1/2", Do("press ClonePotion", "show"));
        Assert.Equal(Color.red, Find<RecipeManager>().item1ImgAmountText.color);
        Do("press Synthesize");
        Assert.Equal(0, Amount("ClonePotion"));
        Assert.Equal(1, Amount("Carrot"));
    }

    [Fact]
    public void SoilGrowsPlantsThatBecomePickableAndTheTreeBearsFruit()
    {
        Do("press Start", "wait 0.1");
        ItemPickup[] plants = FindAll<ItemPickup>().Where(i => i.itemName == "Carrot").ToArray();
        // Allows any count from 3 to 11 rather than a fixed number of carrots.
        Assert.InRange(plants.Length, 3, 11);
        Assert.All(plants, p => Assert.False(p.canPickup));
        Assert.Equal(0.1f, plants[0].transform.localScale.x, 3);
        // Plants start at scale 0.1, are still not pickable after 30 s, and are pickable at full
        // scale after 60 s.
        Do("wait 30");
        Assert.All(plants, p => Assert.False(p.canPickup));
        Do("wait 30");
        Assert.All(plants, p => Assert.True(p.canPickup && p.transform.localScale.x >= 1));
        // Apples must sit at the tree's growth points, in the same order.
        Assert.Equal(Find<Tree>().growthPoints.Select(g => g.position), FindAll<ItemPickup>().Where(i => i.itemName == "Apple").Select(a => a.transform.position));
    }

    [Fact]
    public void DispenserReleasesACaptureAtTheSpawnPoint()
    {
        Do("press Start", "x", "look Hips", "2", "hold 2");
        // Assert.Single fails unless the commands captured exactly one zombie.
        EnemyClone captured = Assert.Single(GAMESTATS.zombiesCaptured);
        Do("goto 12 0 -3", "look Dispenser", "e");
        Assert.Equal(captured.enemyName, UI.dispenserScrollContent.GetComponentInChildren<UnityEngine.UI.Text>().text);

        Do("press " + captured.enemyName);
        Enemy released = Find<Enemy>();
        Assert.Equal(captured.enemyName, released.enemyName);
        Assert.Equal(captured.skinColor, released.skinColor);
        Assert.Equal(Find<Dispenser>().spawnPoint.position, released.transform.position);
        // Releasing removes the entry from both the captured list and the dispenser list.
        Assert.Empty(GAMESTATS.zombiesCaptured);
        Assert.Equal(0, UI.dispenserScrollContent.transform.childCount);
    }

    [Fact]
    public void ZombieCellHoldsAndListsTheEnemiesInItsCage()
    {
        Enemy zombie = CagedZombie();
        Assert.True(zombie.inCaptivity);
        string screen = Do("press " + zombie.enemyName, "show");
        Assert.Contains("zombieCellName: " + zombie.enemyName, screen);
        Assert.Contains("zombieCellType: Zombie", screen);
        Assert.Contains("zombieCellAge: " + zombie.age, screen);
        Assert.Contains("zombieCellWeight: " + zombie.weight.ToString("f2"), screen);

        Bounds cage = GameObject.FindObjectOfType<ZombieCellControlPanel>().cage.GetComponent<BoxCollider>().bounds;
        // Checks once a second for 30 s that the zombie stays inside the cage box, then expects
        // health at 100.
        for (int i = 0; i < 30; i++)
        {
            Do("wait 1");
            Assert.True(cage.Contains(zombie.transform.position));
        }
        Assert.Equal(100, GAMESTATS.health);
    }

    [Fact]
    public void MarketBuysAndSellsAndRefusesWhatTheMoneyDoesNotCover()
    {
        Do("press Start", "goto -8 0 4", "look Market", "e", "press Carrot");
        // 95 after buying, 97 after selling the carrot back, so the sale returns 2.
        Assert.Equal(95, GAMESTATS.money);
        Assert.Equal(1, Amount("Carrot"));
        Do("press Sell", "press Carrot");
        Assert.Equal(97, GAMESTATS.money);
        Assert.Equal(0, Amount("Carrot"));

        // Ten is too little for a RevivalPotion, so money and items stay as they were.
        GAMESTATS.money = 10;
        Do("press Buy", "press RevivalPotion");
        Assert.Equal(10, GAMESTATS.money);
        Assert.Empty(GAMESTATS.items);
    }

    [Fact]
    public void ResearchPodResearchesACagedZombieOverTime()
    {
        Enemy zombie = CagedZombie();
        Do("e", "goto 8 0 -11", "look ResearchPod", "e", "press " + zombie.enemyName, "wait 5");
        // After 5 s the bar must be near half full; 5.1 s more completes one research.
        Assert.InRange(UI.researchPodProgressBar.fillAmount, 0.4f, 0.6f);
        Assert.Equal(0, GAMESTATS.zombieResearched);
        Do("wait 5.1");
        Assert.Equal(1, GAMESTATS.zombieResearched);
        Assert.Equal(GAMESTATS.researchTime, GAMESTATS.zombieResearchTime);
        Assert.Contains("researchDataPanelTextReseachAmount: 1", Do("b", "wait 1.5", "show"));
    }

    [Fact]
    public void FarmingPlantsAHeldCropInTheSoil()
    {
        Do("press Start");
        Inventory.AddItem("Wheat");
        Inventory.AddItem("Wheat");
        // Two wheat held, one planted, one left, and the soil's carrots are replaced by wheat.
        Do("goto -14 0 3", "look FarmingControl", "e", "press Wheat", "wait 0.1");
        Assert.Equal(1, Amount("Wheat"));
        Assert.Contains("farmingCropName: Wheat", Do("show"));
        ItemPickup[] plants = FindAll<ItemPickup>().Where(i => i.itemName == "Wheat").ToArray();
        Assert.InRange(plants.Length, 3, 11);
        Assert.DoesNotContain(FindAll<ItemPickup>(), i => i.itemName == "Carrot");
        Do("wait 60");
        Assert.All(plants, p => Assert.True(p.canPickup));
    }
}
