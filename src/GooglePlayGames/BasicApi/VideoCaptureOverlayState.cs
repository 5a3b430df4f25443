/*
 * Overlay states: Unknown is -1 and the rest run from 1 to 4, leaving 0 unused.
 */
namespace GooglePlayGames.BasicApi
{
	public enum VideoCaptureOverlayState
	{
		Unknown = -1,
		Shown = 1,
		Started,
		Stopped,
		Dismissed
	}
}
