using UnityEngine;

public enum AreaSide
{
    Left,
    Right
}

/// <summary>
/// A button on a side of the map that checks once a second whether it is visible.
/// </summary>
public abstract class SideMapButton : MonoBehaviour
{
    private float sinceCheck;

    public bool IsVisible { get; private set; }

    public abstract AreaSide Side { get; }
    public abstract Vector2 Size { get; }
    public abstract object Data { get; }

    public abstract bool VisibilityChecker(object data);

    protected virtual void UpdateOncePerSecond()
    {
    }

    private void Update()
    {
        sinceCheck += Time.deltaTime;
        if (sinceCheck < 1)
            return;
        sinceCheck -= 1;
        IsVisible = VisibilityChecker(Data);
        UpdateOncePerSecond();
    }
}
