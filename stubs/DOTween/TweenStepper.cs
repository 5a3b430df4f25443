// Part of the DOTween stand-in: the hidden behaviour that steps the running tweens each frame.
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenStepper : MonoBehaviour
    {
        private void Update()
        {
            foreach (Tweener tween in ShortcutExtensions.Running.ToArray())
            {
                tween.Step();
            }
            ShortcutExtensions.Running.RemoveAll(t => t.IsComplete);
        }
    }
}
