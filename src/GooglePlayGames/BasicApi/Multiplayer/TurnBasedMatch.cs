/*
 * Declares MatchDelegate, a handler taking a TurnBasedMatch and an auto-launch flag.
 */
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
