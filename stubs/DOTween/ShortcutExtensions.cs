// Stand-in for DOTween's DG.Tweening.ShortcutExtensions on AudioSource: DOFade and DOComplete.
// The tweens are stepped by a hidden behaviour kept across scenes.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        internal static readonly List<Tweener> Running = new List<Tweener>();
        private static GameObject stepper;

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            if (stepper == null)
            {
                stepper = new GameObject("[DOTween]", typeof(TweenStepper));
                Object.DontDestroyOnLoad(stepper);
            }
            Tweener tween = new Tweener(target, endValue, duration);
            Running.Add(tween);
            return tween;
        }

        /// <summary>Finishes the source's running tweens at once and says how many.</summary>
        public static int DOComplete(this AudioSource target)
        {
            Tweener[] tweens = Running.Where(t => t.Target == target && !t.IsComplete).ToArray();
            foreach (Tweener tween in tweens)
            {
                tween.Complete();
            }
            Running.RemoveAll(t => t.IsComplete);
            return tweens.Length;
        }

        internal static void Reset()
        {
            Running.Clear();
            stepper = null;
        }
    }
}
