/*
 * Plays scene background music with fades, and plays one-shot sound effects. One persistent
 * instance, kept in Init, checks the scene every half second of unscaled time. On a scene change
 * it picks a clip for that scene group and passes it to SetState. Otherwise SetState, called with
 * no clip, only watches GameData.IsMusicOpen. When that setting differs from the last one applied,
 * it calls ResetMusicIndex, so the next check treats the scene as new and reapplies the clip or a
 * fade-out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using DG.Tweening;

public class BGMController : MonoBehaviour
{
	public static BGMController Init = null;

	public AudioClip au_Menu;
	public AudioClip au_Play;
	public AudioClip au_Splash;
	public AudioClip au_BtnClick;
	bool IsMusicOpen = false;
	bool IsSync = false;
	bool IsValid = false;
	float delayTime = 0;
	SceneName CurrentSceneName = SceneName.None;
	AudioSource AudioSource;

	void Start ()
	{
		if (Init == null) {
			DontDestroyOnLoad (gameObject);
			Init = this;
		} else if (Init != this) {
			Destroy (gameObject);
		}

		AudioSource = GetComponent<AudioSource> ();
	}

	void Update ()
	{
		// Unscaled time keeps the half-second check running when timeScale is 0.
		delayTime += Time.unscaledDeltaTime;
		if (delayTime < 0.5f) {
			return;
		}
		delayTime = 0;
		if (SceneManager.GetActiveScene ().name != CurrentSceneName.ToString ()) {
			CurrentSceneName = (SceneName)Enum.Parse (typeof(SceneName), SceneManager.GetActiveScene ().name);
			switch (CurrentSceneName) {
			case SceneName.MenuScene:
			case SceneName.HelpScene:
			case SceneName.LevelScene:
				SetState (au_Menu);
				break;
			case SceneName.PlayScene:
			case SceneName.FinishScene:
				SetState (au_Play);
				break;
			case SceneName.SplashScene:
				SetState (au_Splash);
				break;
			default:
				break;
			}
		} else {
			switch (CurrentSceneName) {
			case SceneName.SplashScene:
			case SceneName.MenuScene:
			case SceneName.HelpScene:
			case SceneName.LevelScene:
			case SceneName.PlayScene:
			case SceneName.FinishScene:
				SetState ();
				break;
			default:
				break;
			}
		}
	}

	public void ResetMusicIndex ()
	{
		// Unless a scene is named None, the next check sees a scene change and passes that scene's
		// clip to SetState again.
		CurrentSceneName = SceneName.None;
		IsSync = false;
	}

	void SetState (AudioClip clip = null)
	{
		if (clip == null) {
			if (IsMusicOpen && !GameDataManager.GameData.IsMusicOpen) {
				ResetMusicIndex ();
			} else if (IsMusicOpen == false && GameDataManager.GameData.IsMusicOpen) {
				ResetMusicIndex ();
			}
		} else {
			// Acts only when not yet synced or when the clip differs; asking again for the synced
			// clip does nothing.
			if (!IsSync || AudioSource.clip != clip) {
				IsSync = true;
				IsMusicOpen = GameDataManager.GameData.IsMusicOpen;
				if (GameDataManager.GameData.IsMusicOpen) {
					// DOComplete returns how many tweens it finished; a new fade starts only when
					// none were running; else the next poll selects the scene's clip again.
					if (AudioSource.DOComplete () == 0) {
						IsValid = false;
						// At 0.2 or below, the clip is swapped in at once and faded up over one
						// second, with no fade-out first.
						if (AudioSource.volume <= 0.2f) { // Restart
							AudioSource.clip = clip;
							AudioSource.Play ();
							AudioSource.DOFade (1, 1).SetUpdate (true).SetEase (Ease.Linear).OnComplete (() => {
								IsValid = true;
							});
						} else if (AudioSource.clip != null)
						{
							// Fades the current clip to 0 over one second, then swaps clips and
							// fades back up; SetUpdate(true) makes these tweens ignore timeScale.
							AudioSource.DOFade (0, 1).SetUpdate (true).SetEase (Ease.Linear).OnComplete (() => {
								AudioSource.clip = clip;
								AudioSource.Play ();
								AudioSource.DOFade (1, 1).SetUpdate (true).SetEase (Ease.Linear).OnComplete (() => {
									IsValid = true;
								});
							});
						}
						else // First Play
						{
							AudioSource.volume = 0;
							AudioSource.clip = clip;
							AudioSource.Play ();
							AudioSource.DOFade (1, 1).SetUpdate (true).SetEase (Ease.Linear).OnComplete (() => {
								IsValid = true;
							});
						}
					} else {
						ResetMusicIndex ();
					}
				} else {
					if (AudioSource.DOComplete () == 0) {
						IsValid = false;
						// Restoring volume 1 after clearing the clip means the next enable fails
						// the volume check, finds no clip and takes the first-play path, which
						// starts from volume 0.
						AudioSource.DOFade (0, 1).SetUpdate (true).SetEase (Ease.Linear).OnComplete (() => {
							AudioSource.Pause ();
							AudioSource.clip = null;
							AudioSource.volume = 1;
							IsValid = true;
						});
					} else {
						ResetMusicIndex ();
					}
				}
			}
		}
	}

	public void PlayOneShot (AudioClip _clip)
	{
		// Sound effects follow IsSoundOpen, which is separate from the music flag.
		if (GameDataManager.GameData.IsSoundOpen) {
			AudioSource.PlayOneShot (_clip);
		}
	}

	public void PlayBtnClick ()
	{
		PlayOneShot (au_BtnClick);
	}
}
