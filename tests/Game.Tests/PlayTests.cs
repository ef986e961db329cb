/*
 * Checks walking and the message console in a running game. The walking test presses each
 * direction key and compares the player's new position with what the tile map reports for the
 * target cell. The console test writes lines directly and counts typed empty inputs to time the
 * fading label.
 */
using UnityEngine;
using Xunit;

[Collection("game")]
public class PlayTests
{
    GameFixture game;

    public PlayTests(GameFixture game)
    {
        this.game = game;
    }

    /// <summary>
    /// KEYS[k] and STEPS[k] pair up: W goes up, A left, S down and D right.
    /// </summary>
    static readonly string[] KEYS = { "W", "A", "S", "D" };
    static readonly Vector3[] STEPS = { Vector3.up, -Vector3.right, -Vector3.up, Vector3.right };

    [Fact]
    public void PlayerStepsOntoFloorAndIsStoppedByWalls()
    {
        game.NewGame(3);
        Actor player = GameEngine.mainActor;
        bool walked = false, blocked = false;
        // Walks each way until a wall stops it.
        for (int k = 0; k < 4; k++)
        {
            for (int step = 0; step < 30; step++)
            {
                Vector3 from = player.transform.position;
                Vector3 to = from + STEPS[k];
                // IsTileWalkable is asked twice, with false and with true. A cell that counts as
                // neither floor nor wall by these answers cannot be predicted, so that direction
                // is dropped.
                bool floor = GameEngine.tileMap.IsTileWalkable((int)to.x, (int)to.y, false);
                bool wall = !GameEngine.tileMap.IsTileWalkable((int)to.x, (int)to.y, true);
                if (!floor && !wall)
                {
                    break;
                }
                game.Type(KEYS[k]);
                // The player should end on the target cell if it is floor, or stay put if it is a
                // wall.
                Assert.Equal(floor ? to : from, player.transform.position);
                walked |= floor;
                blocked |= wall;
                if (wall)
                {
                    break;
                }
            }
        }
        // Both outcomes must happen at least once, so a run that never walks or never meets a wall
        // fails.
        Assert.True(walked && blocked);
    }

    [Fact]
    public void ConsoleKeepsTheLastSixLinesThenHides()
    {
        game.NewGame(4);
        for (int i = 1; i <= 8; i++)
        {
            Console.instance.WriteLine("line " + i);
        }
        string output = game.Type("");
        Assert.Contains("Console: line 3\n  line 4\n  line 5\n  line 6\n  line 7\n  line 8\n", output.Replace("\r", ""));
        // Each typed line runs half a second; the label fades three seconds after the last write.
        game.Type("");
        Assert.True(Console.instance.label.gameObject.activeInHierarchy);
        for (int i = 0; i < 5; i++)
        {
            game.Type("");
        }
        // Seven typed lines make 3.5 seconds, which passes the three-second mark. After two, at
        // one second, the label was still shown.
        Assert.False(Console.instance.label.gameObject.activeInHierarchy);

        // A line written after a Hide shows, then fades as well.
        Console.instance.Hide();
        Console.instance.WriteLine("line 9");
        for (int i = 0; i < 7; i++)
        {
            game.Type("");
        }
        Assert.False(Console.instance.label.gameObject.activeInHierarchy);
    }
}
