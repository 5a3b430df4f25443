// Stand-in for the Google Play Games plugin namespace GooglePlayGames.Native.PInvoke; empty.
namespace GooglePlayGames.Native.PInvoke
{
    public class BaseReferenceHolder
    {
    }
}
