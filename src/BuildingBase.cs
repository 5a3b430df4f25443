/*
 * Builds and moves the buildings the character jumps between, with every size, height and chance
 * read from VB.Init.CurrentDiffculty and Config. BuildBuilding picks a width category and makes a
 * building object with an image and an inset collider. Init then gives the building its sequence
 * slot, SetProperty draws its two heights and scoring widths and places it, and Move is called
 * repeatedly to step it toward its slot until it reports arrival. Settings get harder as Level
 * rises with the count of buildings jumped.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 建築物：位置、高度與寬度類別。Position is the roof's top centre; slot n stands at
/// x = 800 × (BUILDING_RIGHT_X_STOP − n × BUILDING_X_SPACE), so slot 0 is the right-hand roof.
/// </summary>
public class BuildingBase : MonoBehaviour
{
    /// <summary>
    /// Transform
    /// </summary>
    public RectTransform RectTrans { get; set; }

    /// <summary>
    /// 寬度類別
    /// </summary>
    public BuildingCategory Category { get; private set; }

    /// <summary>
    /// 在序列中的位置，0 為目前站的樓
    /// </summary>
    public int SequenceNumber { get; set; }

    /// <summary>
    /// 是否要移出畫面
    /// </summary>
    public bool WillMoveOut { get; set; }

    /// <summary>
    /// 在左邊（被跳上）時的高度
    /// </summary>
    public float HeightAtLeft { get; set; }

    /// <summary>
    /// 在右邊（起跳）時的高度
    /// </summary>
    public float HeightAtRight { get; set; }

    /// <summary>
    /// 各得分區的寬度，由中心向外
    /// </summary>
    public float[] BuildingWidthScale { get; private set; }

    /// <summary>
    /// 絕對座標（屋頂中間）
    /// </summary>
    public Vector2 Position
    {
        // Needs RectTrans, which Awake sets; before that it is null and reading or writing
        // Position throws.
        get
        {
            return RectTrans.anchoredPosition;
        }
        set
        {
            RectTrans.anchoredPosition = value;
        }
    }

    public int CategoryIndex
    {
        get { return (int)Category; }
    }

    public float Width
    {
        get { return Offsets[0]; }
    }

    public float CollisionOffsetLeft
    {
        get { return Offsets[2]; }
    }

    public float CollisionOffsetTop
    {
        get { return Offsets[3]; }
    }

    public float PositionToScoreXDistance
    {
        get { return Offsets[4]; }
    }

    /// <summary>
    /// The category's list: width, height, collision offset left, collision offset top,
    /// position-to-score x distance.
    /// </summary>
    private int[] Offsets
    {
        get { return GetOffsets(Category); }
    }

    /// <summary>
    /// 目前難度的等級
    /// </summary>
    private static int Level
    {
        get
        {
            DifficultyData difficulty = VB.Init.CurrentDiffculty;
            // Integer division, then a cap at the last level: with DeltaLevel 10 and LevelCount 3,
            // 25 jumps give level 2, and 47 give 4, capped to 2. A DeltaLevel of 0 throws
            // DivideByZeroException.
            int level = GameDataManager.GameData.JumpBuildingCount / difficulty.DeltaLevel;
            return level < difficulty.LevelCount - 1 ? level : difficulty.LevelCount - 1;
        }
    }

    #region Unity排程
    private void Awake()
    {
        RectTrans = GetComponent<RectTransform>();
    }
    #endregion

    #region 自定義
    /// <summary>
    /// 產生建築物
    /// </summary>
    public static BuildingInfo BuildBuilding(int index)
    {
        DifficultyData difficulty = VB.Init.CurrentDiffculty;
        int widthGroup = 0;
        // Buildings before BUILDING_WIDTH_VARIABLE_INDEX always come from the widest group. After
        // it, a roll of 0–99 is split by the level's chances: with widest 30 and wide 50, a roll
        // of 0–29 picks group 0, 30–79 picks group 1 and 80–99 picks group 2.
        if (index >= difficulty.BUILDING_WIDTH_VARIABLE_INDEX)
        {
            int random = Random.Range(0, 100);
            if (random < difficulty.BUILDING_WIDEST_PROBABILITY[Level])
            {
                widthGroup = 0;
            }
            else if (random < difficulty.BUILDING_WIDEST_PROBABILITY[Level] + difficulty.BUILDING_WIDE_PROBABILITY[Level])
            {
                widthGroup = 1;
            }
            else
            {
                widthGroup = 2;
            }
        }
        // The integer Random.Range leaves out its maximum, so a group covers its MIN index up to
        // its MAX index minus 1.
        BuildingCategory category = (BuildingCategory)Random.Range(Config.BUILDING_CATEGORY_MIN_INDEX[widthGroup], Config.BUILDING_CATEGORY_MAX_INDEX[widthGroup]);
        int[] offsets = GetOffsets(category);

        GameObject building = new GameObject("building", typeof(Image), typeof(BoxCollider2D));
        RectTransform rectTransform = building.GetComponent<RectTransform>();
        rectTransform.pivot = new Vector2(0.5f, 1f);
        rectTransform.sizeDelta = new Vector2(offsets[0], offsets[1]);
        // The collider is inset from the sides and the roof by the collision offsets.
        BoxCollider2D collider = building.GetComponent<BoxCollider2D>();
        collider.size = new Vector2(offsets[0] - 2 * offsets[2], offsets[1] - offsets[3]);
        // With the top pivot, this puts the collider's top edge offsets[3] below the roof. With
        // width 200, height 400, side offset 10 and top offset 20, the collider is a 180 × 380 box
        // centred at y −210, so it spans −20 to −400.
        collider.offset = new Vector2(0, -offsets[3] - collider.size.y / 2);

        BuildingBase buildingScript = building.AddComponent<BuildingBase>();
        buildingScript.Category = category;
        return new BuildingInfo(building, buildingScript);
    }

    /// <summary>
    /// 初始化序列
    /// </summary>
    public void Init(int index)
    {
        SequenceNumber = index;
        WillMoveOut = false;
    }

    /// <summary>
    /// 設定高度與得分區，並放到第 slot 個位置
    /// </summary>
    public void SetProperty(int slot, bool isInit)
    {
        DifficultyData difficulty = VB.Init.CurrentDiffculty;
        // On the first layout the slot selects from the FIRST height ranges, so those arrays need
        // one entry per starting slot; later buildings use the current Level instead.
        int index = isInit ? slot : Level;
        if (isInit)
        {
            HeightAtLeft = Random.Range(difficulty.BUILDING_LEFT_FIRST_MIN_HEIGHT[index], difficulty.BUILDING_LEFT_FIRST_MAX_HEIGHT[index]);
            HeightAtRight = Random.Range(difficulty.BUILDING_RIGHT_FIRST_MIN_HEIGHT[index], difficulty.BUILDING_RIGHT_FIRST_MAX_HEIGHT[index]);
        }
        else
        {
            HeightAtLeft = Random.Range(difficulty.BUILDING_LEFT_MIN_HEIGHT[index], difficulty.BUILDING_LEFT_MAX_HEIGHT[index]);
            HeightAtRight = Random.Range(difficulty.BUILDING_RIGHT_MIN_HEIGHT[index], difficulty.BUILDING_RIGHT_MAX_HEIGHT[index]);
        }

        int widthGroup = CategoryIndex < Config.BUILDING_CATEGORY_MAX_INDEX[0] ? 0 : CategoryIndex < Config.BUILDING_CATEGORY_MAX_INDEX[1] ? 1 : 2;
        BuildingWidthScale = new float[difficulty.BUILDING_WIDTH_VALUE.Length];
        for (int k = 0; k < BuildingWidthScale.Length; k++)
        {
            // Each scoring width is the difficulty's base value times the group's scale: base
            // values 10, 30 and 60 with scale 1.5 give 15, 45 and 90.
            BuildingWidthScale[k] = difficulty.BUILDING_WIDTH_VALUE[k] * difficulty.BUILDING_WIDTH_SCALE[widthGroup];
        }

        // The building is always placed at HeightAtLeft, even in slot 0, whose target height in
        // Move is HeightAtRight.
        Position = new Vector2(SlotX(slot), HeightAtLeft);
    }

    /// <summary>
    /// 往序列的位置移動，到達時回傳 true；要移出的樓只往右移，回傳 false
    /// </summary>
    public bool Move(Vector2 speed)
    {
        // A building marked to move out only shifts by speed.x along x and never reports arrival.
        // The speed components are steps per call, not per second.
        if (WillMoveOut)
        {
            Position += new Vector2(speed.x, 0);
            return false;
        }
        Vector2 target = new Vector2(SlotX(SequenceNumber), SequenceNumber == 0 ? HeightAtRight : HeightAtLeft);
        Position = new Vector2(StepTowards(Position.x, target.x, speed.x), StepTowards(Position.y, target.y, speed.y));
        // Both axes step at once, and true comes back only when both sit exactly on the target;
        // StepTowards snapping to the target is what makes this exact match reachable.
        return Position.x == target.x && Position.y == target.y;
    }

    private static float SlotX(int slot)
    {
        // With ScreenWidth 800, a BUILDING_RIGHT_X_STOP of 0.75 and a BUILDING_X_SPACE of 0.5,
        // slot 0 lands at 600 and slot 1 at 200.
        return Config.ScreenWidth * (Config.BUILDING_RIGHT_X_STOP - slot * Config.BUILDING_X_SPACE);
    }

    private static float StepTowards(float value, float target, float step)
    {
        // Snaps to the target once within one step, so it never overshoots: 100 moving toward 130
        // by 20 gives 120, then exactly 130.
        if (Mathf.Abs(target - value) <= step)
        {
            return target;
        }
        return value + (target > value ? step : -step);
    }

    private static int[] GetOffsets(BuildingCategory category)
    {
        DifficultyData difficulty = VB.Init.CurrentDiffculty;
        switch (category)
        {
            case BuildingCategory.Widest_0:
                return difficulty.BUILDING_OFFEST_WIDEST_0;
            case BuildingCategory.Widest_1:
                return difficulty.BUILDING_OFFEST_WIDEST_1;
            case BuildingCategory.Wide_0:
                return difficulty.BUILDING_OFFEST_WIDE_0;
            case BuildingCategory.Wide_1:
                return difficulty.BUILDING_OFFEST_WIDE_1;
            case BuildingCategory.Wide_2:
                return difficulty.BUILDING_OFFEST_WIDE_2;
            case BuildingCategory.Narrow_0:
                return difficulty.BUILDING_OFFEST_NARROW_0;
            case BuildingCategory.Narrow_1:
                return difficulty.BUILDING_OFFEST_NARROW_1;
            // Narrow_2 and any value not listed above both fall to this last entry.
            default:
                return difficulty.BUILDING_OFFEST_NARROW_2;
        }
    }
    #endregion
}
