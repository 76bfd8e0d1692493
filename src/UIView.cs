using System.Collections.Generic;
using UnityEngine;

public class UIView : MonoBehaviour
{
    public object input;

    /// <summary>
    /// Leaves the manager's open views, then is deactivated and destroyed.
    /// </summary>
    public void Close()
    {
        UIViewManager.Instance.openViews.Remove(this);
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}

public class UIViewManager
{
    public static UIViewManager Instance;

    internal readonly List<UIView> openViews = new List<UIView>();

    public T ShowView<T>(object input) where T : UIView
    {
        var view = new GameObject(typeof(T).Name).AddComponent<T>();
        view.input = input;
        openViews.Add(view);
        return view;
    }

    public void CloseAll()
    {
        foreach (var view in openViews.ToArray())
            view.Close();
    }
}

/// <summary>
/// The argument of a button's "Clicked" message.
/// </summary>
public class UIEvent
{
}
