/*
 * A* search over the cells of a TileMap, asking the map at search time whether each cell can be
 * entered, optionally ignoring actors. It moves in four directions at cost 1, or in eight when
 * diagonal movement is requested, with diagonals costing 1.4. Cells are always ranked by Manhattan
 * distance to the goal. Init sets the heap orderings and InitializeGrid builds one Node per tile
 * and keeps the map; both must run before FindPath. Search state is static and is reset from the
 * previous call's visited Nodes at the start of each search; a found goal gives a full Path,
 * otherwise a partial Path ends at a visited Node with the smallest Manhattan distance to the
 * goal.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PathFindSystem : MonoBehaviour
{
    /// <summary>
    /// Kept for the walkability queries and for the grid bounds used by GetNeighbourNodes.
    /// </summary>
    private static TileMap currentTileMap;

    private static Node[,] grid;

    private static BinaryHeap<Node> openList = new BinaryHeap<Node>();
    private static Dictionary<Node, int> openDic = new Dictionary<Node, int>();

    private static Dictionary<Node, int> closedList = new Dictionary<Node, int>();

    private static BinaryHeap<Node> visitedList = new BinaryHeap<Node>();

    /// <summary>
    /// Step costs added to g; the diagonal value approximates the square root of 2.
    /// </summary>
    private static float STRAIGHT_COST = 1;
    private static float DIAGONAL_COST = 1.4f;

    public static void Init()
    {
        openList.comparison = Node.CompareF;
        visitedList.comparison = Node.CompareH;
    }

    public static void InitializeGrid(TileMap tileMap)
    {
        currentTileMap = tileMap;
        grid = new Node[tileMap.width, tileMap.height];

        //initialize all the nodes
        for (int x = 0; x < tileMap.width; x++)
        {
            for (int y = 0; y < tileMap.height; y++)
            {
                // Every Node starts walkable; the real value is read from the tile map when the
                // Node is reached as a neighbour.
                grid[x, y] = new Node(x, y);
            }
        }
    }

    public static Path FindPath(Actor start, Actor goal, 
                                bool ignoreActors = false, 
                                bool useDiagonalMovement = false)
    {
        // The Actor overloads only turn actor positions into whole cells (a position of 3.7 gives
        // cell 3) and forward both flags unchanged.
        return FindPath(new Vector2((int)start.transform.position.x, (int)start.transform.position.y),
                         new Vector2((int)goal.transform.position.x, (int)goal.transform.position.y), 
                         ignoreActors,
                         useDiagonalMovement);
    }

    public static Path FindPath(Actor start, Vector2 goal, 
                                bool ignoreActors = false, 
                                bool useDiagonalMovement = false)
    {
        return FindPath(new Vector2((int)start.transform.position.x, (int)start.transform.position.y),
                         new Vector2((int)goal.x, (int)goal.y), 
                         ignoreActors,
                         useDiagonalMovement);
    }

    public static Path FindPath(Vector2 start, Actor goal, 
                                bool ignoreActors = false, 
                                bool useDiagonalMovement = false)
    {
        return FindPath(new Vector2((int)start.x, (int)start.y),
                         new Vector2((int)goal.transform.position.x, (int)goal.transform.position.y),
                            ignoreActors, useDiagonalMovement);
    }

    public static Path FindPath(Vector2 start, Vector2 goal, 
                                bool ignoreActors = false, 
                                bool useDiagonalMovement = false)
    {
        ResetPreviouslyVisitedNodes();

        //clear the lists of all past data
        openList.Clear();
        closedList.Clear();
        visitedList.Clear();

        openDic.Clear();

        //initialize this path finding system
        int x1 = (int)start.x;
        int y1 = (int)start.y;

        int x2 = (int)goal.x;
        int y2 = (int)goal.y;

        // Cells outside the grid make these lookups throw IndexOutOfRangeException.
        Node startNode = grid[x1, y1];
        Node goalNode = grid[x2, y2];

        // Same cell: returns at once with isPathToSamePosition set, without searching. The goal's
        // parent from an earlier search is cleared, so the path has no steps.
        if (startNode == goalNode)
        {
            goalNode.Reset();
            // isGoalWalkable is reported true here without asking the tile map.
            return new Path(goalNode, true, true);
        }

        openList.Add(startNode);
        try
        {
            openDic.Add(startNode, startNode.GetHashCode());
        }
        catch(System.ArgumentException ex)
        {
        }

        startNode.Reset();
        goalNode.Reset();

        // The start gets its real h, so when the search fails it ranks in the visited heap by its
        // true distance to the goal.
        startNode.h = ManhattanHeuristic(startNode, x2, y2);

        while (openList.Count > 0)
        {
            Node node = openList.Remove();
            openDic.Remove(node);

            try
            {
                // A key that is already present makes Dictionary.Add throw ArgumentException, and
                // the empty catch keeps the existing entry.
                closedList.Add(node, node.GetHashCode());
            }
            catch (System.ArgumentException ex)
            {
            }

            visitedList.Add(node);

            Node[] neighbours = GetNeighbourNodes(node.x, node.y, useDiagonalMovement);
            // neighbours.Length is 4 or 8 depending on useDiagonalMovement, and slots 4 to 7 are
            // the diagonals.
            for (int i = 0; i < neighbours.Length; i++)
            {
                if (neighbours[i] == null)
                {
                    continue;
                }

                Node neighbour = neighbours[i];

                float cost = STRAIGHT_COST;
                // Only slots 4 to 7 are diagonal, so the i >= 4 test picks exactly those for the
                // 1.4 cost.
                if (i >= 4)
                    cost = DIAGONAL_COST;

                // Walkability is refreshed before the goal test, so the Path's isGoalWalkable
                // carries the tile map's current answer rather than a value left from an earlier
                // search.
                neighbour.walkable = currentTileMap.IsTileWalkable(neighbour.x, neighbour.y, ignoreActors);

                // Reaching the goal as a neighbour ends the search even when the tile map reports
                // the goal not walkable.
                if (neighbour == goalNode)
                {
                    neighbour.parent = node;
                    return new Path(goalNode, goalNode.walkable);
                }

                if (neighbour.walkable == false || closedList.ContainsKey(neighbour))
                {
                    continue;
                }

                if (!openDic.ContainsKey(neighbour))
                {
                    // A newly opened Node has g, h and parent all overwritten, so no earlier
                    // values carry in even without a Reset.
                    neighbour.h = ManhattanHeuristic(neighbour, x2, y2);
                    neighbour.g = node.g + cost;
                    neighbour.parent = node;

                    //Stats for determining the partial path
                    visitedList.Add(neighbour);

                    openList.Add(neighbour);

                    try
                    {
                        openDic.Add(neighbour, neighbour.GetHashCode());
                    }
                    catch (System.ArgumentException ex)
                    {
                    }
                }
                else
                {
                    // Already open: re-parent when arriving through node gives a lower F, and lift
                    // it in the open heap to match.
                    float g = node.g + cost;

                    // Example: a neighbour with h 3 and g 4 has F 7; reaching it diagonally from
                    // node.g 2 gives g 3.4, and 3.4 + 3 = 6.4 is lower, so it is re-parented.
                    if (g + neighbour.h < neighbour.F)
                    {
                        neighbour.g = g;
                        neighbour.parent = node;
                        openList.Update(neighbour);
                    }
                }
            }
        }

        // Ranked by CompareH, this is a visited Node closest to the goal in Manhattan distance.
        return new Path(visitedList.Remove());
    }

    private static void ResetPreviouslyVisitedNodes()
    {
        int count = visitedList.Count;
        for (int i = 0; i < count; i++)
        {
            visitedList.Remove().Reset();
        }
    }

    private static Node[] GetNeighbourNodes(int x, int y, bool useDiagonalMovement)
    {
        // Slots 0 to 3 hold up, down, right and left in both modes, so the caller's slot numbering
        // stays the same whether or not diagonals are on.
        if (!useDiagonalMovement)
        {
            Node[] neighbours = new Node[4];

            //up
            if (y + 1 < currentTileMap.height)
            {
                neighbours[0] = grid[x, y + 1];
            }

            //down
            if (y - 1 >= 0)
            {
                neighbours[1] = grid[x, y - 1];
            }

            //right
            if (x + 1 < currentTileMap.width)
            {
                neighbours[2] = grid[x + 1, y];
            }

            //left
            if (x - 1 >= 0)
            {
                neighbours[3] = grid[x - 1, y];
            }

            return neighbours;
        }
        else
        {
            // Diagonal cells are offered whether or not the two straight cells beside them can be
            // entered.
            Node[] neighbours = new Node[8];

            //up
            if (y + 1 < currentTileMap.height)
            {
                neighbours[0] = grid[x, y + 1];
            }

            //down
            if (y - 1 >= 0)
            {
                neighbours[1] = grid[x, y - 1];
            }

            //right
            if (x + 1 < currentTileMap.width)
            {
                neighbours[2] = grid[x + 1, y];
            }

            //left
            if (x - 1 >= 0)
            {
                neighbours[3] = grid[x - 1, y];
            }

            //up-left
            if (y + 1 < currentTileMap.height && x - 1 >= 0)
            {
                neighbours[4] = grid[x - 1, y + 1];
            }

            //up-right
            if (y + 1 < currentTileMap.height && x + 1 < currentTileMap.width)
            {
                neighbours[5] = grid[x + 1, y + 1];
            }

            //down-left
            if (y - 1 >= 0 && x - 1 >= 0)
            {
                neighbours[6] = grid[x - 1, y - 1];
            }

            //down-right
            if (y - 1 >= 0 && x + 1 < currentTileMap.width)
            {
                neighbours[7] = grid[x + 1, y - 1];
            }

            return neighbours;
        }
    }

    private static int ManhattanHeuristic(Node node, int xTarget, int yTarget)
    {
        // With diagonal movement, a step toward the goal on both axes lowers this by 2 while g
        // rises by 1.4, so F falls by 0.6 and such steps rank lower in the open heap.
        return Mathf.Abs(node.x - xTarget) + Mathf.Abs(node.y - yTarget);
    }
}
