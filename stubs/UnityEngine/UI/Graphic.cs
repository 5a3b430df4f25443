// Stand-in for UnityEngine.UI.Graphic: a colour, an alpha fade, and whether raycasts hit it.
namespace UnityEngine.UI
{
    /// <summary>
    /// Update fades CanvasAlpha by scaled Time.deltaTime, and this stub ignores ignoreTimeScale,
    /// unlike Unity, where true fades in unscaled time.
    /// </summary>
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        private float fadeFrom;
        private float fadeTo;
        private float fadeTime;
        private float fadeElapsed;

        /// <summary>The alpha a running CrossFadeAlpha has reached.</summary>
        public float CanvasAlpha { get; private set; } = 1f;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fadeFrom = CanvasAlpha;
            fadeTo = alpha;
            fadeTime = duration;
            fadeElapsed = 0;
            if (duration <= 0)
            {
                CanvasAlpha = alpha;
            }
        }

        private void Update()
        {
            if (fadeElapsed < fadeTime)
            {
                fadeElapsed += Time.deltaTime;
                CanvasAlpha = fadeFrom + (fadeTo - fadeFrom) * Mathf.Clamp01(fadeElapsed / fadeTime);
            }
        }
    }
}
