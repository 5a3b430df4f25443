// Stand-in for UnityEngine.Random: Range(int, int) leaves out the top, Range(float, float) holds it.
namespace UnityEngine
{
    public static class Random
    {
        internal static System.Random Source = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : Source.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)Source.NextDouble() * (max - min);
        }
    }
}
