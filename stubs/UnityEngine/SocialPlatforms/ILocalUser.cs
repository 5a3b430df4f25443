// Stand-in for UnityEngine.SocialPlatforms.ILocalUser.
using System;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Unity's ILocalUser also has authenticated, friends and underage.
    /// </summary>
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }
}
