// Stand-in for UnityEngine.UI.CanvasScaler.
namespace UnityEngine.UI
{
    public class CanvasScaler : Behaviour
    {
        /// <summary>
        /// Defaults to 800 by 480 here, while Unity's CanvasScaler defaults to 800 by 600.
        /// </summary>
        public Vector2 referenceResolution = new Vector2(800, 480);
    }
}
