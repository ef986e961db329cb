/*
 * Builds the game's successive levels and turns a boolean solid/flat grid into tiles. Start
 * gathers the CaveSettings and DungeonSettings components under this object, and CreateNextLevel
 * must run after it, since it indexes those lists: each call advances a static level counter,
 * writes story text to Console and hands the matching settings to CaveGenerator or
 * DungeonGenerator. The static BuildGeometry overloads walk every grid cell, have GetEdgeType
 * classify it by matching its neighbourhood against the pattern tables in a fixed order, and place
 * a tile drawn from the settings list for that class.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProcedularGenerator : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not on creation, so it stays null until this component's Start has run;
    /// each later Start on another instance overwrites it.
    /// </summary>
    public static ProcedularGenerator instance;

    /// <summary>
    /// Filled in Start by appending, so entries already present stay first; CreateNextLevel reads
    /// indices 0 and 1 of each list.
    /// </summary>
    public List<CaveSettings> caveSettings = new List<CaveSettings>();
    public List<DungeonSettings> dungeonSettings = new List<DungeonSettings>();

    /// <summary>
    /// Static, so the count is shared by all instances and this class never resets it; it starts at
    /// 0 and CreateNextLevel increments it before choosing, so the first call builds level 1.
    /// </summary>
    public static int CURRENT_LEVEL = 0;

    /// <summary>
    /// Pattern row 0 is compared with grid row y+1, row 1 with y and row 2 with y-1; column 0 with
    /// x-1 and column 2 with x+1. Every pattern has Solid at its centre and Ignore at all four
    /// corners, so only the cell and its four side neighbours decide a match. This one needs y+1
    /// and x-1 flat, x+1 and y-1 solid.
    /// </summary>
    private static EdgePlaces[,] EDGES_TOP_LEFT = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore },
                                                                     { EdgePlaces.Flat, EdgePlaces.Solid, EdgePlaces.Solid },
                                                                     { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore }, };

    /// <summary>
    /// Needs y+1 flat and both x neighbours solid, with y-1 ignored; a cell that also has y-1 flat
    /// is taken by EDGES_HORIZONTAL, which GetEdgeType tests earlier.
    /// </summary>
    private static EdgePlaces[,] EDGES_TOP_MID = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore },
                                                                     { EdgePlaces.Solid, EdgePlaces.Solid, EdgePlaces.Solid },
                                                                     { EdgePlaces.Ignore, EdgePlaces.Ignore, EdgePlaces.Ignore }, };

    /// <summary>
    /// Needs y+1 and x+1 flat, x-1 and y-1 solid.
    /// </summary>
    private static EdgePlaces[,] EDGES_TOP_RIGHT = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore },
                                                                      { EdgePlaces.Solid, EdgePlaces.Solid, EdgePlaces.Flat },
                                                                      { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore }, };

    /// <summary>
    /// Needs y+1 and y-1 solid and x-1 flat, with x+1 ignored; a cell whose x+1 is also flat is
    /// taken by EDGES_VERTICAL first.
    /// </summary>
    private static EdgePlaces[,] EDGES_MID_LEFT = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore },
                                                                     { EdgePlaces.Flat, EdgePlaces.Solid, EdgePlaces.Ignore },
                                                                     { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore }, };

    /// <summary>
    /// Mirror of EDGES_MID_LEFT: y+1 and y-1 solid, x+1 flat, x-1 ignored; with x-1 flat too,
    /// EDGES_VERTICAL wins.
    /// </summary>
    private static EdgePlaces[,] EDGES_MID_RIGHT = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore },
                                                                      { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Flat },
                                                                      { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore }, };

    /// <summary>
    /// Needs y+1 and x+1 solid, x-1 and y-1 flat.
    /// </summary>
    private static EdgePlaces[,] EDGES_BOT_LEFT = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore },
                                                                     { EdgePlaces.Flat, EdgePlaces.Solid, EdgePlaces.Solid },
                                                                     { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore }, };

    /// <summary>
    /// Needs y+1, x-1 and x+1 solid, with only y-1 flat.
    /// </summary>
    private static EdgePlaces[,] EDGES_BOT_MID = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore },
                                                                     { EdgePlaces.Solid, EdgePlaces.Solid, EdgePlaces.Solid },
                                                                     { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore }, };

    /// <summary>
    /// Needs y+1 and x-1 solid, x+1 and y-1 flat.
    /// </summary>
    private static EdgePlaces[,] EDGES_BOT_RIGHT = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore },
                                                                      { EdgePlaces.Solid, EdgePlaces.Solid, EdgePlaces.Flat },
                                                                      { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore }, };

    /// <summary>
    /// A solid cell whose only solid side neighbour is y-1.
    /// </summary>
    private static EdgePlaces[,] EDGES_STICK_TOP = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore },
                                                                       { EdgePlaces.Flat, EdgePlaces.Solid, EdgePlaces.Flat },
                                                                       { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore }, };

    /// <summary>
    /// A solid cell whose only solid side neighbour is y+1.
    /// </summary>
    private static EdgePlaces[,] EDGES_STICK_BOT = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore },
                                                                       { EdgePlaces.Flat, EdgePlaces.Solid, EdgePlaces.Flat },
                                                                       { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore }, };

    /// <summary>
    /// A solid cell whose only solid side neighbour is x+1.
    /// </summary>
    private static EdgePlaces[,] EDGES_STICK_LEFT = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore },
                                                                        { EdgePlaces.Flat, EdgePlaces.Solid, EdgePlaces.Solid },
                                                                        { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore }, };

    /// <summary>
    /// A solid cell whose only solid side neighbour is x-1.
    /// </summary>
    private static EdgePlaces[,] EDGES_STICK_RIGHT = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore },
                                                                         { EdgePlaces.Solid, EdgePlaces.Solid, EdgePlaces.Flat },
                                                                         { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore }, };

    /// <summary>
    /// Solid at y+1 and y-1 with both x neighbours flat: a run one cell wide along y.
    /// </summary>
    private static EdgePlaces[,] EDGES_VERTICAL = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore },
                                                                      { EdgePlaces.Flat, EdgePlaces.Solid, EdgePlaces.Flat },
                                                                      { EdgePlaces.Ignore, EdgePlaces.Solid, EdgePlaces.Ignore }, };

    /// <summary>
    /// Solid at x-1 and x+1 with both y neighbours flat: a run one cell wide along x.
    /// </summary>
    private static EdgePlaces[,] EDGES_HORIZONTAL = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore },
                                                                        { EdgePlaces.Solid, EdgePlaces.Solid, EdgePlaces.Solid },
                                                                        { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore }, };

    /// <summary>
    /// All four side neighbours flat: an isolated solid cell.
    /// </summary>
    private static EdgePlaces[,] EDGES_CENTER = new EdgePlaces[,] { { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore },
                                                                    { EdgePlaces.Flat, EdgePlaces.Solid, EdgePlaces.Flat },
                                                                    { EdgePlaces.Ignore, EdgePlaces.Flat, EdgePlaces.Ignore }, };


    /// <summary>
    /// GetEdgeType returns the value of the first matching pattern, or Normal. With its fixed test
    /// order, every combination of a solid cell's four side neighbours gets a class except all four
    /// solid, which, like any flat cell, falls to Normal.
    /// </summary>
    private enum EdgeType
    {
        Normal,
        TopLeft,
        TopMid,
        TopRight,
        MidLeft,
        MidMid,
        MidRight,
        BotLeft,
        BotMid,
        BotRight,
        StickTop,
        StickBot,
        StickLeft,
        StickRight,
        Horizontal,
        Vertical,
        Center,
    }

    /// <summary>
    /// GetEdgeType writes only Solid or Flat into its neighbour grid; Ignore appears only in the
    /// patterns, where CompareNeighbours skips it.
    /// </summary>
    private enum EdgePlaces
    {
        Solid,
        Flat,
        Ignore,
    }

    /// <summary>
    /// GetComponentsInChildren by default returns only active components and includes those on this
    /// GameObject itself; the lists take the order that call returns.
    /// </summary>
    void Start()
    {
        instance = this;
        CaveSettings[] settings = GetComponentsInChildren<CaveSettings>();
        for (int i = 0; i < settings.Length; i++)
        {
            caveSettings.Add(settings[i]);
        }

        DungeonSettings[] dSettings = GetComponentsInChildren<DungeonSettings>();
        for (int i = 0; i < dSettings.Length; i++)
        {
            dungeonSettings.Add(dSettings[i]);
        }
    }

    /// <summary>
    /// Levels 1 and 2 use caveSettings[0] and [1], and levels 3 and 4 use dungeonSettings[0] and
    /// [1], so each list needs at least two entries. Every call after the fourth still increments
    /// CURRENT_LEVEL and returns null, so callers must handle a null map.
    /// </summary>
    public TileMap CreateNextLevel()
    {
        CURRENT_LEVEL++;
        if(CURRENT_LEVEL == 1)
        {
            Console.instance.Hide();
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "While walking home through the mountains, you mistep and fall into a cave." + Constants.TEXT_COLOR_END);
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "Lost, alone, and wielding only a knife, you must find your way out." + Constants.TEXT_COLOR_END);
            return CaveGenerator.Create(caveSettings[0], CURRENT_LEVEL);
        }
        else if(CURRENT_LEVEL == 2)
        {
            Console.instance.Hide();
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "As you climb down the ladder, you begin to wonder how it got there." + Constants.TEXT_COLOR_END);
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "Does someone live here?" + Constants.TEXT_COLOR_END);
            return CaveGenerator.Create(caveSettings[1], CURRENT_LEVEL);
        }
        else if(CURRENT_LEVEL == 3)
        {
            Console.instance.Hide();
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "As you set foot on the ground you notice the landscape around you is no longer the same." + Constants.TEXT_COLOR_END);
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "The ground is flat but decayed and the halls guide your vision to nearby rooms." + Constants.TEXT_COLOR_END);
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "Whoever lives here, I doubt wants company." + Constants.TEXT_COLOR_END);
            return DungeonGenerator.Create(dungeonSettings[0], CURRENT_LEVEL);
        }
        else if(CURRENT_LEVEL == 4)
        {
            Console.instance.Hide();
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "Your heart stops as you hear faint murmurs off in the distance." + Constants.TEXT_COLOR_END);
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "You can't make out the meaning of the words, but one thing is certain." + Constants.TEXT_COLOR_END);
            Console.instance.WriteLine(Constants.TEXT_COLOR_LIGHT_GREEN + "Someone is here." + Constants.TEXT_COLOR_END);
            return DungeonGenerator.Create(dungeonSettings[1], CURRENT_LEVEL);
        }
        // Reached once CURRENT_LEVEL exceeds 4; the counter has already moved on, so every later
        // call returns null as well.
        return null;
    }

    /// <summary>
    /// geometry is indexed [x, y], with true meaning solid, and every cell, flat ones included, is
    /// passed to map.PlaceGeometryAt at its own x and y. Each class draws from the settings list of
    /// the same name through settings.GetRandom, and that result goes to
    /// GameEngine.tileSystem.GetTile with 0 as the second argument.
    /// </summary>
    public static void BuildGeometry(ref TileMap map, bool[,] geometry, CaveSettings settings)
    {
        for (int x = 0; x < geometry.GetLength(0); x++)
        {
            for (int y = 0; y < geometry.GetLength(1); y++)
            {
                // Classification reads only geometry, never the map, so tiles placed in this loop
                // do not affect how later cells are classified.
                switch (GetEdgeType(x, y, ref geometry))
                {
                    case EdgeType.TopLeft:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.topLeft), 0), x, y);
                        break;
                    case EdgeType.TopMid:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.topMid), 0), x, y);
                        break;
                    case EdgeType.TopRight:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.topRight), 0), x, y);
                        break;
                    case EdgeType.MidLeft:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.midLeft), 0), x, y);
                        break;
                    case EdgeType.MidRight:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.midRight), 0), x, y);
                        break;
                    case EdgeType.BotLeft:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.botLeft), 0), x, y);
                        break;
                    case EdgeType.BotMid:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.botMid), 0), x, y);
                        break;
                    case EdgeType.BotRight:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.botRight), 0), x, y);
                        break;
                    case EdgeType.Vertical:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.vertical), 0), x, y);
                        break;
                    case EdgeType.Horizontal:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.horizontal), 0), x, y);
                        break;
                    case EdgeType.Center:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.center), 0), x, y);
                        break;
                    case EdgeType.StickTop:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.stickTop), 0), x, y);
                        break;
                    case EdgeType.StickBot:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.stickBot), 0), x, y);
                        break;
                    case EdgeType.StickLeft:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.stickLeft), 0), x, y);
                        break;
                    case EdgeType.StickRight:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.stickRight), 0), x, y);
                        break;
                    case EdgeType.Normal:
                        // Normal covers every flat cell, since each pattern needs a solid centre,
                        // and each solid cell whose four side neighbours are all solid.
                        if (geometry[x, y])
                        {
                            map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.solid), 0), x, y);
                        }
                        else
                        {
                            map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.flat), 0), x, y);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Same walk and class-to-list mapping as the CaveSettings overload, drawing the lists from
    /// DungeonSettings instead; a change to one switch has to be mirrored in the other to keep cave
    /// and dungeon tiling consistent.
    /// </summary>
    public static void BuildGeometry(ref TileMap map, bool[,] geometry, DungeonSettings settings)
    {
        for (int x = 0; x < geometry.GetLength(0); x++)
        {
            for (int y = 0; y < geometry.GetLength(1); y++)
            {
                switch (GetEdgeType(x, y, ref geometry))
                {
                    case EdgeType.TopLeft:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.topLeft), 0), x, y);
                        break;
                    case EdgeType.TopMid:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.topMid), 0), x, y);
                        break;
                    case EdgeType.TopRight:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.topRight), 0), x, y);
                        break;
                    case EdgeType.MidLeft:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.midLeft), 0), x, y);
                        break;
                    case EdgeType.MidRight:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.midRight), 0), x, y);
                        break;
                    case EdgeType.BotLeft:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.botLeft), 0), x, y);
                        break;
                    case EdgeType.BotMid:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.botMid), 0), x, y);
                        break;
                    case EdgeType.BotRight:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.botRight), 0), x, y);
                        break;
                    case EdgeType.Vertical:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.vertical), 0), x, y);
                        break;
                    case EdgeType.Horizontal:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.horizontal), 0), x, y);
                        break;
                    case EdgeType.Center:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.center), 0), x, y);
                        break;
                    case EdgeType.StickTop:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.stickTop), 0), x, y);
                        break;
                    case EdgeType.StickBot:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.stickBot), 0), x, y);
                        break;
                    case EdgeType.StickLeft:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.stickLeft), 0), x, y);
                        break;
                    case EdgeType.StickRight:
                        map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.stickRight), 0), x, y);
                        break;
                    case EdgeType.Normal:
                        if (geometry[x, y])
                        {
                            map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.solid), 0), x, y);
                        }
                        else
                        {
                            map.PlaceGeometryAt(GameEngine.tileSystem.GetTile(settings.GetRandom(settings.flat), 0), x, y);
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Builds a 3x3 grid indexed [column, row] around (x, y) and tests it against the patterns.
    /// Positions outside geometry count as Flat, so a solid cell on the border gets an edge class
    /// facing outward. Example: a solid cell at x 0 with solid cells at x+1 and y-1 and a flat cell
    /// at y+1 has x-1 outside, hence Flat; Vertical, Horizontal and Center fail, and it matches
    /// EDGES_TOP_LEFT.
    /// </summary>
    private static EdgeType GetEdgeType(int x, int y, ref bool[,] geometry)
    {
        EdgePlaces[,] neighbours = new EdgePlaces[3, 3];
        int xLength = geometry.GetLength(0);
        int yLength = geometry.GetLength(1);

        // Grid row 0 holds y+1, so a pattern's first row is matched against y+1 and its last row
        // against y-1.
        neighbours[0, 0] = x - 1 < 0 || y + 1 >= yLength ? EdgePlaces.Flat : geometry[(x - 1), (y + 1)] ? EdgePlaces.Solid : EdgePlaces.Flat;
        neighbours[1, 0] = y + 1 >= yLength ? EdgePlaces.Flat : geometry[(x), (y + 1)] ? EdgePlaces.Solid : EdgePlaces.Flat;
        neighbours[2, 0] = x + 1 >= xLength || y + 1 >= yLength ? EdgePlaces.Flat : geometry[(x + 1), (y + 1)] ? EdgePlaces.Solid : EdgePlaces.Flat;

        neighbours[0, 1] = x - 1 < 0 ? EdgePlaces.Flat : geometry[(x - 1), (y)] ? EdgePlaces.Solid : EdgePlaces.Flat;
        // The centre is read without a bounds check, so x and y must be valid indices of geometry.
        neighbours[1, 1] = geometry[x, y] ? EdgePlaces.Solid : EdgePlaces.Flat;
        neighbours[2, 1] = x + 1 >= xLength ? EdgePlaces.Flat : geometry[(x + 1), (y)] ? EdgePlaces.Solid : EdgePlaces.Flat;

        neighbours[0, 2] = x - 1 < 0 || y - 1 < 0 ? EdgePlaces.Flat : geometry[(x - 1), (y - 1)] ? EdgePlaces.Solid : EdgePlaces.Flat;
        neighbours[1, 2] = y - 1 < 0 ? EdgePlaces.Flat : geometry[(x), (y - 1)] ? EdgePlaces.Solid : EdgePlaces.Flat;
        neighbours[2, 2] = x + 1 >= xLength || y - 1 < 0 ? EdgePlaces.Flat : geometry[(x + 1), (y - 1)] ? EdgePlaces.Solid : EdgePlaces.Flat;

        // Order matters: Vertical and Horizontal come before MidLeft, MidRight and TopMid, whose
        // patterns ignore one side and would otherwise also claim those cells.
        if (CompareNeighbours(EDGES_VERTICAL, neighbours))
        {
            return EdgeType.Vertical;
        }
        else if (CompareNeighbours(EDGES_HORIZONTAL, neighbours))
        {
            return EdgeType.Horizontal;
        }
        else if (CompareNeighbours(EDGES_CENTER, neighbours))
        {
            return EdgeType.Center;
        }
        else if (CompareNeighbours(EDGES_TOP_LEFT, neighbours))
        {
            return EdgeType.TopLeft;
        }
        else if (CompareNeighbours(EDGES_TOP_MID, neighbours))
        {
            return EdgeType.TopMid;
        }
        else if (CompareNeighbours(EDGES_TOP_RIGHT, neighbours))
        {
            return EdgeType.TopRight;
        }
        else if (CompareNeighbours(EDGES_MID_LEFT, neighbours))
        {
            return EdgeType.MidLeft;
        }
        else if (CompareNeighbours(EDGES_MID_RIGHT, neighbours))
        {
            return EdgeType.MidRight;
        }
        else if (CompareNeighbours(EDGES_BOT_LEFT, neighbours))
        {
            return EdgeType.BotLeft;
        }
        else if (CompareNeighbours(EDGES_BOT_MID, neighbours))
        {
            return EdgeType.BotMid;
        }
        else if (CompareNeighbours(EDGES_BOT_RIGHT, neighbours))
        {
            return EdgeType.BotRight;
        }
        else if (CompareNeighbours(EDGES_STICK_TOP, neighbours))
        {
            return EdgeType.StickTop;
        }
        else if (CompareNeighbours(EDGES_STICK_BOT, neighbours))
        {
            return EdgeType.StickBot;
        }
        else if (CompareNeighbours(EDGES_STICK_LEFT, neighbours))
        {
            return EdgeType.StickLeft;
        }
        else if (CompareNeighbours(EDGES_STICK_RIGHT, neighbours))
        {
            return EdgeType.StickRight;
        }
        // Reached by every flat cell and by a solid cell with all four side neighbours solid; the
        // corner neighbours never change the result.
        return EdgeType.Normal;
    }

    /// <summary>
    /// pattern is read [row, column], while neighbours is [column, row], hence
    /// neighbours[w, h]. Ignore cells in the pattern match anything.
    /// </summary>
    private static bool CompareNeighbours(EdgePlaces[,] pattern, EdgePlaces[,] neighbours)
    {
        // Returns false at the first non-Ignore cell that differs. Example: EDGES_CENTER against a
        // cell with y+1 and x-1 flat but x+1 solid passes pattern[0, 1] and pattern[1, 0], then
        // fails at pattern[1, 2] against neighbours[2, 1].
        for (int h = 0; h < 3; h++)
        {
            for (int w = 0; w < 3; w++)
            {
                if (pattern[h, w] == EdgePlaces.Ignore)
                    continue;

                if (pattern[h, w] != neighbours[w, h])
                {
                    return false;
                }
            }
        }
        return true;
    }
}
