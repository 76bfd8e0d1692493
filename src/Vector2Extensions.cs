using UnityEngine;

public static class Vector2Extensions
{
    /// <summary>
    /// The unit normal (-y, x).
    /// </summary>
    public static Vector2 GetNormal(this Vector2 v)
    {
        var normal = new Vector2(-v.y, v.x);
        normal.Normalize();
        return normal;
    }
}
