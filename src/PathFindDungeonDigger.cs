/*
 * A* search over a boolean map where true marks a wall, moving in four directions with a Manhattan
 * heuristic. Walls are not skipped: stepping into one costs 3 instead of 1, so routes may cut
 * through walls when that is cheaper than going round. Init and InitializeGrid must run before
 * FindPath, and the static search state is reset and cleared at the start of each call. Reaching
 * the goal returns a full Path, and an exhausted open heap yields a partial Path ending at the
 * visited Node ranked lowest by h.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PathFindDungeonDigger : MonoBehaviour
{

    private static BinaryHeap<Node> openList = new BinaryHeap<Node>();
    private static Dictionary<Node, int> openDic = new Dictionary<Node, int>();

    private static Dictionary<Node, int> closedList = new Dictionary<Node, int>();

    /// <summary>
    /// Holds every Node opened or closed, so the next search can reset them and a failed search can
    /// take its partial target from the top.
    /// </summary>
    private static BinaryHeap<Node> visitedList = new BinaryHeap<Node>();

    private static Node[,] grid;
    private static int gridWidth, gridHeight;

    public static void Init()
    {
        openList.comparison = Node.CompareF;
        visitedList.comparison = Node.CompareH;
    }

    public static void InitializeGrid(bool[,] map)
    {
        gridWidth = map.GetLength(0);
        gridHeight = map.GetLength(1);

        grid = new Node[gridWidth, gridHeight];

        //initialize all the nodes
        for (int x = 0; x < gridWidth; x++)
        {
            for (int y = 0; y < gridHeight; y++)
            {
                // A false map entry makes a walkable Node, and a true one marks a wall that costs
                // more to enter.
                grid[x, y] = new Node(x, y, !map[x, y]);
            }
        }
    }

    public static Path FindPath(Actor start, Actor goal)
    {
        // Positions are truncated to whole cells, so a y of 2.9 gives row 2.
        return FindPath(new Vector2((int)start.transform.position.x, (int)start.transform.position.y),
                         new Vector2((int)goal.transform.position.x, (int)goal.transform.position.y));
    }

    public static Path FindPath(Vector2 start, Vector2 goal)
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

        // Coordinates outside the grid make these lookups throw IndexOutOfRangeException.
        Node startNode = grid[x1, y1];
        Node goalNode = grid[x2, y2];

        // Start equals goal: returns before any search state is built, with the goal's parent from
        // an earlier search cleared.
        if (startNode == goalNode)
        {
            print("Same shit");
            goalNode.Reset();
            return new Path(goalNode, goalNode.walkable, true);
        }

        openList.Add(startNode);
        try
        {
            // A duplicate key makes Dictionary.Add throw ArgumentException, which is swallowed so
            // the search goes on with the existing entry.
            openDic.Add(startNode, startNode.GetHashCode());
        }
        catch (System.ArgumentException ex)
        {
        }

        startNode.Reset();
        goalNode.Reset();

        while (openList.Count > 0)
        {
            Node node = openList.Remove();
            openDic.Remove(node);

            try
            {
                closedList.Add(node, node.GetHashCode());
            }
            catch (System.ArgumentException ex)
            {
            }

            visitedList.Add(node);

            // Slots run up, down, right, left, and any slot past a grid edge is null.
            Node[] neighbours = GetNeighbourNodes(node.x, node.y);
            for (int i = 0; i < 4; i++)
            {
                if (neighbours[i] == null)
                {
                    continue;
                }

                Node neighbour = neighbours[i];

                float cost = 1;

                // The goal ends the search as soon as it is a neighbour, even if it is a wall, and
                // its walkable flag goes into the Path.
                if (neighbour == goalNode)
                {
                    neighbour.parent = node;
                    return new Path(goalNode, goalNode.walkable);
                }

                // Only closed cells are skipped here, so walls stay candidates.
                if (closedList.ContainsKey(neighbour))
                {
                    continue;
                }

                // Example: a route over three floor cells and two walls ends with g 3 + 2 × 3 = 9,
                // while a detour of eight floor cells costs 8, so the detour wins.
                if (neighbour.walkable == false)
                    cost = 3;

                if (!openDic.ContainsKey(neighbour))
                {
                    // Clearing first ensures that parent, g and h from an earlier search do not
                    // carry over.
                    neighbour.Reset();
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

                    // With a wall step, node.g 2 gives g 5; a neighbour holding g 7 and h 1 (F 8)
                    // is re-parented since 5 + 1 = 6 is lower.
                    if (g + neighbour.h < neighbour.F)
                    {
                        neighbour.g = g;
                        neighbour.parent = node;
                        openList.Update(neighbour);
                    }
                }
            }
        }

        // No route reached the goal, so the Path ends at the visited Node the heap ranks lowest by
        // h.
        return new Path(visitedList.Remove());
    }

    private static void ResetPreviouslyVisitedNodes()
    {
        // Count is captured before draining because each Remove lowers it.
        int count = visitedList.Count;
        for (int i = 0; i < count; i++)
        {
            visitedList.Remove().Reset();
        }
    }

    private static Node[] GetNeighbourNodes(int x, int y)
    {
        Node[] neighbours = new Node[4];

        //up
        if (y + 1 < gridHeight)
        {
            neighbours[0] = grid[x, y + 1];
        }

        //down
        if (y - 1 >= 0)
        {
            neighbours[1] = grid[x, y - 1];
        }

        //right
        if (x + 1 < gridWidth)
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

    private static int ManhattanHeuristic(Node node, int xTarget, int yTarget)
    {
        // Example: from (0, 0) to (3, 4) this gives 7.
        return Mathf.Abs(node.x - xTarget) + Mathf.Abs(node.y - yTarget);
    }
}
