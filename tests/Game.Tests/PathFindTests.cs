/*
 * Checks the grid path finders on small hand-drawn maps. Through a fresh game, it also checks the
 * engine's sight, circle and in-cell path queries. Map turns text rows into the blocked-cell grid
 * that InitializeGrid takes. Each grid test calls Init and then InitializeGrid on the static
 * finder before any FindPath.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("game")]
public class PathFindTests
{
    GameFixture game;

    public PathFindTests(GameFixture game)
    {
        this.game = game;
    }

    // true marks a blocked cell; the map is indexed [x, y].
    static bool[,] Map(params string[] rows)
    {
        // The width comes from the first row, so every row must be at least that long or the index
        // goes out of range. Text row y becomes map row y, so the top line is y = 0.
        bool[,] map = new bool[rows[0].Length, rows.Length];
        for (int y = 0; y < rows.Length; y++)
            for (int x = 0; x < rows[y].Length; x++)
                map[x, y] = rows[y][x] == '#';
        return map;
    }

    [Fact]
    public void PathGoesRoundAWall()
    {
        PathFindBool.Init();
        PathFindBool.InitializeGrid(Map(
            ".....",
            ".###.",
            "..#..",
            "....."));

        // The wall at 2,2 and the wall row above it leave only the way round below: 1,3, 2,3, 3,3,
        // then 3,2, which is 4 steps.
        Path path = PathFindBool.FindPath(new Vector2(1, 2), new Vector2(3, 2));

        Assert.True(path.isGoalWalkable);
        Assert.False(path.isPartial);
        Assert.Equal(4, path.GetDistance());
        Vector2 last = new Vector2(1, 2);
        for (int i = 0; i < 4; i++)
        {
            Vector2 next = path.GetNextPoint();
            // Each step moves exactly one cell up, down, left or right. The next line checks
            // against the same map text that no step lands on a wall.
            Assert.Equal(1f, Mathf.Abs(next.x - last.x) + Mathf.Abs(next.y - last.y));
            Assert.NotEqual('#', ".....|.###.|..#..|.....".Split('|')[(int)next.y][(int)next.x]);
            last = next;
        }
        Assert.Equal(new Vector2(3, 2), last);
    }

    [Fact]
    public void GoalThatCannotBeReachedIsReported()
    {
        PathFindBool.Init();
        PathFindBool.InitializeGrid(Map(
            "......",
            "...###",
            "...#..",
            "...###"));

        // The goal 5,2 is open floor, but walls at 3,1 to 5,1, 3,2 and 3,3 to 5,3 shut it in. So
        // the path stops short and the goal is reported as not walkable. The goal 3,2 below is a
        // wall itself.
        Path enclosed = PathFindBool.FindPath(new Vector2(0, 0), new Vector2(5, 2));
        Assert.True(enclosed.isPartial);
        Assert.False(enclosed.isGoalWalkable);

        Path blocked = PathFindBool.FindPath(new Vector2(0, 0), new Vector2(3, 2));
        Assert.False(blocked.isGoalWalkable);
    }

    [Fact]
    public void DiggerTakesACheaperRouteFoundAfterADearerOne()
    {
        PathFindDungeonDigger.Init();
        PathFindDungeonDigger.InitializeGrid(Map(
            "....#",
            ".##.#",
            ".##..",
            "#.##."));

        // Round the top (5 open steps) beats digging through (1,1) and (2,1) (3 + 3 + 1).
        Path path = PathFindDungeonDigger.FindPath(new Vector2(0, 1), new Vector2(3, 1));
        Assert.Equal(5, path.GetDistance());
    }

    [Fact]
    public void SightElevenCellsAlongARowEndsOnTheTarget()
    {
        game.NewGame(5);
        TileMap map = GameEngine.tileMap;
        // Looks for a row where cell x+10 is open and x+11 is a wall, so the target lies eleven
        // cells along with floor just before it. The bound x + 11 < map.width keeps the target
        // inside the map.
        for (int y = 0; y < map.height; y++)
            for (int x = 0; x + 11 < map.width; x++)
                if (map.IsTileWalkable(x + 10, y) && !map.GetGeometryAt(x + 11, y).isWalkable)
                {
                    // The wall at the target ends the sight, not the open cell before it.
                    Assert.False(GameEngine.HasFOV(new Vector2(x, y), new Vector2(x + 11, y), true, true, true));
                    return;
                }
        // Without this line the test would pass silently if the seed 5 map had no such spot.
        Assert.Fail("no wall found");
    }

    [Fact]
    public void ACircleOfFractionalRadiusHoldsWholeCells()
    {
        game.NewGame(5);
        List<Vector2> cells = GameEngine.tileMap.GetPositionsWithinCircle(new Vector2(7, 6), 1.5f);
        Assert.Equal(8, cells.Count);
        Assert.Contains(new Vector2(8, 6), cells);
    }

    [Fact]
    public void PathFromACellToItselfHasNoSteps()
    {
        PathFindDungeonDigger.Init();
        PathFindDungeonDigger.InitializeGrid(Map("....."));
        // A real search runs first, so the same-cell query does not start from a freshly
        // initialised finder.
        PathFindDungeonDigger.FindPath(new Vector2(0, 0), new Vector2(4, 0));
        Path again = PathFindDungeonDigger.FindPath(new Vector2(4, 0), new Vector2(4, 0));
        Assert.True(again.isPathToSamePosition);
        Assert.Equal(0, again.GetDistance());

        game.NewGame(5);
        // Both points fall inside cell 7,6. The test expects them to count as the same position,
        // with no steps.
        Path inCell = PathFindSystem.FindPath(new Vector2(7.2f, 6.3f), new Vector2(7.6f, 6.1f));
        Assert.True(inCell.isPathToSamePosition);
        Assert.Equal(0, inCell.GetDistance());
    }
}
