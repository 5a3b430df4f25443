// Stand-in for UnityEngine.Social on Unity's local platform: the local player signs in, and the
// best score reported to each board is kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        private static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static ILocalUser localUser { get; } = new LocalUser();

        /// <summary>The best score reported to each board.</summary>
        public static IReadOnlyDictionary<string, long> BestScores
        {
            get { return best; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.TryGetValue(board, out long old) || score > old)
            {
                best[board] = score;
            }
            Engine.Log(string.Format("score {0} reported to {1}", score, board));
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Engine.Log("leaderboards shown");
        }

        internal static void Reset()
        {
            best.Clear();
        }
    }
}
