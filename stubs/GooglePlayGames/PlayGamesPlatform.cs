// Stand-in for the Google Play Games plugin's PlayGamesPlatform (a sign-in service, not rebuilt):
// it takes its configuration, and showing a board writes to the log.
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Engine.Log("leaderboard shown " + leaderboardId);
        }
    }
}
