// Stand-in for the UI toolkit's API (NGUI): a growable list and a text label, with only the members the game calls.
using System.Collections.Generic;
using UnityEngine;

public class BetterList<T>
{
    private readonly List<T> items = new List<T>();

    public int size { get { return items.Count; } }

    public void Add(T item)
    {
        items.Add(item);
    }

    public void Clear()
    {
        items.Clear();
    }

    public T[] ToArray()
    {
        return items.ToArray();
    }
}

public class UILabel : MonoBehaviour
{
    public string text;
}
