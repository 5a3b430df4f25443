/*
 * Drives the level-unlock popup. Start reads the pending unlock index, picks the description text
 * and which buttons to show, and marks a popup as open through Init.IsPopUp. OnClick takes an
 * action index: it closes the popup, starts a trial of the level, starts a purchase, or returns to
 * the level list. Update closes the popup on Escape or once Init.IsIAPSccuessS is set. Shared
 * state lives in GameDataManager.GameData and in the Init brought in through using static VB.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using static VB;

public class UnlockScene : MonoBehaviour {

    private GameObject btn_tryit; 
    private GameObject btn_buynow;
    private GameObject btn_unlock;
    private GameObject btn_menu;

    private Text lb_description;

    /// <summary>
    /// Score needed to unlock the level, read from the difficulty entry at UnlockIndex and handed
    /// to GetText for the description.
    /// </summary>
    private int Score;

    private void Start()
    {
        int unlockIndex = GameDataManager.GameData.UnlockIndex;
        Score = Init.DifficultyDataList.DifficultyData[unlockIndex].UnlockScore;

        lb_description = transform.Find("lyr_unlock/lb_description").GetComponent<Text>();
        btn_tryit = transform.Find("lyr_unlock/btn_tryit").gameObject;
        btn_buynow = transform.Find("lyr_unlock/btn_buynow").gameObject;
        btn_unlock = transform.Find("lyr_unlock/btn_unlock").gameObject;
        btn_menu = transform.Find("lyr_unlock/btn_menu").gameObject;

        // Three layouts: locked and never tried shows Try and Buy; locked but already tried shows
        // only Unlock; unlocked shows only Menu.
        if (!Init.IsUnlocked)
        {
            lb_description.text = GameHelper.Init.GetText(4, Score);
            if (!GameDataManager.GameData.IsTryLevel[unlockIndex])
            {
                btn_tryit.SetActive(true);
                btn_buynow.SetActive(true);
                btn_unlock.SetActive(false);
                btn_menu.SetActive(false);

            }

            else
            {
                btn_tryit.SetActive(false);
                btn_buynow.SetActive(false);
                btn_unlock.SetActive(true);
                btn_menu.SetActive(false);
            }
        }
        else
        {
            lb_description.text = GameHelper.Init.GetText(5);
            btn_tryit.SetActive(false);
            btn_buynow.SetActive(false);
            btn_unlock.SetActive(false);
            btn_menu.SetActive(true);

        }
        Init.IsPopUp = true;
    }

    private void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            OnClick(0);
        }

        else if(Init.IsIAPSccuessS)
        {
            // A flagged purchase closes the popup the same way Escape does; Destroy takes effect
            // at the end of the frame, after which Update stops running.
            OnClick(0);
        }
    }

    public void OnClick(int i)
    {
        // The click sound plays for every index, including indexes that no case handles.
        BGMController.Init.PlayBtnClick();
        switch (i)
        {
            // 關閉視窗
            case 0:
                {
                    Init.IsUnlocked = false;
                    Init.IsPopUp = false;
                    Destroy(this.gameObject);
                }
                break;
            // 試玩
            case 1:
                {
                    Init.IsPopUp = false;
                    GameObject go = GameObject.Find("ScrollCanvas");
                    RectTransform rt = go.GetComponent<RectTransform>();
                    // The level list's horizontal scroll offset is kept in LevelScene.ScrollValue
                    // before the scene is left.
                    LevelScene.ScrollValue = rt.anchoredPosition.x;

                    // The index is read before SetNewGameData(false) runs, so the trial uses the
                    // value from before that call.
                    int unlockIndex = GameDataManager.GameData.UnlockIndex;
                    GameDataManager.Init.SetNewGameData(false);
                    // Marks the trial as used; reopening this popup for the level while still
                    // locked then shows only the Unlock button.
                    GameDataManager.GameData.IsTryLevel[unlockIndex] = true;

                    GameDataManager.GameData.SceneIndex = unlockIndex;
                    GameDataManager.GameData.IsNeedRestore = false;
                    GameDataManager.Init.SaveData();
                    // Relies on ModeCategory declaring its modes in scene-index order.
                    Init.ModeCategory = (ModeCategory)GameDataManager.GameData.SceneIndex;

                    SceneManager.LoadScene(SceneName.PlayScene.ToString());
                }
                break;
            // 購買
            case 2: 
            // Indexes 2 and 3 both buy the unlock product for the current UnlockIndex.
            case 3:
                {
                    IAPHelper.Init.Buy(IAPHelper.UnlockID[GameDataManager.GameData.UnlockIndex]);
                }
                break;
            case 4:
                {
                    Init.IsPopUp = false;
                    SceneManager.LoadScene(SceneName.LevelScene.ToString());
                }
                break; 
        }
    }
}
