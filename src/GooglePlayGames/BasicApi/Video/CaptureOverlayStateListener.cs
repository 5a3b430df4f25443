/*
 * Listener told the new VideoCaptureOverlayState each time the capture overlay changes.
 */
namespace GooglePlayGames.BasicApi.Video
{
	public interface CaptureOverlayStateListener
	{
		void OnCaptureOverlayStateChanged(VideoCaptureOverlayState overlayState);
	}
}
