/*
 * Checks the start of a run: Play on seed 1 loads scene 2 at cave level 1 with the player at 7,6
 * holding a dagger, and each other scene loads with no exception.
 */
using UnityEngine;
using Xunit;

[Collection("game")]
public class StartTests
{
    GameFixture game;

    public StartTests(GameFixture game)
    {
        this.game = game;
    }

    [Fact]
    public void PlayStartsCaveLevelOneWithTheDagger()
    {
        string output = game.NewGame(1);

        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, ProcedularGenerator.CURRENT_LEVEL);
        Assert.Equal(new Vector3(7, 6, 0), GameEngine.mainActor.transform.position);
        Assert.Equal("Dagger", GameEngine.mainActor.inventory.GetEquippedItemOfSlot(Item.Slot.MainHand).fullName);
        Assert.Contains("Console: While walking home through the mountains", output);
        Assert.Equal(0, Host.Exceptions);
    }

    [Fact]
    public void EverySceneLoadsWithoutAnError()
    {
        // Scene 0 was booted by the fixture and scene 2 is the game that Play starts.
        game.EndGame();
        // Each scene is loaded in turn with the game already ended.
        foreach (int scene in new int[] { 3, 4, 5, 1 })
        {
            Application.LoadLevel(scene);
            // The loaded scene is checked only after two frames have run.
            Host.Frame();
            Host.Frame();
            Assert.Equal(scene, Application.loadedLevel);
        }
        Assert.Equal(0, Host.Exceptions);
    }
}
