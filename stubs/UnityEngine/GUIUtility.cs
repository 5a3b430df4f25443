// Stand-in for UnityEngine.GUIUtility: rotations add up for the drawings that follow.
namespace UnityEngine
{
    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            GUI.Angle += angle;
            GUI.Pivot = pivotPoint;
        }
    }
}
