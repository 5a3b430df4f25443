// Stand-in for UnityEngine.GameObject: a named object with a RectTransform, components, and an
// active flag; Find looks among the active objects by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool KeepOnLoad;
        private bool _activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.Register(this);
            AddComponent(typeof(RectTransform));
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform
        {
            get { return (Transform)Components[0]; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return _activeSelf && !IsDestroyed && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            _activeSelf = value;
            if (value && activeInHierarchy)
            {
                Activated();
            }
        }

        /// <summary>Wakes the components of this object and its active children.</summary>
        private void Activated()
        {
            foreach (Component component in Components.ToArray())
            {
                component.OnActivated();
            }
            foreach (Transform child in transform.Children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Activated();
                }
            }
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in Components)
            {
                if (type.IsInstanceOfType(component) && !component.IsDestroyed)
                {
                    return component;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            Components.Add(component);
            component.OnAdded();
            return component;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Objects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in Components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        /// <summary>Copies the object with its components and children, as Instantiate does.</summary>
        internal override Object Copy()
        {
            GameObject copy = new GameObject(name);
            copy._activeSelf = _activeSelf;
            copy.Components.Clear();
            foreach (Component component in Components)
            {
                Component clone = component.CloneFor(copy);
                copy.Components.Add(clone);
            }
            foreach (Transform child in transform.Children)
            {
                GameObject childCopy = (GameObject)child.gameObject.Copy();
                childCopy.transform.SetParent(copy.transform, false);
            }
            foreach (Component component in copy.Components.ToArray())
            {
                component.OnAdded();
            }
            return copy;
        }
    }
}
