// Stand-in for UnityEngine.MonoBehaviour: scripts with Awake, Start, Update and coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.Coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Finished = true;
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal override void OnAdded()
        {
            if (gameObject.activeInHierarchy)
            {
                Wake();
            }
        }

        internal override void OnActivated()
        {
            Wake();
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour clone = (MonoBehaviour)base.CloneFor(owner);
            clone.Awoken = false;
            clone.Started = false;
            return clone;
        }

        private void Wake()
        {
            if (!Awoken)
            {
                Awoken = true;
                Engine.Register(this);
                Engine.Send(this, "Awake");
            }
        }
    }
}
