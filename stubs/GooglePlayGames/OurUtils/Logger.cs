// Stand-in for the Google Play Games plugin namespace GooglePlayGames.OurUtils; empty.
namespace GooglePlayGames.OurUtils
{
    public class Logger
    {
    }
}
