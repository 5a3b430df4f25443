// Stand-in for UnityEngine.BoxCollider2D: a box of its size at the object's world position plus
// its offset.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
        public Vector2 offset;

        internal Box Bounds
        {
            get
            {
                Vector2 centre = (Vector2)transform.position + offset;
                return new Box(centre - size / 2, centre + size / 2);
            }
        }
    }
}
