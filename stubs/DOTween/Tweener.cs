// Stand-in for DOTween's DG.Tweening.Tweener: fades an AudioSource's volume over time, in scaled
// time unless SetUpdate(true), then calls its OnComplete.
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener
    {
        internal readonly AudioSource Target;
        private readonly float from;
        private readonly float to;
        private readonly float duration;
        private float elapsed;
        private bool unscaled;
        private TweenCallback onComplete;

        internal Tweener(AudioSource target, float to, float duration)
        {
            Target = target;
            from = target.volume;
            this.to = to;
            this.duration = duration;
        }

        internal bool IsComplete { get; private set; }

        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            unscaled = isIndependentUpdate;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            // The ease is ignored here, so fades are always linear, unlike DOTween, which applies
            // the ease.
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal void Step()
        {
            elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (elapsed >= duration)
            {
                Complete();
                return;
            }
            Target.volume = from + (to - from) * elapsed / duration;
        }

        internal void Complete()
        {
            if (IsComplete)
            {
                return;
            }
            IsComplete = true;
            Target.volume = to;
            onComplete?.Invoke();
        }
    }
}
