// Stand-in for Unity's local platform user: signing in always succeeds.
using System;

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            callback(true);
        }
    }
}
