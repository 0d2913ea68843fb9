/*
 * Walks the menus by typed commands: starting and quitting from the main menu, pausing with
 * escape, and loading the forest from the level traveller.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuStartsTheBaseAndQuitEnds()
    {
        Assert.Contains("Button: Start", Do("show"));
        Do("press Start");
        Assert.Equal("Base", Engine.sceneName);
        Assert.NotNull(Find<Player>());

        // A new Host starts again at the main menu, so Quit can be pressed there.
        host = new Host();
        Do("press Quit");
        Assert.True(host.Quit);
    }

    [Fact]
    public void EscapePausesClosesPanelsAndResumesAndQuitReturnsToTheMenu()
    {
        Do("press Start", "i");
        Assert.True(UI.inventoryPanel.activeSelf);

        // Escape closes the open inventory as it pauses: time stops, the cursor shows and the
        // first-person controller is off.
        Do("escape");
        Assert.True(UI.pausePanel.activeSelf);
        Assert.False(UI.inventoryPanel.activeSelf);
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(Cursor.visible);
        Assert.False(Find<Player>().fpc.enabled);

        Do("escape");
        Assert.False(UI.pausePanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // Quitting from pause returns to the menu with time running again rather than left at the
        // paused scale.
        Do("escape", "press Quit");
        Assert.Equal("MainMenu", Engine.sceneName);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LevelTravelerShowsAnAreaAndGoLoadsIt()
    {
        Do("press Start", "goto -8 0 -4", "look LevelTraveler", "e");
        Assert.True(UI.levelSelectPanel.activeSelf);

        string screen = Do("press Forest", "show");
        Assert.Contains("levelName: Forest", screen);
        Assert.Contains("levelDetails: A hunting ground", screen);
        Assert.Equal("Forest", UI.levelImage.sprite.name);

        Do("press Go");
        Assert.Equal("Forest", Engine.sceneName);
        // The forest loads with four enemies, a count the potion tests build on.
        Assert.Equal(4, FindAll<Enemy>().Length);
    }
}
