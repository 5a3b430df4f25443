// Part of the GUI stand-in: one recorded drawing.
namespace UnityEngine
{
    public struct GUIDrawing
    {
        public GUIDrawing(Rect rect, Texture2D texture, float angle, Vector2 pivot)
        {
            Rect = rect;
            Texture = texture;
            Angle = angle;
            Pivot = pivot;
        }

        public Rect Rect { get; }

        public Texture2D Texture { get; }

        public float Angle { get; }

        public Vector2 Pivot { get; }
    }
}
