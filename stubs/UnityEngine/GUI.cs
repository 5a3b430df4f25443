// Stand-in for UnityEngine.GUI: drawing is recorded in Drawn, not rendered.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>Each texture drawn: where, what, and the rotation then in force.</summary>
        public static readonly List<GUIDrawing> Drawn = new List<GUIDrawing>();

        internal static float Angle;
        internal static Vector2 Pivot;
        private static Vector2 groupOffset;

        public static void DrawTexture(Rect position, Texture2D image)
        {
            position.x += groupOffset.x;
            position.y += groupOffset.y;
            Drawn.Add(new GUIDrawing(position, image, Angle, Pivot));
        }

        public static void BeginGroup(Rect position)
        {
            groupOffset = new Vector2(position.x, position.y);
        }

        public static void EndGroup()
        {
            groupOffset = Vector2.zero;
        }
    }
}
