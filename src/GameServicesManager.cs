/*
 * Keeps one persistent object that signs the player in to Google Play Games, submits scores, opens
 * leaderboards and reports each scene change through GameHelper. Start sets up the singleton,
 * configures and activates the platform, then begins authentication. The callback sets IsSuccess,
 * which SubmitScore and ShowBoardUI check first, so calls made before sign-in succeeds do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;

public class GameServicesManager :MonoBehaviour {

    /// 操作中心相关
    public static GameServicesManager Init;
    /// <summary>
    /// Starts as None, so the first poll reports the current scene whenever its name differs from
    /// "None".
    /// </summary>
    SceneName CurrentSceneName = SceneName.None;
    public bool IsSuccess;
    float delayTime;
    private void Start()
    {
        // The first instance survives scene loads and becomes Init. Any later copy destroys itself
        // and returns before repeating platform setup.
        if (Init == null)
        {
            DontDestroyOnLoad(gameObject);
            Init = this;
        }
        else if (Init != this)
        {
            Destroy(gameObject);
            return;
        }
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .EnableSavedGames()
            .RequestEmail()
            .RequestServerAuthCode(false)
            .RequestIdToken()
            .Build();

        PlayGamesPlatform.InitializeInstance(config);
        // Activate the Google Play Games platform
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                print("successfully authonicated");
            }
            else
            {
                print("fail to authonicate");
            }
            IsSuccess = success;
        });
    }
    private void Update()
    {
        // Unscaled time keeps the half-second poll running even while Time.timeScale is 0.
        delayTime += Time.unscaledDeltaTime;
        if (delayTime < 0.5)
        {
            return;
        }
        delayTime = 0;
        if (SceneManager.GetActiveScene().name != CurrentSceneName.ToString())
        {
            // Enum.Parse throws ArgumentException if the active scene's name is not a SceneName
            // member, so every scene needs a matching enum value. A second HintScene call then
            // sends VB.Init.ModeCategory as text when the scene is PlayScene.
            CurrentSceneName = (SceneName)Enum.Parse(typeof(SceneName), SceneManager.GetActiveScene().name);
            GameHelper.Init.JavaCall("HintScene", CurrentSceneName.ToString());
            if (CurrentSceneName == SceneName.PlayScene)
            {
                GameHelper.Init.JavaCall("HintScene", VB.Init.ModeCategory.ToString());
            }
        }
    }
    void WithInvitation()
    {
        
    }
    void WithMatch()
    {
        
    }
    /// <summary>
    /// 上传成绩
    /// </summary>
    public void SubmitScore(int mode, int score)
    {
        if (!IsSuccess)
            return;
        string id = Config.BoardID[mode];
        Social.ReportScore(score, id, (bool success) => {
            if (success)
            {
                print("successfully reported");
            }
            else
            {
                print("Something... wrong on report score");
            }
        });
    }
    /// <summary>
    /// 显示排行榜
    /// </summary>
    /// <param name="mode"></param>
    public void ShowBoardUI(int mode = -1)
    {
        if (!IsSuccess)
            return;

        // mode -1 opens the platform's full leaderboard list; any other value indexes
        // Config.BoardID, so it must be a valid index there.
        if (mode == -1)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(Config.BoardID[mode]);
        }
    }
}
