// Stand-in for the Google Play Games plugin's Java binding type the game's interfaces name; empty.
namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
