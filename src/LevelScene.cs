/*
 * Lets the player pick a mode from the scrolling list built for this scene. Start moves the
 * ScrollCanvas object to the x kept in the static ScrollValue, and OnClick saves the current x
 * back there before leaving, so the list reopens where it was left. An index equal to
 * Config.ModeCount, which Escape also sends when no popup is open, returns to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 選關：已解鎖的關卡開新局，未解鎖的打開解鎖視窗
/// </summary>
public class LevelScene : MonoBehaviour
{
    /// <summary>
    /// 關卡列表的捲動位置，回到此場景時還原
    /// </summary>
    public static float ScrollValue;

    private RectTransform scrollCanvas;

    private void Start()
    {
        scrollCanvas = GameObject.Find("ScrollCanvas").GetComponent<RectTransform>();
        scrollCanvas.anchoredPosition = new Vector2(ScrollValue, scrollCanvas.anchoredPosition.y);
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && !VB.Init.IsPopUp)
        {
            OnClick(Config.ModeCount);
        }

        // A finished unlock purchase is taken once the popup has closed.
        if (VB.Init.IsIAPSccuessS && !VB.Init.IsPopUp)
        {
            VB.Init.IsIAPSccuessS = false;
        }
    }

    public void OnClick(int i)
    {
        BGMController.Init.PlayBtnClick();
        if (i < Config.ModeCount)
        {
            ScrollValue = scrollCanvas.anchoredPosition.x;
            if (GameDataManager.GameData.UnLockLevel[i])
            {
                // New game data is made before the mode index is set, and the data is saved before
                // PlayScene loads.
                GameDataManager.Init.SetNewGameData(false);
                GameDataManager.GameData.SceneIndex = i;
                GameDataManager.GameData.IsNeedRestore = false;
                GameDataManager.Init.SaveData();
                VB.Init.ModeCategory = (ModeCategory)GameDataManager.GameData.SceneIndex;
                SceneManager.LoadScene(SceneName.PlayScene.ToString());
            }
            else
            {
                GameDataManager.GameData.UnlockIndex = i;
                VB.Init.IsUnlocked = false;
                // The unlock scene is loaded additively, so this scene stays loaded beneath the
                // unlock window.
                SceneManager.LoadScene(SceneName.UnlockScene.ToString(), LoadSceneMode.Additive);
            }
        }
        else if (i == Config.ModeCount)
        {
            SceneManager.LoadScene(SceneName.MenuScene.ToString());
        }
    }
}
