/*
 * Grid cell used by the A* searches. It holds coordinates, a walkable flag, the cost so far g, the
 * heuristic h and a parent link that traces a found route back to the start. F is g plus h.
 * CompareF and CompareTo order cells by F for the open heap, and CompareH orders them by h for the
 * visited heap. Reset clears only the search fields, so a cell can be reused across searches.
 */
using System;
public class Node : IComparable<Node>
{
    public Node(int x, int y, bool walkable = true)
    {
        this.x = x;
        this.y = y;
        this.walkable = walkable;
    }

    public float F
    {
        get
        {
            return g + h;
        }
    }

    public void Reset()
    {
        parent = null;
        g = 0;
        h = 0;
    }

    public override string ToString()
    {
        // For a cell at (2, 3) with g 4 and h 5 this gives "Node[2, 3]::G: 4 H: 5 F: 9".
        return "Node[" + x + ", " + y + "]::G: " + g + " H: " + h + " F: " + F;
    }

    /// <summary>
    /// Equality and the hash depend on coordinates alone; g, h and parent are ignored.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null)
            return false;

        // An argument that is not a Node makes this cast throw InvalidCastException.
        Node other = (Node)obj;
        return this.x == other.x && this.y == other.y;
    }

    public override int GetHashCode()
    {
        // Cells such as (1, 2) and (2, 1) both hash to 3, and Equals still tells them apart.
        return x ^ y;
    }

    public int x, y;
    /// <summary>
    /// g is a float so that 1.4 diagonal steps can add up, while h holds whole Manhattan distances.
    /// </summary>
    public float g;
    public int h;
    public static int CompareF(Node obj1, Node obj2)
    {
        if (obj1.F < obj2.F)
        {
            return -1;
        }
        else if (obj1.F > obj2.F)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    public static int CompareH(Node obj1, Node obj2)
    {
        if (obj1.h < obj2.h)
        {
            return -1;
        }
        else if (obj1.h > obj2.h)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    public Node parent;
    public bool walkable;

    public int CompareTo(Node obj)
    {
        if (F < obj.F)
        {
            return -1;
        }
        else if (F > obj.F)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}
