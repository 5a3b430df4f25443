/*
 * Keeps one GameData object for the whole app and stores it as XML text in PlayerPrefs under the
 * key held in fileName. Awake keeps the first manager across scenes, destroys later copies, then
 * loads or creates the save and counts a launch. SaveData drops the first two characters of the
 * XML and LoadData adds "<" back before parsing, so these two methods must be changed together.
 */
using System.Text;
using UnityEngine;

public class GameDataManager : MonoBehaviour
{
    public static GameData   GameData;  
    public static GameDataManager Init;

    // 檔案名稱
    private string fileName = "CityJump";
    // XML 序列化物件
    private XmlHelper<GameData> serializer = new XmlHelper<GameData>();

    private void Awake()
    {
        if (Init == null)
        {
            // 在场景切换时，保留物体方法
            DontDestroyOnLoad(this.gameObject);
            Init = this;
        }
        // 销毁多余的脚本对象，保持场景唯一存在性
        else if (Init != this)
        {
            Destroy(this.gameObject);
            // Returning here stops a duplicate from replacing the shared GameData or adding to the
            // launch count.
            return;
        }

        // LoadData keeps this default object when no key exists yet.
        GameData = new GameData();
        LoadData();

        // The launch count is only stored at the next SaveData.
        GameData.LaunchCount++;
    }

    #region 讀寫檔方法
    /// <summary>
    /// 加载数据，如果文件不存在则创建新的存档
    /// </summary>
    public void LoadData()
    {
        // 檢查是否有檔案 有的話就拿出來 沒有就等著創新的
        if (PlayerPrefs.HasKey(fileName))
        {
            string data = PlayerPrefs.GetString(fileName);
            data = "<" + data;
            GameData = serializer.DeserializeObjectToString(data);
        }

        // 萬一還沒有新的存檔 就建立新的
        if (GameData == null)
        {
            GameData = new GameData();
        }

        // Writes straight back, so a first run stores its default data at once.
        SaveData();
    }

    /// <summary>
    /// 保存数据
    /// </summary>
    public void SaveData()
    {
        string data = serializer.SerializeObjectToString(GameData);
        // 去掉前兩個字元
        data = data.Substring(2, data.Length - 2);
         
        PlayerPrefs.SetString(fileName, data);
        PlayerPrefs.Save();
    }
    #endregion

    /// <summary>
    /// Resets only per-round fields, so totals such as LaunchCount stay.
    /// </summary>
    public void SetNewGameData(bool isSave)
    {
        GameData.CurrentState = GameState.None;
        GameData.LatestState = GameState.None;
        GameData.CharacterState = CharacterState.None;
        GameData.IsHighestScore = false;
        GameData.SaveMe = false;
        GameData.TotalScorePerRounds = 0;
        GameData.BackgroundPosX = 0;
        GameData.JumpBuildingCount = 0;
        GameData.CostEnergyCount = 0;
        GameData.SaveMeCount = 0 ;
        GameData.EnergyOffsetPosition = Vector2.zero;

        if (isSave)
        {
            SaveData();
        }
    }

    /// <summary>
    /// Clears only the state fields and keeps this round's progress.
    /// </summary>
    public void GetOldGameData(bool isSave)
    {
        GameData.CurrentState = GameState.None;
        GameData.LatestState = GameState.None;
        GameData.CharacterState = CharacterState.None;

        if (isSave)
        {
            SaveData();
        }
    }

    //这里监听当应用程序被关闭时，保存数据
    private void OnApplicationQuit()
    {
        SaveData();
    }

    /// <summary>
    /// 游戏推出到后台时，保存数据
    /// </summary>
    /// <param name="pauseStatus"></param>
    private void OnApplicationPause(bool pauseStatus)
    {
        // Saves only when the app enters pause, not when it resumes.
        if (pauseStatus)
        {
            SaveData();
        }
    }
}
