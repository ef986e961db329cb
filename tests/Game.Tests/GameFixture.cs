using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One booted game a process: the scripts' statics allow a single boot. Tests share it and start
/// their own game from the menu.
/// </summary>
public class GameFixture
{
    public StringWriter Log = new StringWriter();

    public GameFixture()
    {
        Host.Out = Log;
        Program.Register();
        Host.Boot();
    }

    /// <summary>
    /// Types one line; returns what the game logged and the screen after it.
    /// </summary>
    public string Type(string line)
    {
        Log.GetStringBuilder().Clear();
        string screen = Host.Step(line);
        return Log + screen;
    }

    /// <summary>
    /// Ends a running game the way the game ends one, by the player's death, and goes back to the
    /// main menu.
    /// </summary>
    public void EndGame()
    {
        if (Application.loadedLevel == 2 && GameEngine.mainActor != null)
        {
            Stat blow = new Stat();
            blow.damagePhysical.min = blow.damagePhysical.max = 100000;
            CombatSystem.Perform(GameEngine.mainActor, blow, 0);
            Type("Space");
        }
        if (Application.loadedLevel == 3 || Application.loadedLevel == 4)
        {
            Type("click MainMenu");
        }
        if (Application.loadedLevel != 1)
        {
            Application.LoadLevel(1);
            Host.Frame();
        }
    }

    /// <summary>
    /// Back to the main menu, then Play with a fixed seed.
    /// </summary>
    public string NewGame(int seed)
    {
        EndGame();
        Random.InitState(seed);
        return Type("click Play");
    }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
