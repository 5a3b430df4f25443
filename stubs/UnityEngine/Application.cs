// Stand-in for UnityEngine.Application: Quit tells the scripts and ends the host; OpenURL logs.
namespace UnityEngine
{
    public static class Application
    {
        public static bool isQuitting { get; internal set; }

        public static void Quit()
        {
            if (isQuitting)
            {
                return;
            }
            isQuitting = true;
            Engine.SendAll("OnApplicationQuit");
        }

        public static void OpenURL(string url)
        {
            Engine.Log("open " + url);
        }
    }
}
