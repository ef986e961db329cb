/*
 * Turns the parent chain left on a searched Node into a list of grid points that a mover consumes
 * one at a time. The constructor walks the parents back from the target and reverses the list so
 * it runs from start to goal. It then drops the first point, so the mover's own cell is not a
 * step. GetNextPoint takes from the front, Trim cuts from the end and moves goalPoint back, and
 * GetDistance counts what is left; cost ends as the highest F met along the chain.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path
{
    public bool isGoalWalkable;
    public bool isPartial;
    public bool isPathToSamePosition;

    public Vector2 goalPoint;

    //Path
    private List<Vector2> points = new List<Vector2>();
    public GameObject cube;
    public float cost;

    public static bool drawDebugCubes = false;

    /// <summary>
    /// Built when a search runs out of open cells; the target is a cell the search reached, and
    /// isGoalWalkable stays false.
    /// </summary>
    public Path(Node target) //partial path
        : this(target, false, false)
    {
        isPartial = true;
    }

    public Path(Node target, bool walkable, bool isPathToSamePosition = false)
    {
        this.isPathToSamePosition = isPathToSamePosition;

        isGoalWalkable = walkable;
        Node current = target.parent;

        cost = target.F;

        goalPoint = new Vector2(target.x, target.y);

        points.Add(goalPoint);
        // The walk stops after 51 parents, so at most 52 points are collected before the first is
        // dropped.
        int count = 0;
        while (current != null)
        {
            points.Add(new Vector2(current.x, current.y));

            if (current.F > cost)
            {
                cost = current.F;
            }

            current = current.parent;
            count++;

            if (count > 50)
                break;
        }

        points.Reverse();

        // For a target with no parent, as in the same-cell case, the single goal point is removed
        // here and the path has distance 0.
        points.RemoveAt(0);

        // The debug flag is static and so applies to every path; each remaining point gets a cube
        // at z 0 through GameEngine.
        if (drawDebugCubes)
        {
            for (int i = 0; i < points.Count; i++)
            {
                GameEngine.instance.AddCube((int)points[i].x, (int)points[i].y, 0);
            }
        }
    }

    public Vector2 GetNextPoint()
    {
        if (points.Count == 0)
        {
            throw new System.Exception("Attempted to get a path point where count is 0.");
        }

        Vector2 nextPoint = points[0];
        points.RemoveAt(0);
        return nextPoint;
    }

    public int GetDistance()
    {
        return points.Count;
    }

    public void Trim()
    {
        if (points.Count == 0)
        {
            Debug.Log("Attempted to trim a path that already has a distance of 0");
            return;
        }

        Vector2 removedPoint = points[points.Count - 1];

        points.RemoveAt(points.Count - 1);

		// Trimming a one-point path leaves it empty but keeps the removed cell as goalPoint;
		// otherwise the new last point becomes the goal, so points (1,0),(2,0) trim to (1,0) with
		// goalPoint (1,0).
		if (points.Count == 0)
		{
				goalPoint = removedPoint;
		}
		else
		{
				goalPoint = points[points.Count - 1];
		}
    }

    public void Print()
    {
        for (int i = 0; i < points.Count; i++)
        {
            Debug.Log(i + ": " + points[i]); 
        }
    }

    public override string ToString()
    {
        return "Path distance: " + GetDistance() + 
               " isGoalWalkable: " + isGoalWalkable +
               " isPartial: " + isPartial;
    }
}
