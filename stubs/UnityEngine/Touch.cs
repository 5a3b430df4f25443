// Stand-in for UnityEngine.Touch.
namespace UnityEngine
{
    /// <summary>
    /// Unity's Touch also has fingerId, tapCount and more.
    /// </summary>
    public struct Touch
    {
        public TouchPhase phase { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }
    }
}
