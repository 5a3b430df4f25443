/*
 * Runs one round of the play scene. Awake restores or resets the saved round data. Start binds the
 * named scene objects, loads the themed backdrop and adornment, builds the row of buildings,
 * places the character on the first one and enters Ready. Update then drives a state machine whose
 * current state lives in GameDataManager.GameData: buildings scroll into place, the next building
 * may be set oscillating, the player releases the mouse to end a jump, and landing or shaking
 * leads to the next scroll. The pause, save-me and need-more panels are driven through integer
 * OnClick codes and coroutines, which end the round by loading FinishScene or resume it by setting
 * the character to FlyUp.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Start finds cvs_BG, cvs_Adornment, cvs_Container and cvs_UI by name and uses the results without
/// null checks, so the scene must contain all four as active objects.
/// </summary>
public class PlayScene : MonoBehaviour
{
    /// <summary>
    /// Played once per round by CheckScore, on the frame the round score first passes the stored
    /// best for this scene.
    /// </summary>
    public AudioClip au_newrecord; //创建新记录的音效

    #region 缓存GameObject
    private GameObject[] BuildingArray; //建筑物的预置资源数组

    /// <summary>
    /// Canvas roots found in Start; every later Find in this class is a path relative to one of
    /// them.
    /// </summary>
    private Transform cvs_BG;
    private Transform cvs_Adornment;
    private Transform cvs_Container;
    private Transform cvs_UI;

    #region 背景Canvas
    private Image bg_left;
    private Image bg_right;
    #endregion

    #region 装饰Canvas
    private Image lb_adornment; //装饰
    #endregion

    #region 容器Canvas
    private GameObject lyr_container; // 容器
    #endregion

    #region UI Canvas
    /// <summary>
    /// Update reads the activeSelf of these three panels to decide what Escape closes or opens.
    /// </summary>
    private GameObject lyr_pause; //暂停菜单对象
    private GameObject lyr_saveme;
    private GameObject lyr_needmore;

    private GameObject go_newrecord; //新纪录
    #endregion

    /// <summary>
    /// Receives the IsAppear trigger when the pause panel opens and IsDisappear when it closes.
    /// </summary>
    private Animator am_Pause; //暂停菜单动画
    private Animator am_Newrecord; //新纪录文字动画
    #endregion

    #region 设置参数
    /// <summary>
    /// Local copies of the settings flags, reloaded from GameData each time the pause panel opens;
    /// OnClick codes 1 to 3 flip them and write them back.
    /// </summary>
    private bool isMusic;
    private bool isSound;
    private bool isVibrate;

    /// <summary>
    /// Found lazily by InitBtn the first time the pause panel opens, and reused after that.
    /// </summary>
    private Button btn_music;
    private Button btn_sound;
    private Button btn_vibrate;
    #endregion

    //SaveMe
    private Text lb_saveme_time;
    /// <summary>
    /// Shows the save-me price built from GameData.CostEnergyCount; the countdown label above it is
    /// set to "3" by the SaveMe state and counted down by savemeDisable.
    /// </summary>
    private Text lb_saveme_cost;

    //needMore
    private Text lb_needmore;
    
    //分数和能量石的显示Text
    private Text lb_score_value;
    private Text lb_energy_value;
    /// <summary>
    /// Component on the energy label; OnClick code 7 calls its SetEffect with the amount being
    /// spent.
    /// </summary>
    private LbEnergyBase lbEnergyBase;

    #region 设置按钮图片
    /// <summary>
    /// Each setting has four sprites, passed together with its current flag to
    /// GameHelper.SetToggleButton, which chooses the on or off look.
    /// </summary>
    public Sprite music;
    public Sprite music_on;
    public Sprite music_off;
    public Sprite music_off_on;

    public Sprite sound;
    public Sprite sound_on;
    public Sprite sound_off;
    public Sprite sound_off_on;

    public Sprite vibrate;
    public Sprite vibrate_on;
    public Sprite vibrate_off;
    public Sprite vibrate_off_on;
    #endregion

    /// <summary>
    /// Handle to the running savemeDisable countdown, so that OnClick codes 7 and 10 can stop it
    /// before it loads FinishScene.
    /// </summary>
    private Coroutine savemeCoroutine;
    #region 帮助类

    /// <summary>
    /// Created in Start with 1.0f; in the Landing state, Run returning true moves play on to the
    /// next scroll. Replay calls Enable on it again.
    /// </summary>
    private TimeHelper timeHelper;
    #endregion

    /// <summary>
    /// Runs before Start, so the round data is ready when Start fills the score and energy labels.
    /// With IsNeedRestore set, the old round is reloaded; otherwise a new round is created and
    /// VB.Init is reset.
    /// </summary>
    protected void Awake()
    {
        //刷新游戏数据
        if (GameDataManager.GameData.IsNeedRestore)
        {//如果存在游戏数据
            GameDataManager.Init.GetOldGameData(true);
        }
        else
        {//如果不存在游戏数据
            GameDataManager.Init.SetNewGameData(true);
            VB.Init.Reset();
        }

        // The flag is set again straight away, so a later load of this scene restores the round
        // unless the SaveMe state or level select clears it first.
        GameDataManager.GameData.IsNeedRestore = true;
    }

	/// <summary>
	/// The order matters: the canvases are found first, then the panels and labels they contain,
	/// then the buildings, then the character, which is placed on VB.Init.CurrentBuilding as set by
	/// ProduceBuilding.
	/// </summary>
	protected void Start()
    {
        #region 获取RectTransform
        cvs_BG = GameObject.Find("cvs_BG").transform;
        cvs_Adornment = GameObject.Find("cvs_Adornment").transform;
        cvs_Container = GameObject.Find("cvs_Container").transform;
        cvs_UI = GameObject.Find("cvs_UI").transform;
        #endregion

        #region 材质加载
        #region 背景图片
        bg_left = cvs_BG.Find("bg_left").gameObject.GetComponent<Image>();
        // The path is built from the mode name; for example, ModeCategory.Japan loads
        // "Textures/PlayScene/Japan/bg_left".
        bg_left.sprite = Resources.Load(string.Format("Textures/PlayScene/{0}/bg_left", VB.Init.ModeCategory.ToString()), typeof(Sprite)) as Sprite;
        bg_right = cvs_BG.Find("bg_right").gameObject.GetComponent<Image>();
        bg_right.sprite = Resources.Load(string.Format("Textures/PlayScene/{0}/bg_right", VB.Init.ModeCategory.ToString()), typeof(Sprite)) as Sprite;
        #endregion
        #region 背景装饰
        // Each themed mode loads its own sprite, sizes it to the sprite, positions it and adds an
        // Animator fired by its own trigger. Any other mode falls to default, which leaves the
        // adornment image as the scene has it and lb_adornment unset.
        switch (VB.Init.ModeCategory)
        {
            case ModeCategory.NewYork:
                lb_adornment = cvs_Adornment.Find("lb_adornment").gameObject.GetComponent<Image>();
                lb_adornment.sprite = Resources.Load("Textures/PlayScene/NewYork/hot_air_balloon", typeof(Sprite)) as Sprite;
                lb_adornment.SetNativeSize();
                lb_adornment.transform.localPosition =  new Vector3(-200.0f, 100.0f, 0.0f);

                // Instantiate gives the new Animator its own controller object rather than the
                // loaded asset; the same controller is used for every mode, and only the trigger
                // name differs.
                RuntimeAnimatorController balloonController = Instantiate(Resources.Load("Animation/play_adornment", typeof(RuntimeAnimatorController))) as RuntimeAnimatorController;
                Animator balloonAnimator = lb_adornment.gameObject.AddComponent<Animator>();
                balloonAnimator.runtimeAnimatorController = balloonController;
                balloonAnimator.SetTrigger("IsBalloon");
                break;
            case ModeCategory.Christmas:
                lb_adornment = cvs_Adornment.Find("lb_adornment").gameObject.GetComponent<Image>();
                lb_adornment.sprite = Resources.Load("Textures/PlayScene/Christmas/santa_claus", typeof(Sprite)) as Sprite;
                lb_adornment.SetNativeSize();
                lb_adornment.transform.localPosition = new Vector3(520.0f, 20.0f, 0.0f);

                RuntimeAnimatorController santaController = Instantiate(Resources.Load("Animation/play_adornment", typeof(RuntimeAnimatorController))) as RuntimeAnimatorController;
                Animator santaAnimator = lb_adornment.gameObject.AddComponent<Animator>();
                santaAnimator.runtimeAnimatorController = santaController;
                santaAnimator.SetTrigger("IsSanta");

                // Christmas is the only mode that also turns on the moon image.
                Image lb_moon = cvs_Adornment.Find("lb_moon").gameObject.GetComponent<Image>();
                lb_moon.gameObject.SetActive(true);
                break;
            case ModeCategory.Europe:
                lb_adornment = cvs_Adornment.Find("lb_adornment").gameObject.GetComponent<Image>();
                lb_adornment.sprite = Resources.Load("Textures/PlayScene/Europe/plane", typeof(Sprite)) as Sprite;
                lb_adornment.SetNativeSize();
                lb_adornment.transform.localPosition = new Vector3(520.0f, 120.0f, 0.0f);

                RuntimeAnimatorController planeController = Instantiate(Resources.Load("Animation/play_adornment", typeof(RuntimeAnimatorController))) as RuntimeAnimatorController;
                Animator planeAnimator = lb_adornment.gameObject.AddComponent<Animator>();
                planeAnimator.runtimeAnimatorController = planeController;
                planeAnimator.SetTrigger("IsPlane");
                break;
            case ModeCategory.Japan:
                lb_adornment = cvs_Adornment.Find("lb_adornment").gameObject.GetComponent<Image>();
                lb_adornment.sprite = Resources.Load("Textures/PlayScene/Japan/kite", typeof(Sprite)) as Sprite;
                lb_adornment.SetNativeSize();
                lb_adornment.transform.localPosition = new Vector3(-230.0f, 0.0f, 0.0f);

                RuntimeAnimatorController kiteController = Instantiate(Resources.Load("Animation/play_adornment", typeof(RuntimeAnimatorController))) as RuntimeAnimatorController;
                Animator kiteAnimator = lb_adornment.gameObject.AddComponent<Animator>();
                kiteAnimator.runtimeAnimatorController = kiteController;
                kiteAnimator.SetTrigger("IsKite");
                break;
            case ModeCategory.Valentines:
                lb_adornment = cvs_Adornment.Find("lb_adornment").gameObject.GetComponent<Image>();
                lb_adornment.sprite = Resources.Load("Textures/PlayScene/Valentines/hearts", typeof(Sprite)) as Sprite;
                lb_adornment.SetNativeSize();
                lb_adornment.transform.localPosition = new Vector3(-250.0f, 50.0f, 0.0f);

                RuntimeAnimatorController heartsController = Instantiate(Resources.Load("Animation/play_adornment", typeof(RuntimeAnimatorController))) as RuntimeAnimatorController;
                Animator heartsAnimator = lb_adornment.gameObject.AddComponent<Animator>();
                heartsAnimator.runtimeAnimatorController = heartsController;
                heartsAnimator.SetTrigger("IsHearts");
                break;
            default:
                break;
        }
        #endregion

        #region anchor
        lyr_container = cvs_Container.Find("lyr_container").gameObject;

        lyr_pause = cvs_UI.Find("lyr_pause").gameObject;
        am_Pause = lyr_pause.GetComponent<Animator>();

        lyr_saveme = cvs_UI.transform.Find("lyr_saveme").gameObject;
        lb_saveme_cost = lyr_saveme.transform.Find("lb_cost").GetComponent<Text>();
        lb_saveme_time = lyr_saveme.transform.Find("lb_time").GetComponent<Text>();

        lyr_needmore = cvs_UI.transform.Find("lyr_needmore").gameObject;
        lb_needmore = lyr_needmore.transform.Find("lb_info").GetComponent<Text>();
        #endregion

        #region anchor文字
        lb_score_value = cvs_UI.transform.Find("lb_score/lb_score_value").GetComponent<Text>();
        lb_energy_value = cvs_UI.transform.Find("lb_energy/lb_energy_value").GetComponent<Text>();
        // Both labels are filled from GameData, so a restored round shows its saved score and
        // energy at once.
        lb_score_value.text = (GameDataManager.GameData.TotalScorePerRounds).ToString();
        lb_energy_value.text = (GameDataManager.GameData.TotalEnergyBallCount).ToString();
        lbEnergyBase = lb_energy_value.GetComponent<LbEnergyBase>();
        #endregion

        #region 新纪录
        // The new-record label sits under the adornment canvas, not the UI canvas; Update hides it
        // again once its animation has played through.
        go_newrecord = cvs_Adornment.transform.Find("lb_newrecord").gameObject;
        am_Newrecord = go_newrecord.GetComponent<Animator>();
        #endregion
        #endregion

        timeHelper = new TimeHelper(1.0f);

        //初始化建筑
        ProduceBuilding();
        //初始化角色
        ProduceCharacter();

        ChangeStateTo(GameState.Ready);
    }

    // Update is called once per frame
    protected void Update()
    {
        #region Esc
        // Escape does nothing while VB.Init.IsPopUp is set. Otherwise it closes the first open
        // panel, checked in the order pause, need-more, save-me, and if none is open it asks
        // OnClick(0) to open pause, which itself refuses while save-me is showing.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (VB.Init.IsPopUp)
            {
                return;
            }
            else
            {
                if (lyr_pause.activeSelf)
                {
                    OnClick(6);
                }
                else if (lyr_needmore.activeSelf)
                {
                    OnClick(8);
                }
                else if (lyr_saveme.activeSelf)
                {
                    OnClick(10);
                }
                else
                {
                    OnClick(0);
                }
            }
        }
        #endregion

        // A change made with ChangeStateTo takes effect on the next frame, because each frame runs
        // only the case for the state read here.
        switch (GameDataManager.GameData.CurrentState)
        {
            case GameState.None:
                break;
            case GameState.Ready:
                {
                    // Ready lasts one frame, so PlayCount for the scene grows by exactly one per
                    // round; CheckScore needs it above 1 before it can announce a record.
                    GameDataManager.GameData.PlayCount[GameDataManager.GameData.SceneIndex]++;

                    ChangeStateTo(GameState.MoveBuildingForNextJump);
                    break;
                }
            case GameState.MoveBuildingForNextJump:
                {
                    // The character is held in Walking on every frame while the row scrolls.
                    VB.Init.CharacterScript.ChangeState(CharacterState.Walking);

                    // MoveBuilding() returns true only on the frame every building reports it has
                    // arrived; it also renumbers the row on that frame.
                    if (MoveBuilding())
                    {//移动建筑物、如果已经就位
                        ChangeStateTo(GameState.CastRopeForNextJump);
                    }

                    // Clearing this flag lets ProduceMoveBuilding roll a new movement once, in the
                    // next CastRopeForNextJump state.
                    if(VB.Init.CurrentDiffculty.IsBuildingMove && VB.Init.IsRadomBuildingGetReady)
                    {
                        VB.Init.IsRadomBuildingGetReady = false;
                    }
                    break;
                }
            case GameState.CastRopeForNextJump:
                {
                    // The character reaching Jumping is set outside this class; this state only
                    // waits for it.
                    if (GameDataManager.GameData.CharacterState == CharacterState.Jumping)
                    {
                        ChangeStateTo(GameState.Jumping);
                    }

                    // This is called every frame of the state, but the IsRadomBuildingGetReady
                    // flag limits the roll to once per jump. IsMoveBuilding lets the Falling state
                    // keep the building moving.
                    ProduceMoveBuilding();
                    VB.Init.IsMoveBuilding = true;
                    MoveBuilding(Time.deltaTime);
                    break;
                }
            case GameState.Jumping:
                {
                    // The return leaves Update entirely, so on frames where the pointer is over
                    // the UI canvas, the new-record and purchase checks below are skipped too.
                    if (GameHelper.Init.IsPointerOverUIObject(cvs_UI.GetComponent<Canvas>(), Input.mousePosition))
                    {
                        return;
                    }

                    // Releasing the primary mouse button ends the jump: the round and the
                    // character both switch to Falling.
                    if (Input.GetMouseButtonUp(0))
                    {
                        ChangeStateTo(GameState.Falling);
                        VB.Init.CharacterScript.ChangeState(CharacterState.Falling);
                    }

                    MoveBuilding(Time.deltaTime);
                    break;
                }
            case GameState.Falling:
                {
                    // The round follows the character's reported state, Landing or Shake; until
                    // one of them appears it stays in Falling.
                    if (GameDataManager.GameData.CharacterState == CharacterState.Landing)
                    {//下落状态、角色下落状态、站立状态、触发角色碰撞状态
                        ChangeStateTo(GameState.Landing);
                    }
                    else if (GameDataManager.GameData.CharacterState == CharacterState.Shake)
                    {
                        ChangeStateTo(GameState.Shake);
                    }

                    if (VB.Init.IsMoveBuilding)
                    {
                        MoveBuilding(Time.deltaTime);
                    }
                    
                    break;
                }
            case GameState.Collision:
                {
                    break;
                }
            case GameState.Landing:
                {
                    // Landing waits for the timer while refreshing the score each frame.
                    if (timeHelper.Run(Time.deltaTime))
                    {
                        ChangeStateTo(GameState.MoveBuildingForNextJump);
                    }

                    CheckScore();
                    break;
                }
            case GameState.Shake:
                {
                    // Shake waits until the character's current animation reaches its last frame.
                    if (VB.Init.CharacterScript.IsLastFrame())
                    {
                        ChangeStateTo(GameState.MoveBuildingForNextJump);
                    }

                    CheckScore();

                    break;
                }
            case GameState.SaveMe:
                {
                    // GameData.SaveMe is cleared at once, so the panel opens only once per
                    // request. The price is 2 to the power (SaveMeCount - 1), with the power
                    // capped at 5: counts 1, 2, 3 and 4 cost 1, 2, 4 and 8, and count 5 or more
                    // costs 32.
                    if(GameDataManager.GameData.SaveMe)
                    {
                        // Clearing IsNeedRestore means a reload of the scene from here starts a
                        // new round; savemeValid sets it again if the player pays.
                        GameDataManager.GameData.IsNeedRestore = false;
                        GameDataManager.GameData.SaveMe = false;
                        GameDataManager.GameData.SaveMeCount++;
                        GameDataManager.GameData.CostEnergyCount = (int)Mathf.Pow(2, GameDataManager.GameData.SaveMeCount >= 5 ? 5: GameDataManager.GameData.SaveMeCount - 1);

                        lyr_saveme.SetActive(true);
                        // The panel starts 400 units below centre and slides to the centre over
                        // 0.8 seconds while the countdown shows 3.
                        lyr_saveme.transform.localPosition = new Vector3(0, -400, 0);
                        lb_saveme_time.text = "3";
                        lb_saveme_cost.text = GameHelper.Init.GetText(0, GameDataManager.GameData.CostEnergyCount);
                        iTween.MoveTo(lyr_saveme, iTween.Hash("easetype", iTween.EaseType.easeOutBack, "time", 0.8f, "position", new Vector3(0, 0, 0), "islocal", true));
                        savemeCoroutine = StartCoroutine(savemeDisable());
                    }
                   

                    // If the character lands while the offer is showing, building motion stops and
                    // the round returns to Falling, which picks up Landing on the next frame.
                    if (GameDataManager.GameData.CharacterState == CharacterState.Landing)
                    {//下落状态、角色下落状态、站立状态、触发角色碰撞状态
                        VB.Init.IsMoveBuilding = false;
                        ChangeStateTo(GameState.Falling);
                    }
                    break;
                }
            case GameState.Gameover:
                break;
            default:
                break;
        }

        if (go_newrecord.activeSelf)
        {
            // A normalizedTime of 1 or more on layer 0 means the record animation has played
            // through once.
            if (am_Newrecord.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                go_newrecord.SetActive(false);
            }
        }

        // After a purchase, once no popup is open, the energy label is refreshed and the save-me
        // payment is tried again through OnClick(7). Clearing the flag keeps this from repeating.
        if(VB.Init.IsIAPSccuessE && !VB.Init.IsPopUp)
        {
            lb_energy_value.text = (GameDataManager.GameData.TotalEnergyBallCount).ToString();
            OnClick(7);
            VB.Init.IsIAPSccuessE = false;
        }
    }

    #region 状态机
    /// <summary>
    /// 状态切换、GameState
    /// </summary>
    public static void ChangeStateTo(GameState state)
    { 
        // Static so other scripts can change the round state. The previous state is kept in
        // LatestState before it is overwritten.
        GameDataManager.GameData.LatestState = GameDataManager.GameData.CurrentState;
        GameDataManager.GameData.CurrentState = state;
    }
    #endregion

    #region 逻辑判断
    /// <summary>
    /// 检查当前分数、是否是最高分
    /// </summary>
    private void CheckScore()
    {
        // The score label is refreshed on every call. The record is announced at most once per
        // round, because IsHighestScore latches it, and never on the first play of a scene. For
        // example, with a best of 10, a score of 11 and a PlayCount of 2, the label appears and
        // the sound plays.
        lb_score_value.text = (GameDataManager.GameData.TotalScorePerRounds).ToString();
        if (!GameDataManager.GameData.IsHighestScore && GameDataManager.GameData.TotalScorePerRounds > GameDataManager.GameData.HighestScore[GameDataManager.GameData.SceneIndex] && GameDataManager.GameData.PlayCount[GameDataManager.GameData.SceneIndex] > 1)
        {
            GameDataManager.GameData.IsHighestScore = true;
            go_newrecord.SetActive(true);
            BGMController.Init.PlayOneShot(au_newrecord);
        }
    }
    #endregion

    #region 建筑模块
    /// <summary>
    /// 初始化建筑
    /// </summary>
    private void ProduceBuilding()
    {
        // The old building objects are destroyed and the slots nulled before new arrays replace
        // them, so replay leaves no stale buildings under the container.
        if (VB.Init.Building != null)
        {
            for (int i = 0; i < VB.Init.Building.Length; i++)
            {
                if (VB.Init.Building[i] != null)
                {
                    Destroy(VB.Init.Building[i]);
                }
                VB.Init.Building[i] = null;
            }
        }

        VB.Init.Building = new GameObject[Config.BUILDING_COUNT];
        VB.Init.BuildingScript = new BuildingBase[Config.BUILDING_COUNT];
        for (int i = 0; i < Config.BUILDING_COUNT; i++)
        {
            //生产建筑物
            BuildingInfo bi = BuildingBase.BuildBuilding(i);
            GameObject buildingGO = bi.BuildingPrefabs;
            BuildingBase buildingScript = bi.BuildingScript;

            //设置属性
            buildingScript.Init(i);
            buildingScript.SetProperty(i, true);
            // Building 0 becomes the one the character stands on, raised to its HeightAtRight;
            // building 1 becomes the jump target, at its HeightAtLeft. The other buildings keep
            // the position that SetProperty gave them.
            if (i == 0)
            {
                buildingScript.Position = new Vector2(buildingScript.Position.x, buildingScript.HeightAtRight);
                VB.Init.CurrentBuilding = buildingScript;
            }
            else if (i == 1)
            {
                buildingScript.Position = new Vector2(buildingScript.Position.x, buildingScript.HeightAtLeft);
                VB.Init.NextBuilding = buildingScript;
            }

            //挂父物体
            buildingGO.transform.SetParent(lyr_container.transform);

            VB.Init.Building[i] = buildingGO;
            VB.Init.BuildingScript[i] = buildingScript;
        }
    }

    /// <summary>
    /// 移动建筑物
    /// </summary>
    private bool MoveBuilding()
    {
        // The buildings are first copied into temporary arrays indexed by SequenceNumber, so slot
        // i holds sequence i. This needs every SequenceNumber to be distinct and between 0 and
        // BUILDING_COUNT - 1, or a slot stays null and is dereferenced below.
        bool IsSetPos = true;

        float elapsedTime = Time.deltaTime;
        GameObject[] tempBuilding = new GameObject[Config.BUILDING_COUNT];
        BuildingBase[] tempBuildingScript = new BuildingBase[Config.BUILDING_COUNT];
        for (int i = 0; i < Config.BUILDING_COUNT; i++)
        {
            tempBuilding[VB.Init.BuildingScript[i].SequenceNumber] = VB.Init.Building[i];
            tempBuildingScript[VB.Init.BuildingScript[i].SequenceNumber] = VB.Init.BuildingScript[i];
        }

        // This is the step for this frame, scaled by screen size and frame time. For example, a
        // speed factor of 0.5, a width of 1080 and a deltaTime of 0.02 give a step of 10.8 in x.
        Vector2 buildingMoveSpeed = new Vector2(VB.Init.CurrentDiffculty.BUILDING_SPEED_X * Config.ScreenWidth * elapsedTime, VB.Init.CurrentDiffculty.BUILDING_SPEED_Y * Config.ScreenHeight * elapsedTime);
        for (int i = 0; i < Config.BUILDING_COUNT; i++)
        {
            // A building that has gone right of the screen by more than its own width is
            // destroyed. It is replaced by one built for index JumpBuildingCount + BUILDING_COUNT
            // - 1, which keeps its sequence number and does not move this frame.
            if (tempBuildingScript[i].Position.x > Config.ScreenWidth + tempBuildingScript[i].Width)
            {//移除建筑物
                Destroy(tempBuilding[i]);

                BuildingInfo bi = BuildingBase.BuildBuilding(GameDataManager.GameData.JumpBuildingCount + Config.BUILDING_COUNT - 1);
                GameObject buildingGO = bi.BuildingPrefabs;
                BuildingBase buildingScript = bi.BuildingScript;
                buildingScript.SetProperty(7, false);
                buildingScript.SequenceNumber = tempBuildingScript[i].SequenceNumber;

                buildingGO.transform.SetParent(lyr_container.transform);

                tempBuilding[i] = VB.Init.Building[0] = buildingGO;
                tempBuildingScript[i] = VB.Init.BuildingScript[0] = buildingScript;
            }
            else
            {
                // Move returns false while a building is still short of its target, and one false
                // keeps the whole row unfinished.
                if (!tempBuildingScript[i].Move(buildingMoveSpeed))
                {
                    IsSetPos = false;
                }
            }
        }
        // On arrival, the row shifts down one place: sequence 0 is given 7 and marked WillMoveOut,
        // and every other sequence drops by one, so the old sequence 1 becomes 0. The reordered
        // arrays then replace the ones in VB.Init.
        if (IsSetPos)
        {
            //调整建筑物的序列值
            for (int i = 0; i < Config.BUILDING_COUNT; i++)
            {
                if (i == 0)
                {
                    tempBuildingScript[i].SequenceNumber = 7;
                    tempBuildingScript[i].WillMoveOut = true;
                }
                else
                {
                    tempBuildingScript[i].SequenceNumber -= 1;
                }
            }

            VB.Init.Building = tempBuilding;
            VB.Init.BuildingScript = tempBuildingScript;
        }

        return IsSetPos;
    }

    /// <summary>
    /// 给建筑物下一个状态赋值、为了判断移动
    /// </summary>
    private void ProduceMoveBuilding()
    {
        // This only applies when the difficulty enables moving buildings. Once the flag is set,
        // later calls return at once until the MoveBuildingForNextJump state clears it.
        if (VB.Init.CurrentDiffculty.IsBuildingMove)
        {
            //一次跳使只初始化一次
            if (VB.Init.IsRadomBuildingGetReady)
            {
                return;
            }
            else
            {
                VB.Init.IsRadomBuildingGetReady = true;
            }
            //控制第几次跳开始出现移动
            if(GameDataManager.GameData.JumpBuildingCount < VB.Init.CurrentDiffculty.APPEAR_BUILDING_MOVE_INDEX)
            {
                return;
            }
            //当出现几率在times次机会中成功、则遇到的下一个建筑物为移动物体
            if (UnityEngine.Random.Range(0, 100) < VB.Init.CurrentDiffculty.APPEAR_BUILDING_PBY)
            {
                //相对移动的几率计算
                int current = GameDataManager.GameData.JumpBuildingCount - VB.Init.CurrentDiffculty.APPEAR_BUILDING_MOVE_INDEX;
                // The difficulty level grows every DeltaLevel jumps and is capped at the last one.
                // For example, 23 jumps with a start index of 5, a DeltaLevel of 6 and a
                // LevelCount of 3 give 18 / 6 = 3, capped to 2.
                int index = current / VB.Init.CurrentDiffculty.DeltaLevel;
                index = index >= VB.Init.CurrentDiffculty.LevelCount - 1 ? VB.Init.CurrentDiffculty.LevelCount - 1 : index;

                bool isXmove = false;
                // MoveType 1 gives horizontal movement, 2 gives vertical, and 3 picks one at
                // random; any other value leaves isXmove false, so the movement is vertical.
                if(VB.Init.CurrentDiffculty.MoveType == 1)
                {
                    isXmove = true;
                }
                else if(VB.Init.CurrentDiffculty.MoveType == 2)
                {
                    isXmove = false;
                }
                else if(VB.Init.CurrentDiffculty.MoveType == 3)
                {
                    isXmove = Extension.NextBoolean();
                }

                if (isXmove)
                {
                    VB.Init.BuildingGetReadyMoveDirection = new Vector2(Extension.NextBoolean() ? 1 : -1, 0);
                    VB.Init.BuildingGetReadyMoveSpeed = UnityEngine.Random.Range(VB.Init.CurrentDiffculty.BUILDING_GETREADY_SPEED_X[index] / 2, VB.Init.CurrentDiffculty.BUILDING_GETREADY_SPEED_X[index]);

                    int maxDistance = 0;
                    // Categories 0 to 1, 2 to 4 and 5 to 7 use the widest, wide and narrow tables.
                    // maxDistance is an int, so Random.Range draws from half the table value up to
                    // one less than it: a value of 200 gives 100 to 199. Any other category leaves
                    // it at 0.
                    switch (VB.Init.NextBuilding.CategoryIndex)
                    {
                        case 0:
                        case 1:
                            maxDistance = UnityEngine.Random.Range(VB.Init.CurrentDiffculty.BUILDING_WIDEST_MAX_X_DISTANCE[index] / 2, VB.Init.CurrentDiffculty.BUILDING_WIDEST_MAX_X_DISTANCE[index]);
                            break;
                        case 2:
                        case 3:
                        case 4:
                            maxDistance = UnityEngine.Random.Range(VB.Init.CurrentDiffculty.BUILDING_WIDE_MAX_X_DISTANCE[index] / 2, VB.Init.CurrentDiffculty.BUILDING_WIDE_MAX_X_DISTANCE[index]);
                            break;
                        case 5:
                        case 6:
                        case 7:
                            maxDistance = UnityEngine.Random.Range(VB.Init.CurrentDiffculty.BUILDING_NARROW_MAX_X_DISTANCE[index] / 2, VB.Init.CurrentDiffculty.BUILDING_NARROW_MAX_X_DISTANCE[index]);
                            break;
                        default:
                            break;
                    }
                    // The bounds are centred on the next building's position at the time of the
                    // roll.
                    VB.Init.BuildingGetReadyMinDistance = VB.Init.NextBuilding.Position.x - maxDistance;
                    VB.Init.BuildingGetReadyMaxDistance = VB.Init.NextBuilding.Position.x + maxDistance;
                }
                else
                {
                    VB.Init.BuildingGetReadyMoveDirection = new Vector2(0, Extension.NextBoolean() ? 1 : -1);
                    VB.Init.BuildingGetReadyMoveSpeed = UnityEngine.Random.Range(VB.Init.CurrentDiffculty.BUILDING_GETREADY_SPEED_Y[index] / 2, VB.Init.CurrentDiffculty.BUILDING_GETREADY_SPEED_Y[index]);

                    int maxDistance = 0;
                    switch (VB.Init.NextBuilding.CategoryIndex)
                    {
                        case 0:
                        case 1:
                            maxDistance = UnityEngine.Random.Range(VB.Init.CurrentDiffculty.BUILDING_WIDEST_MAX_Y_DISTANCE[index] / 2, VB.Init.CurrentDiffculty.BUILDING_WIDEST_MAX_Y_DISTANCE[index]);
                            break;
                        case 2:
                        case 3:
                        case 4:
                            maxDistance = UnityEngine.Random.Range(VB.Init.CurrentDiffculty.BUILDING_WIDE_MAX_Y_DISTANCE[index] / 2, VB.Init.CurrentDiffculty.BUILDING_WIDE_MAX_Y_DISTANCE[index]);
                            break;
                        case 5:
                        case 6:
                        case 7:
                            maxDistance = UnityEngine.Random.Range(VB.Init.CurrentDiffculty.BUILDING_NARROW_MAX_Y_DISTANCE[index] / 2, VB.Init.CurrentDiffculty.BUILDING_NARROW_MAX_Y_DISTANCE[index]);
                            break;
                        default:
                            break;
                    }
                    VB.Init.BuildingGetReadyMinDistance = VB.Init.NextBuilding.Position.y - maxDistance;
                    VB.Init.BuildingGetReadyMaxDistance = VB.Init.NextBuilding.Position.y + maxDistance;
                }
            }
            else
            {
                VB.Init.BuildingGetReadyMoveDirection = Vector2.zero;
            }
        }
    }

    /// <summary>
    /// Moves the next building back and forth along the rolled axis, at BuildingGetReadyMoveSpeed
    /// units per second. For example, a speed of 100 with a deltaTime of 0.02 moves it 2 units. It
    /// runs during CastRopeForNextJump and Jumping, and during Falling while IsMoveBuilding is set.
    /// </summary>
    private void MoveBuilding(float elapsedTime)
    {
        //控制第几次跳开始出现移动
        if(GameDataManager.GameData.JumpBuildingCount < VB.Init.CurrentDiffculty.APPEAR_BUILDING_MOVE_INDEX)
        {
            return;
        }

        if (VB.Init.BuildingGetReadyMoveDirection == Vector2.zero)
        {
            return;
        }

        if (VB.Init.BuildingGetReadyMoveDirection.x != 0)
        {
            // The bounds are checked before the step, so the building can pass a bound by up to
            // one step before it turns back.
            if (VB.Init.NextBuilding.Position.x < VB.Init.BuildingGetReadyMinDistance || VB.Init.NextBuilding.Position.x > VB.Init.BuildingGetReadyMaxDistance)
            {
                VB.Init.BuildingGetReadyMoveDirection *= -1;
            }
            VB.Init.NextBuilding.Position += VB.Init.BuildingGetReadyMoveDirection * VB.Init.BuildingGetReadyMoveSpeed * elapsedTime;
        }
        else if (VB.Init.BuildingGetReadyMoveDirection.y != 0)
        {
            if (VB.Init.NextBuilding.Position.y < VB.Init.BuildingGetReadyMinDistance || VB.Init.NextBuilding.Position.y > VB.Init.BuildingGetReadyMaxDistance)
            {
                VB.Init.BuildingGetReadyMoveDirection *= -1;
            }
            VB.Init.NextBuilding.Position += VB.Init.BuildingGetReadyMoveDirection * VB.Init.BuildingGetReadyMoveSpeed * elapsedTime;
        }
    }
    #endregion

    #region 角色模块
    /// <summary>
    /// 初始化角色
    /// - 在初始化建筑之后执行
    /// </summary>
    private void ProduceCharacter()
    {
        // This must run after ProduceBuilding. The character keeps the current building's x, and
        // its y is raised by half its WalkingHeight less the building's CollisionOffsetTop, so it
        // stands on the roof.
        VB.Init.Character = cvs_Container.Find("character").gameObject;
        VB.Init.CharacterScript = VB.Init.Character.GetComponent<CharacterBase>();
        VB.Init.CharacterScript.ChangeState(CharacterState.None);
        VB.Init.CharacterScript.Position = VB.Init.CurrentBuilding.Position + new Vector2(0, VB.Init.CharacterScript.WalkingHeight / 2f - VB.Init.CurrentBuilding.CollisionOffsetTop);
    }
    #endregion

    #region 按钮逻辑
    /// <summary>
    /// 初始化设置按钮
    /// </summary>
    private void InitBtn()
    {
        // The buttons are looked up under lyr_pause/im_pause only while the fields are still null.
        if (btn_music == null)
        {
            btn_music = lyr_pause.transform.Find("im_pause").Find("btn_music").GetComponent<Button>();
        }
        if (btn_sound == null)
        {
            btn_sound = lyr_pause.transform.Find("im_pause").Find("btn_sound").GetComponent<Button>();
        }
        if (btn_vibrate == null)
        {
            btn_vibrate = lyr_pause.transform.Find("im_pause").Find("btn_vibrate").GetComponent<Button>();
        }
    }

    /// <summary>
    /// Called by UI buttons and by Update with a code. Every call plays the click sound first,
    /// including calls made by Escape and by the purchase retry.
    /// </summary>
    public void OnClick(int i)
    {
        BGMController.Init.PlayBtnClick();
        switch (i)
        {
            case 0://lyr_pause
                // The pause panel cannot open over the save-me offer.
                if(lyr_saveme.activeSelf)
                {
                    break;
                }

                //打开设置界面、广告条上移
                ADController.Init.SetBannerAdsPos(2);

                InitBtn();

                isMusic = GameDataManager.GameData.IsMusicOpen;
                GameHelper.Init.SetToggleButton(btn_music, music, music_on, music_off, music_off_on, isMusic);
                isSound = GameDataManager.GameData.IsSoundOpen;
                GameHelper.Init.SetToggleButton(btn_sound, sound, sound_on, sound_off, sound_off_on, isSound);
                isVibrate = GameDataManager.GameData.IsVibrateOpen;
                GameHelper.Init.SetToggleButton(btn_vibrate, vibrate, vibrate_on, vibrate_off, vibrate_off_on, isVibrate);

                lyr_pause.SetActive(true);
                am_Pause.SetTrigger("IsAppear");
                // A timeScale of 0 freezes deltaTime-driven play and scaled waits, which is why
                // pauseDisable waits in real time.
                Time.timeScale = 0;
                break;
            case 1://music
                isMusic = !isMusic;
                GameDataManager.GameData.IsMusicOpen = isMusic;
                GameHelper.Init.SetToggleButton(btn_music, music, music_on, music_off, music_off_on, isMusic);
                break;
            case 2://sound
                isSound = !isSound;
                GameDataManager.GameData.IsSoundOpen = isSound;
                GameHelper.Init.SetToggleButton(btn_sound, sound, sound_on, sound_off, sound_off_on, isSound);
                break;
            case 3://vibrate
                isVibrate = !isVibrate;
                GameDataManager.GameData.IsVibrateOpen = isVibrate;
                GameHelper.Init.SetToggleButton(btn_vibrate, vibrate, vibrate_on, vibrate_off, vibrate_off_on, isVibrate);
                break;
            case 4://level select
                // The time scale is restored first, because this code can run while paused with
                // timeScale at 0.
                Time.timeScale = 1;

                // When the scene's level is not unlocked, the round is not restored on the next
                // entry.
                if (!GameDataManager.GameData.UnLockLevel[GameDataManager.GameData.SceneIndex])
                { //如果为第一次进入游戏、并且游戏结束了－GameData清除
                    GameDataManager.GameData.IsNeedRestore = false;
                }

                SceneManager.LoadScene(SceneName.LevelScene.ToString());
                break;
            case 5://replay
                //清除游戏数据
                GameDataManager.Init.SetNewGameData(true);
                VB.Init.Reset();
                VB.Init.PlayBgScript.Init();
                VB.Init.WindScript.Init();
                VB.Init.GravityScript.Init();
                VB.Init.EnergyScript.Init();
                lb_score_value.text = (GameDataManager.GameData.TotalScorePerRounds).ToString();
                lb_energy_value.text = (GameDataManager.GameData.TotalEnergyBallCount).ToString();

                timeHelper.Enable();
                ProduceBuilding();
                ProduceCharacter();
                VB.Init.CharacterScript.Init();
                ChangeStateTo(GameState.Ready);

                am_Pause.SetTrigger("IsDisappear");
                StartCoroutine(pauseDisable());
                break;
            case 6://lyr_pasue disable
                am_Pause.SetTrigger("IsDisappear");
                StartCoroutine(pauseDisable());
                break;
            case 7://saveme yes
                // The countdown is stopped first, so it cannot load FinishScene while paying. The
                // label shows the balance after paying right away, but GameData is only debited by
                // savemeValid, one second later. Without enough energy, the need-more panel shows
                // the shortfall: a price of 4 with 3 balls gives 1.
                StopCoroutine(savemeCoroutine);
                if(GameDataManager.GameData.CostEnergyCount <= GameDataManager.GameData.TotalEnergyBallCount)
                {
                    lb_energy_value.text = (GameDataManager.GameData.TotalEnergyBallCount - GameDataManager.GameData.CostEnergyCount).ToString();
                    lbEnergyBase.SetEffect(GameDataManager.GameData.CostEnergyCount, false);
                    lyr_needmore.SetActive(false);
                    StartCoroutine(savemeValid());
                }
                else
                {
                    int value = GameDataManager.GameData.CostEnergyCount - GameDataManager.GameData.TotalEnergyBallCount;
                    lb_needmore.text = GameHelper.Init.GetText(1, value);
                    lyr_needmore.SetActive(true);
                }
                break;
            case 8://needmore no
                lyr_needmore.SetActive(false);
                // Refusing to buy more energy ends the round, the same way as refusing the offer.
                StartCoroutine(savemeCancel());
                break;
            case 9://go to shop
                // The shop is loaded additively, so this scene and its state stay loaded; a
                // successful purchase is picked up by Update through IsIAPSccuessE.
                SceneManager.LoadScene(SceneName.ShopScene.ToString(), LoadSceneMode.Additive);
                break;
            case 10://saveme no
                StopCoroutine(savemeCoroutine);
                StartCoroutine(savemeCancel());
                break;
            default:
                break;
        }
    }
    #endregion

    /// <summary>
    /// The wait uses real seconds because timeScale is still 0 while paused, and a scaled wait
    /// would never finish. Only after it does the banner move back, time resume and the panel hide.
    /// </summary>
    private IEnumerator pauseDisable()
    {
        yield return StartCoroutine(GameHelper.Init.WaitForRealSeconds(0.5f));
        //关闭设置界面、广告条下移
        ADController.Init.SetBannerAdsPos(1);
        Time.timeScale = 1;
        lyr_pause.SetActive(false);
    }

    /// <summary>
    /// The countdown runs on scaled time: 1.5 seconds, then 2, 1 and 0 a second apart, then a
    /// 0.6-second slide off the top, and one second later FinishScene loads. That is about 5.5
    /// seconds in all unless OnClick stops it.
    /// </summary>
    private IEnumerator savemeDisable()
    {
        yield return new WaitForSeconds(1.5f);
        lb_saveme_time.text = "2";
        yield return new WaitForSeconds(1);
        lb_saveme_time.text = "1";
        yield return new WaitForSeconds(1);
        lb_saveme_time.text = "0";
        yield return new WaitForSeconds(1);
        iTween.MoveTo(lyr_saveme, iTween.Hash("easetype", iTween.EaseType.easeInBack, "time", 0.6f, "position", new Vector3(0, Screen.height * 0.5f + 150, 0), "islocal", true));
        yield return new WaitForSeconds(1);
        lyr_saveme.SetActive(false);
        SceneManager.LoadScene(SceneName.FinishScene.ToString());
    }

    /// <summary>
    /// Slides the offer off the top at once, with no countdown, then ends the round by loading
    /// FinishScene.
    /// </summary>
    private IEnumerator savemeCancel()
    {
        iTween.MoveTo(lyr_saveme, iTween.Hash("easetype", iTween.EaseType.easeInBack, "time", 0.6f, "position", new Vector3(0, Screen.height * 0.5f + 150, 0), "islocal", true));
        yield return new WaitForSeconds(1);
        lyr_saveme.SetActive(false);
        SceneManager.LoadScene(SceneName.FinishScene.ToString());
    }

    /// <summary>
    /// The panel is hidden before the character flies up. IsNeedRestore is set again so a reload
    /// restores this round, and the price is only now taken from the stored energy.
    /// </summary>
    private IEnumerator savemeValid()
    {
        iTween.MoveTo(lyr_saveme, iTween.Hash("easetype", iTween.EaseType.easeInBack, "time", 0.6f, "position", new Vector3(0, Screen.height * 0.5f + 150, 0), "islocal", true));
        yield return new WaitForSeconds(1);
        lyr_saveme.SetActive(false);
        VB.Init.CharacterScript.ChangeState(CharacterState.FlyUp);
        GameDataManager.GameData.IsNeedRestore = true;
        GameDataManager.GameData.TotalEnergyBallCount -= GameDataManager.GameData.CostEnergyCount;
    }
}
