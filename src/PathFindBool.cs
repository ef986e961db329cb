/*
 * A* search over a boolean map in which true marks a blocked cell, moving in four directions at
 * cost 1 with a Manhattan heuristic. Init must run first to give the open heap its F ordering and
 * the visited heap its h ordering, and InitializeGrid must build the Node grid before any FindPath
 * call. All search state is static and shared, so each FindPath first resets the Nodes touched by
 * the previous call and clears the lists. Reaching the goal returns a full Path, and if the open
 * heap runs dry, a partial Path ends at the visited Node ranked lowest by h.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PathFindBool : MonoBehaviour
{
    private static BinaryHeap<Node> openList = new BinaryHeap<Node>();
    /// <summary>
    /// Mirrors the membership of openList so the search can test whether a Node is open without
    /// scanning the heap; the stored hash values are never read here.
    /// </summary>
    private static Dictionary<Node, int> openDic = new Dictionary<Node, int>();

    private static Dictionary<Node, int> closedList = new Dictionary<Node, int>();

    /// <summary>
    /// Collects every Node opened or closed in a search, so the next search can reset them and a
    /// failed search can pick its partial target.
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
                // The map is inverted here: a false entry makes a walkable Node.
                grid[x, y] = new Node(x, y, !map[x, y]);
            }
        }
    }

    public static Path FindPath(Actor start, Actor goal)
    {
        // World positions are truncated to whole cells, so an x of 3.7 gives column 3.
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

        if (startNode == goalNode)
        {
            goalNode.Reset();
            return new Path(goalNode, goalNode.walkable, true);
        }

        openList.Add(startNode);
        try
        {
            // Dictionary.Add throws ArgumentException for a key already present; the empty catch
            // leaves the existing entry and carries on.
            openDic.Add(startNode, startNode.GetHashCode());
        }
        catch(System.ArgumentException ex)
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

            // Neighbours come back as up, down, right, left, with null in any slot that falls off
            // the grid edge.
            Node[] neighbours = GetNeighbourNodes(node.x, node.y);
            for (int i = 0; i < 4; i++)
            {
                if (neighbours[i] == null)
                {
                    continue;
                }

                Node neighbour = neighbours[i];

                float cost = 1;

                // The goal is accepted before the walkability check, so a blocked goal next to a
                // reached cell still ends the search, and the Path records whether it is walkable.
                if (neighbour == goalNode)
                {
                    neighbour.parent = node;
                    return new Path(goalNode, goalNode.walkable);
                }

                // Blocked and closed cells are never opened, which keeps the search off walls and
                // stops cells from being expanded twice.
                if (neighbour.walkable == false || closedList.ContainsKey(neighbour))
                {
                    continue;
                }

                if (!openDic.ContainsKey(neighbour))
                {
                    // The Node is reset first so that no field from an earlier search survives on
                    // a newly opened Node.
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

                    // Example: node.g 3 gives g 4; a neighbour with g 5 and h 4 has F 9, and 4 + 4
                    // = 8 beats it.
                    if (g + neighbour.h < neighbour.F)
                    {
                        neighbour.g = g;
                        neighbour.parent = node;
                        openList.Update(neighbour);
                    }
                }
            }
        }

        // The open heap ran dry without touching the goal, so the lowest-h visited Node becomes
        // the end of a partial Path.
        return new Path(visitedList.Remove());
    }

    private static void ResetPreviouslyVisitedNodes()
    {
        // Count is read once because each Remove shrinks the heap; a Node added twice is simply
        // reset twice.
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
        // Example: from (2, 5) to (6, 3) this is 4 + 2 = 6.
        return Mathf.Abs(node.x - xTarget) + Mathf.Abs(node.y - yTarget);
    }
}
