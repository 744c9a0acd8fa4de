using System;
using UnityEngine;

public static class GridSnapper
{
    /// <summary>
    /// Puts x and y on the nearest grid point.
    /// </summary>
    public static void SnapTransform(Transform target)
    {
        Vector3 position = target.position;
        target.position = new Vector3(MathF.Round(position.x), MathF.Round(position.y), position.z);
    }
}
