/*
 * Gives the next snowflake position on each call. The y value moves SpeedY up or down and is
 * clamped between EndPosBottomY and EndPosTopY, while x swings on a sine around MiddleX, with the
 * angle growing by SpeedX degrees per call.
 */
using UnityEngine;

/// <summary>
/// 雪片的螺旋移動：每次落下 SpeedY，並以 MiddleX 為中心左右擺動
/// </summary>
public class SpiralCurve
{
    private float angle;

    public bool ToTop { get; set; }
    public float MiddleX { get; set; }
    public float EndPosTopY { get; set; }
    public float EndPosBottomY { get; set; }
    public float Radius { get; set; }
    public float SpeedX { get; set; }
    public float SpeedY { get; set; }

    /// <summary>
    /// 下一個位置
    /// </summary>
    public Vector2 SlowCircleMove(Vector2 position)
    {
        angle += SpeedX;
        float y = Mathf.Clamp(position.y + (ToTop ? SpeedY : -SpeedY), EndPosBottomY, EndPosTopY);
        // With Radius 20, an angle of 90 gives MiddleX + 20 and an angle of 270 gives MiddleX −
        // 20.
        float x = MiddleX + Radius * Mathf.Sin(angle * Mathf.PI / 180);
        return new Vector2(x, y);
    }

    /// <summary>
    /// 重設
    /// </summary>
    public void Reset(bool toTop, float middleX, float endPosTopY, float radius, float speedX, float speedY)
    {
        ToTop = toTop;
        MiddleX = middleX;
        EndPosTopY = endPosTopY;
        Radius = radius;
        SpeedX = speedX;
        SpeedY = speedY;
        angle = 0;
    }
}
