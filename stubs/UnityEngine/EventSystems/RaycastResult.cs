// Stand-in for UnityEngine.EventSystems.RaycastResult.
namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
