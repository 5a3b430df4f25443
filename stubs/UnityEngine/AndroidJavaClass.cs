// Stand-in for UnityEngine.AndroidJavaClass.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The className is never looked up here, unlike Unity, which loads the Java class.
        /// </summary>
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
