/*
 * Runs the results screen. At start it reads the round's score, updates the per-level best and the
 * unlock state, fills the labels, submits the score and saves. Start sets GameData.IsHighestScore,
 * which Update consumes once to show the line and character and play their sounds. Update then
 * tracks the character's lowest x and y and reacts when its motion reverses. While
 * VB.Init.IsUnlocked is set, all of this animation is paused, which covers the time the additive
 * unlock scene is showing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class FinishScene : MonoBehaviour
{
	public Transform MainCanvas;
	public Transform ParticleCanvas;
	public Transform FlowCanvas;

	public AudioClip au_newrecord;
	public AudioClip au_castrope;
	public AudioClip au_jump;
	public AudioClip au_unlock;

	GameObject im_line;
	GameObject im_character;
	GameObject p_newrecord;
	GameObject im_newrecord;

	Text lb_Highscore;
	Text lb_Yourscore;
	Text lb_Jumpcount;

	float TempCharacterPosX;
	float TempCharacterPosY;
	int ScoreValue;

	void Start ()
	{
		ScoreValue = GameDataManager.GameData.TotalScorePerRounds;

		lb_Highscore = MainCanvas.Find ("lb_high").GetComponent<Text> ();
		lb_Yourscore = MainCanvas.Find ("lb_your").GetComponent<Text> ();	
		lb_Jumpcount = MainCanvas.Find ("lb_jump").GetComponent<Text> ();

		im_line = FlowCanvas.Find ("im_line").gameObject;
		im_character = FlowCanvas.Find ("im_character").gameObject;

		p_newrecord = ParticleCanvas.Find ("p_newrecord").gameObject;
		im_newrecord = ParticleCanvas.Find ("im_newrecord").gameObject;

		// The comparison is strictly greater, so tying the stored best is not a new record.
		if (ScoreValue > GameDataManager.GameData.HighestScore [GameDataManager.GameData.SceneIndex]) {
			GameDataManager.GameData.HighestScore [GameDataManager.GameData.SceneIndex] = ScoreValue;
			GameDataManager.GameData.IsHighestScore = true;
		}
		lb_Highscore.text = GameHelper.Init.GetText (2, GameDataManager.GameData.HighestScore [GameDataManager.GameData.SceneIndex]);
		lb_Yourscore.text = GameHelper.Init.GetText (3, ScoreValue);
		lb_Jumpcount.text = GameHelper.Init.GetText (6, GameDataManager.GameData.JumpBuildingCount);

		// Only an unlocked level can unlock the next one. The bounds check keeps next inside
		// UnLockLevel, so with five levels, index 4 never unlocks another.
		if (GameDataManager.GameData.UnLockLevel [GameDataManager.GameData.SceneIndex] == true) {
			int now = GameDataManager.GameData.SceneIndex;
			int next = now + 1;
			if (now < GameDataManager.GameData.UnLockLevel.Length - 1 &&
			    ScoreValue >= VB.Init.DifficultyDataList.DifficultyData [next].UnlockScore &&
			    GameDataManager.GameData.UnLockLevel [next] == false) {
					
				GameDataManager.GameData.UnLockLevel [next] = true;
				GameDataManager.GameData.IsTryLevel[next] = true;
				VB.Init.IsUnlocked = true;
				BGMController.Init.PlayOneShot(au_unlock);
				SceneManager.LoadScene(SceneName.UnlockScene.ToString(), LoadSceneMode.Additive);
			}

			// The score is submitted on every finish of an unlocked level, whether or not a new
			// level was unlocked.
			GameServicesManager.Init.SubmitScore(now, ScoreValue);
		}
			
		// Clearing IsNeedRestore before SaveData makes the cleared value part of what is saved.
		GameDataManager.GameData.IsNeedRestore = false;
		GameDataManager.Init.SaveData ();
	}

	void Update ()
	{
		if (VB.Init.IsUnlocked == false) {
			// for new record line & character
			if (GameDataManager.GameData.IsHighestScore) {
				im_line.SetActive (true);
				im_character.SetActive (true);

				// Records the starting position so the checks below can tell when the motion turns
				// back.
				TempCharacterPosX = im_character.transform.position.x;
				TempCharacterPosY = im_character.transform.position.y;

				StartCoroutine (CharacterAudio ());

				GameDataManager.GameData.IsHighestScore = false;
			}

			// for line & character set active false
			if (im_character.activeSelf) {
				// The lowest x follows the character while it moves left. On the first frame it
				// sits right of that lowest value, both the character and the line are hidden.
				if (TempCharacterPosX > im_character.transform.position.x) {
					TempCharacterPosX = im_character.transform.position.x;	
				}
			
				if (TempCharacterPosX < im_character.transform.position.x) {
					im_character.SetActive (false);
					im_line.SetActive (false);
				}

				if (TempCharacterPosY > im_character.transform.position.y) {
					TempCharacterPosY = im_character.transform.position.y;	
				}

				// The same tracking runs for y. Once y rises above its lowest value, the record
				// particles and image appear and the sound plays. This happens only once, because
				// p_newrecord is active afterwards.
				if (TempCharacterPosY < im_character.transform.position.y && p_newrecord.activeSelf == false) {
					p_newrecord.SetActive (true);
					im_newrecord.SetActive (true);

					BGMController.Init.PlayOneShot (au_newrecord);
				}
			}
		}
			
		// Escape goes back to the level scene, but not while a popup is open.
		if (Input.GetKeyUp (KeyCode.Escape) && VB.Init.IsPopUp == false) {
			OnClick (1);
		}

		// The purchase flag is reset after being acted on, so one successful purchase triggers one
		// replay or unlock.
		if (VB.Init.IsIAPSccuessS == true && VB.Init.IsPopUp == false) {
			OnClick (2);
			VB.Init.IsIAPSccuessS = false;
		}
	}

	public void OnClick (int i)
	{
		BGMController.Init.PlayBtnClick ();

		switch (i) {
			case 0:
				break;

			case 1:
			// level scene

				SceneManager.LoadScene (SceneName.LevelScene.ToString ());

				break;

			case 2:
			// play again 、 unlock

				if (GameDataManager.GameData.UnLockLevel[GameDataManager.GameData.SceneIndex] == true) {
					SceneManager.LoadScene (SceneName.PlayScene.ToString ());	
				} else {
					GameDataManager.GameData.UnlockIndex = GameDataManager.GameData.SceneIndex;
					VB.Init.IsUnlocked = false;
					SceneManager.LoadScene (SceneName.UnlockScene.ToString (), LoadSceneMode.Additive);
				}

				break;

			default:
				break;
		}
	}

	IEnumerator CharacterAudio ()
	{
		// The two sounds play 0.15 s and 0.5 s after the record animation begins.
		yield return new WaitForSeconds (0.15f);
		BGMController.Init.PlayOneShot (au_castrope);

		yield return new WaitForSeconds (0.35f);
		BGMController.Init.PlayOneShot (au_jump);
	}
}
