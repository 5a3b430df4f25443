/*
 * Video capture client: capabilities, capture state and the availability of a VideoCaptureMode are
 * queried through ResponseStatus callbacks, support is checked synchronously, the overlay can be
 * shown, and one overlay-state listener is registered or unregistered, since unregister takes no
 * argument.
 */
using System;

namespace GooglePlayGames.BasicApi.Video
{
	public interface IVideoClient
	{
		void GetCaptureCapabilities(Action<ResponseStatus, VideoCapabilities> callback);

		void ShowCaptureOverlay();

		void GetCaptureState(Action<ResponseStatus, VideoCaptureState> callback);

		void IsCaptureAvailable(VideoCaptureMode captureMode, Action<ResponseStatus, bool> callback);

		bool IsCaptureSupported();

		void RegisterCaptureOverlayStateChangedListener(CaptureOverlayStateListener listener);

		void UnregisterCaptureOverlayStateChangedListener();
	}
}
