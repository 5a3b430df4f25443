// Part of the 2D physics stand-in: an axis-aligned box and its overlap with another.
namespace UnityEngine
{
    internal struct Box
    {
        internal Vector2 Min;
        internal Vector2 Max;

        internal Box(Vector2 min, Vector2 max)
        {
            Min = min;
            Max = max;
        }

        internal bool Overlaps(Box other)
        {
            return Min.x < other.Max.x && other.Min.x < Max.x && Min.y < other.Max.y && other.Min.y < Max.y;
        }

        /// <summary>
        /// The two corners of the overlap on its longer edge nearest this box's centre.
        /// </summary>
        internal ContactPoint2D[] ContactsWith(Box other)
        {
            float x0 = Mathf.Max(Min.x, other.Min.x);
            float x1 = Mathf.Min(Max.x, other.Max.x);
            float y0 = Mathf.Max(Min.y, other.Min.y);
            float y1 = Mathf.Min(Max.y, other.Max.y);
            Vector2 centre = (Min + Max) / 2;
            if (x1 - x0 >= y1 - y0)
            {
                float y = centre.y > (y0 + y1) / 2 ? y1 : y0;
                return new[] { new ContactPoint2D(new Vector2(x0, y)), new ContactPoint2D(new Vector2(x1, y)) };
            }
            float x = centre.x > (x0 + x1) / 2 ? x1 : x0;
            return new[] { new ContactPoint2D(new Vector2(x, y0)), new ContactPoint2D(new Vector2(x, y1)) };
        }
    }
}
