/*
 * Switches ads by the active scene. Update checks the scene name every frame, and only when it
 * changes does it parse the name into SceneName and issue show, hide, position or full-screen
 * requests. Each request is a named string command sent through GameHelper.Init.JavaCall. Start
 * keeps one persistent instance in the static Init. Message stores a parsed boolean in the static
 * IsBannerAdsDisplayed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class ADController : MonoBehaviour
{
	public static bool IsBannerAdsDisplayed = false;
	SceneName CurrentSceneName;

	void Start ()
	{
		if (Init == null) {
			DontDestroyOnLoad (gameObject);
			Init = this;
		} else if (Init != this) {
			Destroy (gameObject);
		}
	}

	void Update ()
	{
		if (SceneManager.GetActiveScene ().name != CurrentSceneName.ToString ()) {
			// Enum.Parse throws if the active scene's name is not a SceneName member.
			CurrentSceneName = (SceneName)Enum.Parse (typeof(SceneName), SceneManager.GetActiveScene ().name);
			switch (CurrentSceneName) {
			case SceneName.MenuScene:
				ShowBannerAds ();
				SetBannerAdsPos (0);
				break;
			case SceneName.HelpScene:
				// HelpScene leaves the banner as the previous scene set it.
				break;
			case SceneName.LevelScene:
				HideBannerAds ();
				break;
			case SceneName.PlayScene:		
				ShowBannerAds ();
				SetBannerAdsPos (1);
				break;
			case SceneName.FinishScene:
				// With int bounds, Range returns 0 to 99, so the values 0 to 29 give a 30 in 100
				// chance on each entry to FinishScene.
				if (UnityEngine.Random.Range (0, 100) < 30) {
					ShowFullScreenAds ();
				}
				SetBannerAdsPos (0);
				break;
			default:
				break;
			}
		}
	}

	public static ADController Init = null;

	#region API

	public void ShowBannerAds ()
	{
		GameHelper.Init.JavaCall ("showBannerAds");
	}

	public void HideBannerAds ()
	{
		GameHelper.Init.JavaCall ("hideBannerAds");
	}

	public void SetBannerAdsPos (int alignType)
	{
		GameHelper.Init.JavaCall ("setBannerAdsPos", alignType);
	}

	public void ShowFullScreenAds ()
	{
		GameHelper.Init.JavaCall ("showFullScreenAds");
	}

	public void IsFullScreenAdsDisplayed ()
	{
		GameHelper.Init.JavaCall ("isFullScreenAdsDisplayed");
	}
		
	void Message (string message)
	{
		// bool.Parse accepts only true or false, ignoring case; any other text throws.
		IsBannerAdsDisplayed = bool.Parse (message);
	}

	public void OnClick (int i)
	{
		switch (i) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			Application.OpenURL ("market://details?id=com.example.games.farmdozer");
			break;
		default:
			break;
		}
	}

	#endregion
}
