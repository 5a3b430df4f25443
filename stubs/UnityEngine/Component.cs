// Stand-in for UnityEngine.Component: a part of a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>Called when the component is added to its object.</summary>
        internal virtual void OnAdded()
        {
        }

        /// <summary>Called when the object becomes active in the hierarchy.</summary>
        internal virtual void OnActivated()
        {
        }

        /// <summary>Copies the component onto another object, as Instantiate does.</summary>
        internal virtual Component CloneFor(GameObject owner)
        {
            Component clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }
    }
}
