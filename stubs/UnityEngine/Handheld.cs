// Stand-in for UnityEngine.Handheld: a phone's vibration, written to the log.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate()
        {
            Engine.Log("vibrate");
        }
    }
}
