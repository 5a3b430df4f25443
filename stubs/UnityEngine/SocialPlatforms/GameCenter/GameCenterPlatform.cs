// Stand-in for UnityEngine.SocialPlatforms.GameCenter: the files name the namespace only.
namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform
    {
    }
}
