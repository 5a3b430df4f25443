// Stand-in for UnityEngine.Rigidbody2D: only a non-kinematic body is tested for overlaps.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
    }
}
