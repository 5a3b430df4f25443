// Stand-in for UnityEngine.Coroutine: an IEnumerator stepped once a frame by the engine, with
// WaitForSeconds, nested enumerators and waiting on another coroutine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        private readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private float waitLeft;
        private Coroutine waitFor;

        internal bool Finished;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        /// <summary>Runs the routine up to its next yield, unless it still waits.</summary>
        internal void Step()
        {
            if (Finished)
            {
                return;
            }
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                Finished = true;
                return;
            }
            if (waitLeft > 0)
            {
                waitLeft -= Time.deltaTime;
                if (waitLeft > 0)
                {
                    return;
                }
            }
            if (waitFor != null && !waitFor.Finished)
            {
                return;
            }
            waitFor = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (current is WaitForSeconds wait)
                {
                    waitLeft = wait.Seconds;
                }
                else if (current is Coroutine other)
                {
                    waitFor = other;
                }
                // Any other yielded value, such as WaitForEndOfFrame, resumes next frame here;
                // Unity resumes WaitForEndOfFrame later in the same frame.
                return;
            }
            Finished = true;
        }
    }
}
