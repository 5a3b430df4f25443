using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 貝茲曲線：Vector2s 為控制點，t 從 0 走到 1
/// </summary>
public class BezierCurves
{
    public List<Vector2> Vector2s = new List<Vector2>();

    public float t;

    public float AddSpeed;

    /// <summary>
    /// 第 i 個控制點的權重 C(n, i) t^i (1 - t)^(n - i)
    /// </summary>
    public float BernsteinWeight(int i, int n, float t)
    {
        float combination = 1;
        for (int k = 1; k <= i; k++)
        {
            combination = combination * (n - i + k) / k;
        }
        return combination * Mathf.Pow(t, i) * Mathf.Pow(1 - t, n - i);
    }
}
