// Stand-in for UnityEngine.Collision2D: the other object and the contact points.
namespace UnityEngine
{
    public class Collision2D
    {
        internal Collision2D(GameObject gameObject, ContactPoint2D[] contacts)
        {
            this.gameObject = gameObject;
            this.contacts = contacts;
        }

        public GameObject gameObject { get; }

        public ContactPoint2D[] contacts { get; }
    }
}
