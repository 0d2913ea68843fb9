/*
 * Sets GAMESTATS fields directly after starting and checks the HUD text, health bar and research
 * panel that read them.
 */
using Xunit;

public class HudTests : GameTest
{
    [Fact]
    public void HudShowsHealthEnergyMoneyAndCapturesAndQRaisesMaxHealth()
    {
        Do("press Start");
        GAMESTATS.health = 50;
        GAMESTATS.money = 12.6f;
        string screen = Do("wait 1", "show");
        Assert.Contains("healthText: 50", screen);
        Assert.Contains("energyText: 1000", screen);
        // Money of 12.6 is shown rounded to 13.
        Assert.Contains("moneyTxt: MONEY: 13", screen);
        Assert.Contains("zombiesTeleportedTxt: 0/5", screen);
        Assert.Equal(0.5f, UI.healthBar.fillAmount);

        // q raises healthMax by one to 101, so the bar reads 50/101 once the HUD refreshes.
        Do("q");
        Assert.Equal(101, GAMESTATS.healthMax);
        Do("wait 1");
        Assert.Equal(50 / 101f, UI.healthBar.fillAmount);
    }

    [Fact]
    public void BShowsTheResearchDataOfTheCreaturePicked()
    {
        Do("press Start");
        GAMESTATS.zombieResearched = 3;
        GAMESTATS.zombieResearchTime = 30;
        GAMESTATS.mummyResearched = 1;
        Do("b");
        Assert.True(UI.researchDataPanel.activeSelf);
        string screen = Do("wait 1.5", "show");
        Assert.Contains("researchDataPanelTextReseachAmount: 3", screen);
        Assert.Contains("researchDataPanelTextReseachTime: 30", screen);

        // Pressing Mummy switches the panel to the mummy's count of 1.
        Assert.Contains("researchDataPanelTextReseachAmount: 1", Do("press Mummy", "wait 1.5", "show"));
        Do("b");
        Assert.False(UI.researchDataPanel.activeSelf);
    }
}
