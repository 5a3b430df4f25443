// Stand-in for UnityEngine.ContactPoint2D.
namespace UnityEngine
{
    public struct ContactPoint2D
    {
        internal ContactPoint2D(Vector2 point)
        {
            this.point = point;
        }

        /// <summary>
        /// Only point here; Unity's struct has more fields.
        /// </summary>
        public Vector2 point { get; }
    }
}
