using System;
using System.Collections.Generic;

/// <summary>
/// Binary min-heap for the A* searches: Remove takes out the item that comparison puts first.
/// </summary>
public class BinaryHeap<T>
{
    public Comparison<T> comparison;

    private List<T> items = new List<T>();

    public int Count
    {
        get
        {
            return items.Count;
        }
    }

    public void Add(T item)
    {
        items.Add(item);
        SiftUp(items.Count - 1);
    }

    public T Remove()
    {
        T first = items[0];
        int last = items.Count - 1;
        items[0] = items[last];
        items.RemoveAt(last);

        // Sift the moved item down below any child that comes before it.
        int i = 0;
        while (true)
        {
            int smallest = i;
            int left = 2 * i + 1;
            int right = left + 1;
            if (left < items.Count && comparison(items[left], items[smallest]) < 0)
            {
                smallest = left;
            }
            if (right < items.Count && comparison(items[right], items[smallest]) < 0)
            {
                smallest = right;
            }
            if (smallest == i)
            {
                break;
            }
            Swap(i, smallest);
            i = smallest;
        }

        return first;
    }

    /// <summary>
    /// Sifts an item already in the heap up after the value it is ordered by fell.
    /// </summary>
    public void Update(T item)
    {
        SiftUp(items.IndexOf(item));
    }

    public void Clear()
    {
        items.Clear();
    }

    /// <summary>
    /// Sifts the item at i up while it comes before its parent.
    /// </summary>
    private void SiftUp(int i)
    {
        while (i > 0)
        {
            int parent = (i - 1) / 2;
            if (comparison(items[i], items[parent]) >= 0)
            {
                break;
            }
            Swap(i, parent);
            i = parent;
        }
    }

    private void Swap(int a, int b)
    {
        T temp = items[a];
        items[a] = items[b];
        items[b] = temp;
    }
}
