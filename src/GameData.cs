/*
 * Keeps the player's settings, progress and per-run counters as plain public fields; the
 * constructor sets the defaults for a new player.
 */
using UnityEngine;

public class GameData
{
    public string MyKey;
    public bool IsMusicOpen;
    public bool IsSoundOpen;
    public bool IsVibrateOpen;
    public int LaunchCount;
    public bool IsRateUs;//是否上传5星


    //开始游戏需要能量球数量，复活也是这个，
    public int TotalEnergyBallCount;
    //跨度回收进来，切换到下一关需要增加能量球数量，复活 大于等于3  不再加
    public int BuyEnergyBallCount;
    public bool[] UnLockLevel;
    public bool[] IsTryLevel;
    public int[] PlayCount;
    public int[] HighestScore;
    public int SceneIndex;
    public int UnlockIndex;
    public bool IsNeedRestore;
    public Vector2 EnergyOffsetPosition;
    public bool IsHighestScore;
    public GameState CurrentState;
    public GameState LatestState;
    //复活
    public bool SaveMe;
    public int TotalScorePerRounds;
    public float BackgroundPosX;
    public CharacterState CharacterState;
    public int JumpBuildingCount;
    public int CostEnergyCount;
    /// <summary>
    /// Save me time
    /// </summary>
    public int SaveMeCount;
    public long TotalNeedCostSaveMeTimes;
    public long TotalGotoShopSaveMeTimes;
    public long TotalShopSuccessSaveMeTimes;
    public int SaveMeTimesPerRounds;
    /// <summary>
    /// Get energy ball count per round
    /// 每轮中获取能量球的次数
    /// </summary>
    public int GetEnergyBallTimesPerRounds;


    public bool IsUpdate3;
    /// <summary>
    /// Music, sound and vibration start on, and the player starts with three energy balls. Enum
    /// states start at None, and every field not set here keeps its language default, so MyKey is
    /// null and SaveMeCount is 0.
    /// </summary>
    public GameData()
    {
        IsMusicOpen = true;
        IsSoundOpen = true;
        IsVibrateOpen = true;
        LaunchCount = 0;
        IsRateUs = false;
        TotalEnergyBallCount = 3;

        // The per-level arrays have five slots; only slot 0 starts unlocked and tried, play counts
        // and highest scores start at 0, and any index of 5 or above throws.
        UnLockLevel = new bool[5];
        UnLockLevel[0] = true;
        IsTryLevel = new bool[5];
        IsTryLevel[0] = true;
        PlayCount = new int[5];
        HighestScore = new int[5];
        EnergyOffsetPosition = Vector2.zero;
        CurrentState = GameState.None;
        LatestState = GameState.None;
        CharacterState = global::CharacterState.None;
    }
}
