using UnityEngine;

/// <summary>
/// Holds the game state shared by all scenes as one lazily created instance that lives for the
/// whole app run.
/// </summary>
public class VB
{
    private static VB _init;

    public VB()
    {
    }


    public static VB Init
    {
        get
        {
            if (_init == null)
            {
				// The instance is assigned before the difficulty XML is loaded, so the same object
				// is returned from then on even if loading throws.
				_init = new VB();
				XmlHelper<DifficultyDataList> xmlHelper = new XmlHelper<DifficultyDataList>();
				// Resources.Load returns null when no "DifficultyDataList" asset is bundled, and
				// the ToString call then throws.
				string objFormString = Resources.Load<Object>("DifficultyDataList").ToString();
                _init.DifficultyDataList = xmlHelper.DeserializeObjectToString(objFormString);
            }
            return _init;

        }
    }

    /// <summary>
    /// Clears only the wind, gravity and building-movement settings, leaving mode, scene objects,
    /// unlock, ad and rating flags as they are.
    /// </summary>
    public void Reset()
    {
        IsCheckWind = false;
        IsCheckGravity = false;
        CurrentWindLevel = 0;
        CurrentGravityLevel = 0;

        IsRadomBuildingGetReady = false;
        IsMoveBuilding = false;
        BuildingGetReadyMoveDirection = Vector2.zero;
        BuildingGetReadyMoveSpeed = 0;
        BuildingGetReadyMinDistance = 0f;
        BuildingGetReadyMaxDistance = 0f;
    }


    /// <summary>
    /// 哪種模式
    /// </summary>
    public ModeCategory ModeCategory
    {
        get;
        set;
    }

    /// <summary>
    /// 場景名稱
    /// </summary>
    public string SceneName
    {
        get
        {
            return ModeCategory.ToString();
        }
    }

    /// <summary>
    /// 場景順序
    /// </summary>
    public int SceneIndex
    {
        get
        {
            // The enum's numeric value is used as both the scene order and the index into the
            // difficulty list, so enum order must match the XML entry order.
            return (int)ModeCategory;
        }
    }

    /// <summary>
    /// 難關
    /// </summary>
    public DifficultyDataList DifficultyDataList
    {
        get;
        private set;
    }

    /// <summary>
    /// 目前難度
    /// </summary>
    public DifficultyData CurrentDiffculty
    {
        get
        {
            // Throws when the XML holds fewer entries than the current mode's index.
            return DifficultyDataList.DifficultyData[SceneIndex];
        }
    }

    /// <summary>
    /// 樓
    /// </summary>

    public GameObject[] Building
    {
        get;
        set;
    }


    /// <summary>
    /// 舞台上目前的  某種模式的  某關卡 某難度 的樓
    /// </summary>
    public BuildingBase CurrentBuilding
    {
        get;
        set;
    }

    /// <summary>
    /// 下一棟樓
    /// </summary>
    public BuildingBase NextBuilding
    {
        get;
        set;
    }

    /// <summary>
    /// 前一棟樓
    /// </summary>
    public BuildingBase PreviousBuilding
    {
        get;
        set;
    }

    public BuildingBase[] BuildingScript
    {
        get;
        set;
    }


    /// <summary>
    /// 人物
    /// </summary>
    public GameObject Character
    {
        get;
        set;
    }


    /// <summary>
    /// 人物Script
    /// </summary>
    public CharacterBase CharacterScript
    {
        get;
        set;
    }


    /// <summary>
    /// 能量
    /// </summary>
    public EnergyBase EnergyScript
    {
        get;
        set;
    }

    /// <summary>
    /// 背景
    /// </summary>
    public PlayBgController PlayBgScript
    {
        get;
        set;
    }

    /// <summary>
    /// 風
    /// </summary>
    public WindBase WindScript
    {
        get;
        set;
    }

    /// <summary>
    /// 重力
    /// </summary>
    public GravityBase GravityScript
    {
        get;
        set;
    }

    /// <summary>
    /// 購買後解除限制
    /// </summary>
    public bool IsUnlocked
    {
        get;
        set;
    }

    /// <summary>
    /// 是否彈出廣告
    /// </summary>
    public bool IsPopUp
    {
        get;
        set;
    }

    /// <summary>
    /// 是否要評分
    /// </summary>
    public bool IsShowRate
    {
        get;
        set;
    }


    /// <summary>
    /// 是否IAP成功
    /// </summary>
    public bool IsIAPSccuessE
    {
        get;
        set;
    }

    /// <summary>
    /// 是否IAP成功
    /// </summary>
    public bool IsIAPSccuessS
    {
        get;
        set;
    }

    /// <summary>
    /// 玩到第幾關風要出來
    /// </summary>
    public bool IsCheckWind
    {
        get;
        set;
    }

    /// <summary>
    /// 玩到第幾關重力要出來
    /// </summary>
    public bool IsCheckGravity
    {
        get;
        set;
    }

    /// <summary>
    /// 風等級
    /// </summary>
    public int CurrentWindLevel
    {
        get;
        set;
    }

    /// <summary>
    /// 重力等級
    /// </summary>
    public int CurrentGravityLevel
    {
        get;
        set;
    }

    /// <summary>
    /// 是否要將建築物設為待命模式
    /// </summary>
    public bool IsRadomBuildingGetReady
    {
        get;
        set;
    }

    /// <summary>
    /// 建築物是否要隨機移動
    /// </summary>
    public bool IsMoveBuilding
    {
        get;
        set;
    }

    /// <summary>
    /// 建築物移動方向
    /// </summary>
    public Vector2 BuildingGetReadyMoveDirection
    {
        get;
        set;
    }

    /// <summary>
    /// 建築物移動速度
    /// </summary>
    public int BuildingGetReadyMoveSpeed
    {
        get;
        set;
    }

    /// <summary>
    /// 建築物移動的最小距離
    /// </summary>
    public float BuildingGetReadyMinDistance
    {
        get;
        set;
    }

    /// <summary>
    /// 建築物移動的最大距離
    /// </summary>
    public float BuildingGetReadyMaxDistance
    {
        get;
        set;
    }
}
