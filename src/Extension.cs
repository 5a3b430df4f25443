/*
 * Static helpers that clamp each Vector2 component between per-axis bounds and flip a fair random
 * boolean.
 */
using UnityEngine;

/// <summary>
/// 擴充
/// </summary>
public static class Extension
{
    /// <summary>
    /// 定義最大街最小
    /// </summary>
    public static Vector2 Clamp(this Vector2 value, Vector2 min, Vector2 max)
    {
        float x = value.x;
        // Max is applied before min, so if min exceeds max on an axis, min wins: value 4 with min
        // 5 and max 3 gives 5.
        x = (x > max.x) ? max.x : x;
        x = (x < min.x) ? min.x : x;
        float y = value.y;
        y = (y > max.y) ? max.y : y;
        y = (y < min.y) ? min.y : y;
        return new Vector2(x, y);
    }

    /// <summary>
    /// 取布林值
    /// </summary>
    public static bool NextBoolean()
    {
        // The integer overload excludes 200, so it picks from 0 to 199, and 100 of those 200
        // values are even, giving exactly even odds.
        return Random.Range(0, 200) % 2 == 0;
    }
}
