// Stand-in for UnityEngine.RuntimeAnimatorController: a default state and a table from trigger to
// state. Its text form: the default state on the first line, then a "trigger state" a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public string DefaultState;
        public Dictionary<string, string> Transitions = new Dictionary<string, string>();

        public static RuntimeAnimatorController Parse(string text)
        {
            string[] lines = text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            RuntimeAnimatorController controller = new RuntimeAnimatorController { DefaultState = lines[0].Trim() };
            for (int i = 1; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                controller.Transitions[parts[0]] = parts[1];
            }
            return controller;
        }

        internal override Object Copy()
        {
            RuntimeAnimatorController copy = (RuntimeAnimatorController)base.Copy();
            copy.Transitions = new Dictionary<string, string>(Transitions);
            return copy;
        }
    }
}
