// Stand-in for UnityEngine.Input: what the host pressed through Engine this frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> KeysUp = new HashSet<KeyCode>();
        internal static bool MouseUp;
        internal static List<Touch> Touches = new List<Touch>();

        public static Vector3 mousePosition { get; internal set; }

        public static int touchCount
        {
            get { return Touches.Count; }
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return KeysUp.Contains(key);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && MouseUp;
        }

        public static Touch GetTouch(int index)
        {
            return Touches[index];
        }
    }
}
