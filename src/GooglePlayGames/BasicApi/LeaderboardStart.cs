/*
 * Leaderboard starting position, TopScores 1 and PlayerCentered 2; the default 0 is no member.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart
	{
		TopScores = 1,
		PlayerCentered
	}
}
