// One short test a job, driving the game through the host as a player does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test reads static state through Player.Data, Player.VB, Player.Scene and Engine.LogLines,
/// and each one starts from a new Player. Parallel test runs are turned off for the assembly, so
/// two tests never share that state at the same time.
/// </summary>
public class JobTests
{
    [Fact]
    public void SplashShowsVersionThenMenu()
    {
        Player player = new Player();
        player.Host.Start();
        // The version is read before any time passes. Wait(4) then lets the splash run before the
        // menu scene is checked.
        Assert.Equal("1.0.0", player.Text("lb_version"));
        player.Host.Wait(4);
        Assert.Equal("MenuScene", Player.Scene);
        Assert.True(player.Find("cvs_Main/btn_play").activeSelf);
    }

    [Fact]
    public void MusicToggleIsKeptOnTheNextLaunch()
    {
        Player player = new Player();
        // Click takes a scene name and a button, given either as a SettingBtn value or, in other
        // tests, as a plain index within that scene.
        player.Click("MenuScene", SettingBtn.btn_setting);
        player.Host.Wait(0.2f);
        // The 0.2 s wait lets the settings panel's animator reach menu_setting_stop on layer 0
        // before the music button is pressed.
        Assert.True(player.Find("cvs_Main/setting").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Base Layer.menu_setting_stop"));
        player.Click("MenuScene", SettingBtn.btn_music);
        // Turned off while the menu's music still fades in, the music stops all the same.
        player.Host.Wait(4);
        // In these tests, a null clip on the BGMController's AudioSource is how music being off
        // shows.
        Assert.Null(GameObject.Find("BGMController").GetComponent<AudioSource>().clip);
        // After Relaunch, the setting is checked both in Player.Data and in the button's sprite
        // name. This shows it was stored, not only held by the running scene.
        player.Relaunch();
        Assert.False(Player.Data.IsMusicOpen);
        Assert.Equal("music_off", player.Find("cvs_Main/setting/btn_music").GetComponent<Button>().image.sprite.name);
    }

    [Fact]
    public void RatePromptOnTheThirdLaunchRewardsOnce()
    {
        Player player = new Player();
        // The first relaunch shows no prompt and the second does, so the prompt first appears on
        // the third launch.
        player.Relaunch();
        Assert.Null(GameObject.Find("cvs_Rate"));
        player.Relaunch();
        Assert.NotNull(GameObject.Find("cvs_Rate"));
        player.Click("MenuScene", SettingBtn.btn_rateOk);
        // A fresh game holds 3 energy balls, as AnUnknownProductChangesNothing asserts, so 6 here
        // means the rating paid 3. The review request itself shows up as a "java review" log line.
        Assert.Equal(6, Player.Data.TotalEnergyBallCount);
        Assert.True(player.Logged("java review"));
        // The prompt is reopened through btn_rateShow with its bonus label hidden. A second rating
        // then leaves the count at 6, so the reward is paid only once.
        player.Click("MenuScene", SettingBtn.btn_rateShow);
        Assert.False(player.Find("cvs_Rate/lb_bonus").activeSelf);
        player.Click("MenuScene", SettingBtn.btn_rateOk);
        Assert.Equal(6, Player.Data.TotalEnergyBallCount);
    }

    [Fact]
    public void HelpPagesMoveBySwipeAndButton()
    {
        Player player = new Player();
        player.Click("MenuScene", SettingBtn.btn_help);
        // The half-second waits let the help scene open and each page move finish before positions
        // are read.
        player.Host.Wait(0.5f);
        player.Host.Run("swipe -60");
        player.Host.Wait(0.5f);
        // A swipe of -60 moves the help layer one page, from x 0 to -800. HelpScene button 1 then
        // brings it back by the same 800, to 0.
        Assert.Equal(-800, player.Find("lyr_help").transform.localPosition.x);
        player.Click("HelpScene", 1);
        player.Host.Wait(0.5f);
        Assert.Equal(0, player.Find("lyr_help").transform.localPosition.x);
        player.Click("HelpScene", 3);
        // HelpScene button 3 is expected to send feedback through the native layer.
        Assert.True(player.Logged("java feedback"));
    }

    [Fact]
    public void LevelSelectStartsAnUnlockedStageAndOffersALockedOne()
    {
        Player player = new Player();
        player.StartStage(0);
        Assert.Equal(ModeCategory.NewYork, Player.VB.ModeCategory);
        // Here the click is given to the host as a text command, not through player.Click.
        player.Host.Run("click PlayScene 4");
        player.Host.Wait(0.5f);
        player.Click("LevelScene", 1);
        // Stage 1 is locked in a fresh game, so the unlock scene opens with its score requirement
        // and offers both Try it and Buy now.
        Assert.Equal("Score 30 in the previous stage to unlock this stage", player.Text("UnlockScene/lyr_unlock/lb_description"));
        Assert.True(player.Find("UnlockScene/lyr_unlock/btn_tryit").activeSelf);
        Assert.True(player.Find("UnlockScene/lyr_unlock/btn_buynow").activeSelf);
        player.Click("UnlockScene", 2);
        // Only the start of the log line is matched, so whatever follows the product id does not
        // matter.
        Assert.Contains(Engine.LogLines, line => line.StartsWith("java purchaseProduct com.melrarel.cityjump.unlock.1 "));
        // Starting a purchase must not unlock the stage by itself. Only a finished purchase does,
        // as ABoughtUnlockOpensTheStage shows.
        Assert.False(Player.Data.UnLockLevel[1]);
    }

    [Fact]
    public void TryItPlaysALockedStageOnce()
    {
        Player player = new Player();
        // From the menu, btn_restart leads to the level scene, where the locked stage 1 is then
        // picked.
        player.Click("MenuScene", SettingBtn.btn_restart);
        player.Host.Wait(0.5f);
        player.Click("LevelScene", 1);
        // UnlockScene button 1 is Try it. The test waits until the play scene is running and the
        // game state is Jumping.
        player.Click("UnlockScene", 1);
        player.WaitFor(() => Player.Scene == "PlayScene" && Data.CurrentState == GameState.Jumping);
        Assert.Equal(ModeCategory.Christmas, Player.VB.ModeCategory);
        player.Fall();
        // After the fall, PlayScene button 10 gives up the round, which leads to the finish scene.
        player.Click("PlayScene", 10);
        player.WaitFor(() => Player.Scene == "FinishScene");
        player.Click("FinishScene", 1);
        player.Host.Wait(0.5f);
        player.Click("LevelScene", 1);
        // Back on stage 1, Try it is no longer offered and only the unlock button is, so a trial
        // is available once per stage.
        Assert.False(player.Find("UnlockScene/lyr_unlock/btn_tryit").activeSelf);
        Assert.True(player.Find("UnlockScene/lyr_unlock/btn_unlock").activeSelf);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void ALandingScores(int stage)
    {
        Player player = new Player();
        // Only stage 0 is open in a fresh game, so the stage under test is unlocked directly in
        // the data before it starts.
        Data.UnLockLevel[stage] = true;
        player.StartStage(stage);
        player.ReleaseAfterBottom();
        // The landing may end in Landing or, for an outer band, in Shake, so both states are
        // accepted. The 0.1 s wait lets the score label update.
        player.WaitFor(() => Data.CurrentState == GameState.Landing || Data.CurrentState == GameState.Shake, 3);
        player.Host.Wait(0.1f);
        Assert.Equal(1, Data.JumpBuildingCount);
        Assert.True(Data.TotalScorePerRounds > 0);
        Assert.Equal(Data.TotalScorePerRounds.ToString(), player.Text("cvs_UI/lb_score/lb_score_value"));
        // Five more jumps, counts 2 to 6, show that landing keeps working. Each one waits for
        // Jumping before it releases again.
        for (int jump = 2; jump <= 6; jump++)
        {
            player.WaitFor(() => Data.CurrentState == GameState.Jumping);
            player.ReleaseAfterBottom();
            player.WaitFor(() => Data.JumpBuildingCount == jump, 3);
        }
    }

    [Fact]
    public void AFallOpensSaveMe()
    {
        Player player = new Player();
        player.StartStage(0);
        // After a fall, the save-me offer costs 1, the first price in SaveMeCostDoublesUpToItsCap.
        player.Fall();
        player.Host.Wait(0.1f);
        Assert.True(player.Find("cvs_UI/lyr_saveme").activeSelf);
        Assert.Equal("Cost: 1 energy balls", player.Text("cvs_UI/lyr_saveme/lb_cost"));
        // With no answer, 6 s later the round has moved on to the finish scene.
        player.Host.Wait(6);
        Assert.Equal("FinishScene", Player.Scene);
    }

    [Fact]
    public void PayingSaveMeFliesOntoTheNextRoof()
    {
        Player player = new Player();
        player.StartStage(0);
        // The next building is kept from before the fall. This shows that the paid save lands on
        // that same building and does not move on to a new one.
        BuildingBase next = Player.VB.NextBuilding;
        player.Fall();
        player.Click("PlayScene", 7);
        player.WaitFor(() => Data.CurrentState == GameState.Landing || Data.CurrentState == GameState.Shake, 8);
        // PlayScene button 7 pays for the save: 3 at the start minus the cost of 1 leaves 2.
        Assert.Equal(2, Data.TotalEnergyBallCount);
        Assert.Equal(1, Data.JumpBuildingCount);
        Assert.Equal(next, Player.VB.NextBuilding);
    }

    [Fact]
    public void NotEnoughEnergyForSaveMeOffersTheShop()
    {
        Player player = new Player();
        player.StartStage(0);
        // Energy is zeroed after the stage starts, so the save that costs 1 can't be paid.
        Data.TotalEnergyBallCount = 0;
        player.Fall();
        player.Click("PlayScene", 7);
        // The shortfall is the cost of 1 minus the 0 held.
        Assert.Equal("You need 1 more energy balls", player.Text("cvs_UI/lyr_needmore/lb_info"));
        player.Click("PlayScene", 9);
        // PlayScene button 9 opens the shop, and key5 asks for the 12-ball pack.
        player.Click("ShopScene", buttons.key5);
        Assert.Contains(Engine.LogLines, line => line.StartsWith("java purchaseProduct com.melrarel.cityjump.energy.12 "));
        player.Host.Wait(2);
        // With no purchase result, the count stays 0 after 2 s and the scene reported is
        // PlayScene.
        Assert.Equal(0, Data.TotalEnergyBallCount);
        Assert.Equal("PlayScene", Player.Scene);
    }

    [Fact]
    public void ABoughtPackRevivesTheRound()
    {
        Player player = new Player();
        player.StartStage(0);
        Data.TotalEnergyBallCount = 0;
        player.Fall();
        player.Click("PlayScene", 7);
        player.Click("PlayScene", 9);
        // The purchase result is handed in as the JSON the native layer would send, with the
        // product id under pid.
        IAPHelper.Init.ProcessPurchaseFinished("{\"pid\":\"com.melrarel.cityjump.energy.12\",\"pld\":\"1\"}");
        player.Click("ShopScene", buttons.back);
        player.WaitFor(() => Data.CharacterState == CharacterState.FlyUp);
        // The 12 bought, minus the save's cost of 1, from 0 held, leaves 11 once the character
        // flies up.
        Assert.Equal(11, Data.TotalEnergyBallCount);
    }

    [Fact]
    public void FinishKeepsTheBestScoreUnlocksByScoreAndReportsIt()
    {
        Player player = new Player();
        player.StartStage(0);
        player.Fall();
        // The score is set by hand after the fall. 40 is above the 30 that the unlock text asks
        // for in stage 0, so stage 1 should unlock.
        Data.TotalScorePerRounds = 40;
        player.Click("PlayScene", 10);
        player.WaitFor(() => Player.Scene == "FinishScene");
        player.Host.Wait(0.1f);
        Assert.Equal("Best: 40", player.Text("cvs_Finish/lb_high"));
        Assert.Equal("Score: 40", player.Text("cvs_Finish/lb_your"));
        // The jump count stays 0 because no building was reached before the fall.
        Assert.Equal("Jumps: 0", player.Text("cvs_Finish/lb_jump"));
        Assert.Equal(40, Data.HighestScore[0]);
        Assert.True(Data.UnLockLevel[1]);
        Assert.Equal("Stage unlocked!", player.Text("UnlockScene/lyr_unlock/lb_description"));
        // The best score is expected under stage 0's board id in Social.BestScores, so the finish
        // also reports it.
        Assert.Equal(40, Social.BestScores[Config.BoardID[0]]);
        // UnlockScene button 4 closes the notice, and the level scene follows after half a second.
        player.Click("UnlockScene", 4);
        player.Host.Wait(0.5f);
        Assert.Equal("LevelScene", Player.Scene);
    }

    [Fact]
    public void ABoughtUnlockOpensTheStage()
    {
        Player player = new Player();
        player.Click("MenuScene", SettingBtn.btn_restart);
        player.Host.Wait(0.5f);
        player.Click("LevelScene", 2);
        // The purchase result arrives while stage 2's unlock scene is open. Afterwards the success
        // flag must read false again and the unlock scene must be gone.
        IAPHelper.Init.ProcessPurchaseFinished("{\"pid\":\"com.melrarel.cityjump.unlock.2\",\"pld\":\"1\"}");
        player.Host.Wait(0.1f);
        Assert.True(Data.UnLockLevel[2]);
        Assert.False(Player.VB.IsIAPSccuessS);
        Assert.Null(GameObject.Find("UnlockScene"));
    }

    [Fact]
    public void BannersFollowTheScenes()
    {
        Player player = new Player();
        Assert.True(player.Logged("java showBannerAds"));
        // Clearing the log after the menu's banner call leaves only the calls made by starting a
        // stage. They must come in this order: hide, show, then position 1.
        Engine.LogLines.Clear();
        player.StartStage(0);
        Assert.Equal(new[] { "java hideBannerAds", "java showBannerAds", "java setBannerAdsPos 1" }, Engine.LogLines.Where(line => line.Contains("Banner")));
    }

    [Fact]
    public void MusicFollowsTheSceneAndTheSetting()
    {
        Player player = new Player();
        // Three seconds let the menu music fade in before its clip is read.
        player.Host.Wait(3);
        AudioSource music = GameObject.Find("BGMController").GetComponent<AudioSource>();
        Assert.Equal("au_Menu", music.clip.name);
        player.StartStage(0);
        player.Host.Wait(3);
        Assert.Equal("au_Play", music.clip.name);
        player.Click("PlayScene", 0);
        // Button 0 opens the pause layer, as PauseStopsTimeAndResumes shows, and button 1 there is
        // expected to turn the music off, leaving no clip.
        player.Click("PlayScene", 1);
        player.Host.Wait(3);
        Assert.Null(music.clip);

        // A stage picked while the menu's music still fades in gets the play music too.
        player = new Player();
        player.StartStage(0);
        player.Host.Wait(3);
        Assert.Equal("au_Play", GameObject.Find("BGMController").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void PauseStopsTimeAndResumes()
    {
        Player player = new Player();
        player.StartStage(0);
        player.Click("PlayScene", 0);
        // Pausing sets timeScale to 0. PlayScene button 6 resumes, and after 0.6 s timeScale is
        // back to 1 with the pause layer hidden.
        Assert.Equal(0, Time.timeScale);
        Assert.True(player.Find("cvs_UI/lyr_pause").activeSelf);
        player.Click("PlayScene", 6);
        player.Host.Wait(0.6f);
        Assert.Equal(1, Time.timeScale);
        Assert.False(player.Find("cvs_UI").transform.Find("lyr_pause").gameObject.activeSelf);
    }

    [Fact]
    public void ASavedRoundContinuesFromTheMenu()
    {
        Player player = new Player();
        player.StartStage(0);
        player.ReleaseAfterBottom();
        player.WaitFor(() => Data.JumpBuildingCount == 1, 3);
        int score = Data.TotalScorePerRounds;
        // The host quits mid-round, and Launch starts again with the round still stored. btn_goon
        // continues it with the score from the single landing.
        player.Host.Run("quit");
        player.Launch();
        Assert.True(player.Find("cvs_Main/btn_goon").activeSelf);
        player.Click("MenuScene", SettingBtn.goPlayScene);
        player.Host.Wait(0.5f);
        Assert.Equal(score, Data.TotalScorePerRounds);
        Assert.Equal(score.ToString(), player.Text("cvs_UI/lb_score/lb_score_value"));
    }

    [Fact]
    public void ACaughtEnergyBallCounts()
    {
        Player player = new Player();
        player.StartStage(0);
        EnergyBase ball = Player.VB.EnergyScript;
        // The energy ball is activated and put on the character, so the half-second wait lets it
        // be caught: 3 plus 1 gives 4, and the effect label shows +1.
        ball.gameObject.SetActive(true);
        ball.Position = Player.Character.Position;
        player.Host.Wait(0.5f);
        Assert.Equal(4, Data.TotalEnergyBallCount);
        Assert.Equal("+1", player.Text("cvs_UI/lb_energy/lb_energy_value/lb_energy_effect"));
    }

    [Fact]
    public void SnowFallsInTheChristmasStage()
    {
        Player player = new Player();
        Data.UnLockLevel[1] = true;
        player.StartStage(1);
        player.Host.Wait(40);
        Transform snow = GameObject.Find("FX_Snow").transform;
        // Only flakes above y -100 are compared, and at least five must be in that range after 40
        // s of play.
        SnowThis[] flakes = Enumerable.Range(0, snow.childCount).Select(i => snow.GetChild(i).GetComponent<SnowThis>()).Where(f => f.Position.y > -100).ToArray();
        Assert.True(flakes.Length >= 5);
        // Heights are taken, then one frame of Host.FrameTime is stepped by hand. Each flake must
        // have moved down, unless it started below -30, where it may have been put back at the
        // top.
        float[] before = flakes.Select(f => f.Position.y).ToArray();
        Engine.Step(Host.FrameTime);
        // A flake that leaves the bottom starts again at the top.
        Assert.All(flakes.Select((f, i) => f.Position.y < before[i] || before[i] < -30), Assert.True);
    }

    [Fact]
    public void AWiderScreenIsScaled()
    {
        Player player = new Player();
        player.Host.Start();
        // The screen is resized to 1280 by 720 before the splash ends. Scaling by height then
        // gives 480 / 720, about 0.667, and the canvas reference becomes the new screen size.
        Engine.SetScreenSize(1280, 720);
        player.Host.Wait(4);
        Assert.Equal(ScaleType.CalcHeight, Config.ScaleType);
        Assert.Equal(480f / 720f, Config.ScaleFactor, 3);
        Assert.Equal(new Vector2(1280, 720), GameObject.Find("cvs_Main").GetComponent<CanvasScaler>().referenceResolution);
        // The settings panel's width is expected to be 100 scaled by Config.SizeFactor.
        Assert.Equal(100 * Config.SizeFactor, ((RectTransform)GameObject.Find("setting").transform).sizeDelta.x, 3);
    }

    [Fact]
    public void FadeOutClearsAGraphicAndCallsBack()
    {
        Player player = new Player();
        Text label = GameObject.Find("cvs_Main").AddComponent<Text>();
        bool done = false;
        // The Text is added at runtime to cvs_Main and faded over 0.5 s. After 0.6 s the callback
        // has run and alpha is 0.
        label.FadeOut(0.5f, () => done = true);
        player.Host.Wait(0.6f);
        Assert.True(done);
        Assert.Equal(0, label.color.a);
    }

    [Fact]
    public void DrawLineDrawsARotatedStretch()
    {
        // Clearing GUI.Drawn first lets Assert.Single see only this one line.
        GUI.Drawn.Clear();
        GuiHelper.DrawLine(new Vector2(0, 0), new Vector2(30, 30), Color.white, 3);
        GUIDrawing drawing = Assert.Single(GUI.Drawn);
        // From (0,0) to (30,30) the angle is atan2(30, 30) = 45 degrees. The rect's width is the
        // length 30 × √2 ≈ 42.43, and its height is the width argument 3.
        Assert.Equal(45, drawing.Angle, 3);
        Assert.Equal(30 * Mathf.Sqrt(2), drawing.Rect.width, 3);
        Assert.Equal(3, drawing.Rect.height);
        // A line of another colour destroys the texture of the old one.
        GuiHelper.DrawLine(new Vector2(0, 0), new Vector2(30, 30), new Color(1, 0, 0), 3);
        // One frame is stepped before the first line's texture is checked.
        Engine.Step(Host.FrameTime);
        Assert.True(drawing.Texture == null);
    }

    [Fact]
    public void AnAdListIsReadFromXml()
    {
        // One AdData holds two empty AdItem elements. IsFull is not in the XML and is expected to
        // read false.
        string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><AdDataList><AdData Index=\"1\" Name=\"banner\" IsBanner=\"true\"><AdItem /><AdItem /></AdData></AdDataList>";
        AdDataList list = new XmlHelper<AdDataList>().DeserializeObjectToString(xml);
        AdData ad = Assert.Single(list.AdData);
        Assert.Equal("banner", ad.Name);
        Assert.True(ad.IsBanner);
        Assert.False(ad.IsFull);
        Assert.Equal(2, ad.AdItem.Count);
    }

    /// <summary>
    /// A shortcut to Player.Data for the tests above.
    /// </summary>
    private static GameData Data
    {
        get { return Player.Data; }
    }
}
