// Stand-in for UnityEngine.Transform: position as the parent's position plus localPosition,
// rotation, scale, the parent and children, and Find by name or path.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> Children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale are not applied here: the world
            // position is only the parent's position plus localPosition.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Quaternion rotation
        {
            // This returns the local rotation, unlike Unity, where rotation is the world rotation
            // that includes every parent's rotation.
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        internal Transform Root
        {
            get { return _parent == null ? this : _parent.Root; }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (_parent != null)
            {
                _parent.Children.Remove(this);
            }
            _parent = parent;
            if (parent != null)
            {
                parent.Children.Add(this);
            }
            if (worldPositionStays)
            {
                position = world;
            }
        }

        /// <summary>Finds a child by name, or a descendant by a path such as "a/b".</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform found = null;
                foreach (Transform child in current.Children)
                {
                    if (child.gameObject.name == part && !child.IsDestroyed)
                    {
                        found = child;
                        break;
                    }
                }
                if (found == null)
                {
                    return null;
                }
                current = found;
            }
            return current;
        }

        internal override Component CloneFor(GameObject owner)
        {
            Transform clone = (Transform)base.CloneFor(owner);
            clone.Children = new List<Transform>();
            clone._parent = null;
            return clone;
        }
    }
}
