/*
 * Runs the main menu. Start looks up the canvases and buttons by name, hides the rate, alert and
 * quit popups, shows either play or restart and continue, and paints the three toggle buttons from
 * the saved settings. Every button action goes through OnClick with an int cast from SettingBtn.
 * Update reuses that path so Escape closes the open popup or opens the quit prompt. Toggle state
 * lives in both the local flags and GameDataManager.GameData, and OnClick updates both together.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScene : MonoBehaviour {

    //Method of animating setting
    bool is_setting_expand;
    /// <summary>
    /// Read once in Start from GameData. OnClick flips each one and writes it back.
    /// </summary>
    bool isMusic, isSound, isVibrate;
    //Canvas
    GameObject MainCanvas, QuitCanvas, RateCanvas,AlertCanvas;

    //Main Canvas
    GameObject bonusLabel, btn_play, btn_restart, btn_goon;
    //setting
    Animator settingAnimator;

    /// <summary>
    /// Filled by InitBtn from children under "setting/". They must be set before any
    /// SetToggleButton call.
    /// </summary>
    Button btn_music, btn_sound, btn_vibrate;
    /// <summary>
    /// Assigned in the Inspector. Each group of four is passed in this order, with its current
    /// flag, to GameHelper.Init.SetToggleButton.
    /// </summary>
    public Sprite music, music_on, music_off, music_off_on;
    public Sprite sound, sound_on, sound_off, sound_off_on;
    public Sprite vibrate, vibrate_on, vibrate_off, vibrate_off_on;

    // Use this for initialization
    void Start()
    {
        //Initialize canvas
        MainCanvas = GameObject.Find("cvs_Main");
        RateCanvas = GameObject.Find("cvs_Rate");
        AlertCanvas = GameObject.Find("cvs_Alert");
        QuitCanvas = GameObject.Find("cvs_Quit");

        //Initialize buttons
        btn_play = MainCanvas.transform.Find("btn_play").gameObject;
        btn_restart = MainCanvas.transform.Find("btn_restart").gameObject;
        btn_goon = MainCanvas.transform.Find("btn_goon").gameObject;

        //Initialize setting button
        settingAnimator = MainCanvas.transform.Find("setting").GetComponent<Animator>();

        //Initialize rate button
        bonusLabel = RateCanvas.transform.Find("lb_bonus").gameObject;

        // GameObject.Find only returns active objects, so these canvases are found while active
        // and hidden only after every lookup is done.
        RateCanvas.SetActive(false);
        AlertCanvas.SetActive(false);
        QuitCanvas.SetActive(false);

        // This branch only activates buttons. None of the three is deactivated here.
        if (GameDataManager.GameData.IsNeedRestore)
        {
            btn_restart.SetActive(true);
            btn_goon.SetActive(true);
        }
        else
        {
            btn_play.SetActive(true);
        }

        // Must run before the SetToggleButton calls below, which would otherwise receive null
        // buttons.
        InitBtn();

        isMusic = GameDataManager.GameData.IsMusicOpen;
        GameHelper.Init.SetToggleButton(btn_music, music, music_on, music_off, music_off_on, isMusic);

        isSound = GameDataManager.GameData.IsSoundOpen;
        GameHelper.Init.SetToggleButton(btn_sound, sound, sound_on, sound_off, sound_off_on, isSound);

        isVibrate = GameDataManager.GameData.IsVibrateOpen;
        GameHelper.Init.SetToggleButton(btn_vibrate, vibrate, vibrate_on, vibrate_off, vibrate_off_on, isVibrate);

        //Set current ModeCategory
        VB.Init.ModeCategory = (ModeCategory)GameDataManager.GameData.SceneIndex;

        // Shows the rate popup when the launch count is a multiple of 3 (3, 6, 9, and also 0), the
        // player has not rated yet, and IsShowRate is false. IsShowRate is set before the call, so
        // a later Start skips the popup while that flag stays true.
        if (GameDataManager.GameData.LaunchCount % 3 == 0 && !GameDataManager.GameData.IsRateUs && !VB.Init.IsShowRate)
        {
            VB.Init.IsShowRate = true;
            OnClick((int)SettingBtn.btn_rateShow);
        }

    }
    

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape is ignored while IsPopUp is set. Otherwise the quit, rate and alert popups
            // are checked in that order, and if none is open, the quit prompt opens.
            if (VB.Init.IsPopUp) return;
            if (QuitCanvas.activeSelf)
            {
                OnClick((int)SettingBtn.btn_quitCancel);
            }
            else if (RateCanvas.activeSelf)
            {
                OnClick((int)SettingBtn.btn_rateCancel);
            }
            else if(AlertCanvas.activeSelf)
            {
                OnClick((int)SettingBtn.btn_AlertCancel);
            }
            else
            {
                OnClick((int)SettingBtn.btn_quitShow);
            }
        }
    }

    void InitBtn()
    {
        // The null checks let repeat calls reuse buttons that were already found.
        if (btn_music == null) btn_music = MainCanvas.transform.Find("setting/btn_music").GetComponent<Button>();
        if (btn_sound == null) btn_sound = MainCanvas.transform.Find("setting/btn_sound").GetComponent<Button>();
        if (btn_vibrate == null) btn_vibrate = MainCanvas.transform.Find("setting/btn_vibrate").GetComponent<Button>();
    }
    #region About Button Method
    public void OnClick(int i)
    {

        // The click sound plays on every call, including the ones made from Start and Update.
        BGMController.Init.PlayBtnClick();

        switch (i)
        {
            //Setting Button
            case (int)SettingBtn.btn_setting:
                // The panel only toggles while the animator rests in its start or stop state, so
                // clicks during the animation are ignored. The flag flips only when a trigger is
                // actually set, which keeps it in step with the animator.
                AnimatorStateInfo info = settingAnimator.GetCurrentAnimatorStateInfo(0);
                if (is_setting_expand)
                {
                    if (info.IsName("Base Layer.menu_setting_stop"))
                    {
                        settingAnimator.SetTrigger("Collapse");
                        is_setting_expand = !is_setting_expand;
                    }
                }
                else
                {
                    if (info.IsName("Base Layer.menu_setting_start"))
                    {
                        settingAnimator.SetTrigger("Expand");
                        is_setting_expand = !is_setting_expand;
                    }
                }
                break;

            case (int)SettingBtn.btn_music:
                // Flip the local flag, store it in GameData, then repaint the button with the new
                // state.
                isMusic = !isMusic;
                GameDataManager.GameData.IsMusicOpen = isMusic;
                GameHelper.Init.SetToggleButton(btn_music, music, music_on, music_off, music_off_on, isMusic);
                break;
            case (int)SettingBtn.btn_sound:
                isSound = !isSound;
                GameDataManager.GameData.IsSoundOpen = isSound;
                GameHelper.Init.SetToggleButton(btn_sound, sound, sound_on, sound_off, sound_off_on, isSound);
                break;
            case (int)SettingBtn.btn_vibrate:
                isVibrate = !isVibrate;
                GameDataManager.GameData.IsVibrateOpen = isVibrate;
                GameHelper.Init.SetToggleButton(btn_vibrate, vibrate, vibrate_on, vibrate_off, vibrate_off_on, isVibrate);
                break;
            case (int)SettingBtn.btn_more:

                GameHelper.Init.OpenMoregameURL();

                break;

            case (int)SettingBtn.btn_rateShow:
                // After the reward has been claimed, the bonus label is hidden but the popup still
                // opens.
                if (GameDataManager.GameData.IsRateUs) bonusLabel.SetActive(false);
                RateCanvas.SetActive(true);
                break;
            case (int)SettingBtn.btn_rateOk:
                RateCanvas.SetActive(false);
                // The 3 energy balls are granted only on the first confirmation. SaveData and
                // Review run on every confirmation.
                if (!GameDataManager.GameData.IsRateUs)
                {
                    GameDataManager.GameData.IsRateUs = true;
                    GameDataManager.GameData.TotalEnergyBallCount += 3;
                }
                GameDataManager.Init.SaveData();
                GameHelper.Init.Review();
                break;
            case (int)SettingBtn.btn_rateCancel:
                RateCanvas.SetActive(false);
                break;

            //Help Button
            case (int)SettingBtn.btn_help:
                SceneManager.LoadScene(SceneName.HelpScene.ToString());
                break;

            case (int)SettingBtn.btn_restart:
                // Cleared before LevelScene loads, so a later Start of this scene shows btn_play
                // instead of restart and continue.
                GameDataManager.GameData.IsNeedRestore = false;
                SceneManager.LoadScene(SceneName.LevelScene.ToString());
                break;


            case (int)SettingBtn.btn_quitOk:
                // Data is saved first so nothing is lost when the application exits.
                GameDataManager.Init.SaveData();
                Application.Quit();

                break;
            case (int)SettingBtn.btn_energy:
                ADController.Init.OnClick(3);
                break;

            case (int)SettingBtn.btn_quitCancel:
                QuitCanvas.SetActive(false);
                // The banner is hidden while the quit prompt is open and shown again when it is
                // cancelled.
                ADController.Init.ShowBannerAds();
                break;
            case (int)SettingBtn.btn_quitShow:
                QuitCanvas.SetActive(true);
                ADController.Init.HideBannerAds();
                break;
            case (int)SettingBtn.btn_AlertShow:
                AlertCanvas.SetActive(true);
                break;
            case (int)SettingBtn.goPlayScene:
                SceneManager.LoadScene(SceneName.PlayScene.ToString());
                break;
            case (int)SettingBtn.btn_AlertCancel:
                AlertCanvas.SetActive(false);
                break;
            case (int)SettingBtn.switchToShopScene:
                // Additive mode loads the shop on top and keeps this menu scene loaded.
                SceneManager.LoadScene(SceneName.ShopScene.ToString(), LoadSceneMode.Additive);
                break;
            case (int)SettingBtn.btn_goLeaderBoard:
                GameServicesManager.Init.ShowBoardUI(-1);
                break;

            default: break;
        }
    }
    #endregion
}
