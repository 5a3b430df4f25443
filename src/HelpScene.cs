/*
 * Pages through a horizontal strip of help images, driven by swipes or buttons. Each page turn
 * slides lyr_help by one image width in a few timed steps. OnClick begins a move by changing
 * ShowIndex and setting a direction flag. Update then advances the position on each TimeHelper
 * tick until updateCount steps are done. New swipes are read only after the move finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HelpScene : MonoBehaviour
{
	public GameObject lyr_help;

	TimeHelper timeHelper;
	private int Posx;
	private int ShowIndex;
	private bool isMoveFinish = true;
	private bool leftMove;
	private bool rightMove;

	private int updateCount = 5;
	private int imageCount = 5;

	bool isReleased;

	int ImageWidth;
	int currentUpdate;

	void Start ()
	{
		timeHelper = new TimeHelper (0.03f);
		ImageWidth = 800;
	}

	void Update ()
	{
		if (isMoveFinish == false) {
			
			if (leftMove) {
				rightMove = false;

				if (timeHelper.Run (Time.deltaTime)) {
					// Each step moves 800 / 5 = 160 units, so five steps cover exactly one image
					// width.
					Posx -= ImageWidth / updateCount;
					lyr_help.transform.localPosition = new Vector3 (Posx, lyr_help.transform.localPosition.y, lyr_help.transform.localPosition.z);
					currentUpdate++;
					if (currentUpdate >= updateCount) {
						currentUpdate = 0;
						leftMove = false;
						isMoveFinish = true;
					}
				}
			} 

			if (rightMove) {
				leftMove = false;

				if (timeHelper.Run (Time.deltaTime)) {
					Posx += ImageWidth / updateCount;
					lyr_help.transform.localPosition = new Vector3 (Posx, lyr_help.transform.localPosition.y, lyr_help.transform.localPosition.z);
					currentUpdate++;
					if (currentUpdate >= updateCount) {
						currentUpdate = 0;
						rightMove = false;
						isMoveFinish = true;
					}
				}
			} 

		} else {
			
			// isReleased allows one page turn per touch. It resets only after every finger has
			// lifted.
			if (leftMove == false && rightMove == false && isReleased == false) {

				if (Input.touchCount > 0) {
					if (Input.GetTouch (0).phase == TouchPhase.Moved) {

						isReleased = true;

						float x = Input.GetTouch (0).deltaPosition.x;
						// A rightward drag goes to the previous page and a leftward drag to the
						// next one. Swiping past either end of the strip returns to the menu.
						if (x > 0) {
							if (ShowIndex > 0) {
								OnClick (1);
							} else {
								OnClick (0);
							}
						} else if (x < 0) {
							if (ShowIndex < imageCount - 1) {
								OnClick (2);
							} else {
								OnClick (0);
							}
						}
					}
				}
			}

			if (Input.touchCount == 0) {
				isReleased = false;
			}
		}
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			OnClick (0);
		}
	}

	public void OnClick (int i)
	{
		BGMController.Init.PlayBtnClick ();

		switch (i) {
			case 0:
				SceneManager.LoadScene (SceneName.MenuScene.ToString ());

				break;

			case 1:
				// Clicks are ignored while a move is running, which keeps ShowIndex matched to the
				// strip's position.
				if (isMoveFinish) {
					ShowIndex--;
					isMoveFinish = false;
					rightMove = true;
				}

				break;

			case 2:
				if (isMoveFinish) {
					ShowIndex++;
					isMoveFinish = false;
					leftMove = true;
				}

				break;

			case 3:
                GameHelper.Init.Feedback();

				break;	
				
			default:
				break;
		}
	}
}
