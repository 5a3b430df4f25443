// Stand-in for UnityEngine.AnimatorStateInfo.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly string fullName;

        internal AnimatorStateInfo(string fullName, float normalizedTime)
        {
            this.fullName = fullName;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }

        public bool IsName(string name)
        {
            // Exact full-name match here; Unity's IsName also accepts the bare state name.
            return fullName == name;
        }
    }
}
