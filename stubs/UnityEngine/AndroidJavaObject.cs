// Stand-in for UnityEngine.AndroidJavaObject: the phone's Java side is not here, so a call is
// written to the log as "java <method> <args>" and answers nothing.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            Engine.Log(("java " + methodName + " " + string.Join(" ", args)).TrimEnd());
        }
    }
}
