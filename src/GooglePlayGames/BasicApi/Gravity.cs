/*
 * Popup placement values with fixed, non-sequential integers, taken by
 * IClientImpl.SetGravityForPopups.
 */
namespace GooglePlayGames.BasicApi
{
	public enum Gravity
	{
		TOP = 48,
		BOTTOM = 80,
		LEFT = 3,
		RIGHT = 5,
		CENTER_HORIZONTAL = 1
	}
}
