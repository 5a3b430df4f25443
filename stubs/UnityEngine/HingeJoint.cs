// Stand-in for UnityEngine.HingeJoint: it only holds its anchor.
namespace UnityEngine
{
    public class HingeJoint : Component
    {
        public Vector3 anchor;
    }
}
