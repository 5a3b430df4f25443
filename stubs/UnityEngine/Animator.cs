// Stand-in for UnityEngine.Animator: a trigger switches to its state at the next step; every clip
// lasts one second and loops, so normalizedTime counts the loops played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private RuntimeAnimatorController controller;
        private List<string> triggers = new List<string>();
        private string state;
        private float normalizedTime;

        public float speed = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return controller; }
            set
            {
                controller = value;
                Restart();
            }
        }

        public void SetTrigger(string name)
        {
            if (!triggers.Contains(name))
            {
                triggers.Add(name);
            }
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // layerIndex is ignored here; Unity reports the state of the layer asked for.
            return new AnimatorStateInfo("Base Layer." + state, normalizedTime);
        }

        internal void Step(float deltaTime)
        {
            if (controller == null)
            {
                return;
            }
            foreach (string trigger in triggers)
            {
                // A trigger named in the controller switches state from any current state here; in
                // Unity a trigger acts only through transitions the controller defines.
                if (controller.Transitions.TryGetValue(trigger, out string next))
                {
                    triggers.Remove(trigger);
                    state = next;
                    normalizedTime = 0;
                    return;
                }
            }
            normalizedTime += deltaTime * speed;
        }

        internal override void OnActivated()
        {
            Restart();
        }

        internal override Component CloneFor(GameObject owner)
        {
            Animator clone = (Animator)base.CloneFor(owner);
            clone.triggers = new List<string>();
            clone.Restart();
            return clone;
        }

        private void Restart()
        {
            triggers.Clear();
            state = controller == null ? null : controller.DefaultState;
            normalizedTime = 0;
        }
    }
}
