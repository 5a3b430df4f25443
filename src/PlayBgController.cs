using UnityEngine;

/// <summary>
/// 背景：兩張 800 寬的圖並排，建築物移動時以十分之一的速度往右捲動
/// </summary>
public class PlayBgController : MonoBehaviour
{
    private const float ImageWidth = 800f;

    private RectTransform bg_left;
    private RectTransform bg_right;

    /// <summary>
    /// 依存檔的位移放置背景
    /// </summary>
    public void Init()
    {
        bg_left = transform.Find("bg_left").GetComponent<RectTransform>();
        bg_right = transform.Find("bg_right").GetComponent<RectTransform>();
        SetPosition();
        VB.Init.PlayBgScript = this;
    }

    #region Unity排程
    private void Start()
    {
        Init();
    }

    private void Update()
    {
        if (GameDataManager.GameData.CurrentState == GameState.MoveBuildingForNextJump)
        {
            // A tenth of the buildings' speed, kept within the two images' width.
            float step = VB.Init.CurrentDiffculty.BUILDING_SPEED_X * Config.ScreenWidth * Time.deltaTime / 10f;
            GameDataManager.GameData.BackgroundPosX = (GameDataManager.GameData.BackgroundPosX + step) % (ImageWidth * 2);
            SetPosition();
        }
    }
    #endregion

    private void SetPosition()
    {
        bg_left.anchoredPosition = new Vector2(Wrap(GameDataManager.GameData.BackgroundPosX - ImageWidth), bg_left.anchoredPosition.y);
        bg_right.anchoredPosition = new Vector2(Wrap(GameDataManager.GameData.BackgroundPosX), bg_right.anchoredPosition.y);
    }

    /// <summary>
    /// An image past the right edge of the screen goes back to the left.
    /// </summary>
    private static float Wrap(float x)
    {
        return x >= ImageWidth ? x - ImageWidth * 2 : x;
    }
}
