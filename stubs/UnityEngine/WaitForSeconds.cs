// Stand-in for UnityEngine.WaitForSeconds: a coroutine wait in scaled time.
namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }
}
