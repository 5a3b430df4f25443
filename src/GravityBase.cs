/*
 * Rolls a gravity level into VB.Init.CurrentGravityLevel and shows its size and direction on an
 * icon. Start caches the Animator, Image and value Text, then Init restores the display from the
 * current level and registers this instance on VB.Init. Update runs only while the character is
 * Walking and VB.Init.IsCheckGravity is set; it picks a strength category from the jump count,
 * calls RandomGravity once and clears the flag. RandomGravity keeps a value for
 * KeepValueUnChangedCount calls before rolling again, and a negative level marks direction 0.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 重力道具：機率隨機，每次隨機重力
/// </summary>
public class GravityBase : MonoBehaviour
{
    /// <summary>
    /// 順重力圖示
    /// </summary>
    public Sprite ForwardTexture;

    /// <summary>
    /// 逆重力圖示    
    /// </summary>
    public Sprite ReverseTexture;

    /// <summary>
    /// 重力圖片：物件 
    /// </summary>
    private Image GravityImage;

    /// <summary>
    /// 上一次重力大小
    /// </summary>
    private int LastGravityLevel;

    /// <summary>
    /// 目前重力方向
    /// </summary>
    private int CurrentGravityDirection;

    /// <summary>
    /// 目前持續次數
    /// </summary>
    private int CurrentKeepCount;

    /// <summary>
    /// 目前重力大小：絕對值
    /// </summary>
    private int CurrentGravityLevelAbs;

    /// <summary>
    /// 動畫：元件    
    /// </summary>
    private Animator am_Gravity;
    
    /// <summary>
    /// 重力大小：物件
    /// </summary>
    private Text GravityValue;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        LastGravityLevel = CurrentGravityDirection = CurrentKeepCount = CurrentGravityLevelAbs = 0;
        // The keep counter starts at the full limit, so the first RandomGravity call rolls a new
        // value at once.
        CurrentKeepCount = VB.Init.CurrentDiffculty.KeepValueUnChangedCount;
        
        // A nonzero level left from before is shown again with the shine animation.
        if (VB.Init.CurrentGravityLevel != 0)
        {
            CurrentGravityLevelAbs = Mathf.Abs(VB.Init.CurrentGravityLevel);           
            GravityValue.text = CurrentGravityLevelAbs.ToString();
            ChangeAnimatorState("to_shine");
        }
        else
        {
            ChangeAnimatorState("to_hide");
        }        

        VB.Init.GravityScript = this;
    }

    #region Unity排程

    /// <summary>
    /// Unity原生Function：初始化
    /// </summary>
    private void Start()
    {
        am_Gravity = GetComponent<Animator>();
        GravityImage = GetComponent<Image>();
        GravityValue = transform.Find("lb_gravity_value").GetComponent<Text>();
        Init();
    }

    /// <summary>
    /// Unity原生Function：每楨更新
    /// </summary>
    private void Update()
    {
        CharacterState state = GameDataManager.GameData.CharacterState;

        switch (state)
        {
            case CharacterState.Walking:

                if (VB.Init.IsCheckGravity)
                {
                    // Example: KeepValueUnChangedCount = 2 and JumpBuildingCount = 7 give 7 / 3 =
                    // 2, so the category steps up every 3 jumps.
                    int enumIndex = GameDataManager.GameData.JumpBuildingCount / (VB.Init.CurrentDiffculty.KeepValueUnChangedCount+1);
                    // Clamped to the last index of Reverse_Min_GravityLevel; the other three level
                    // arrays are indexed with the same value.
                    enumIndex = enumIndex > VB.Init.CurrentDiffculty.Reverse_Min_GravityLevel.Length - 1 ? VB.Init.CurrentDiffculty.Reverse_Min_GravityLevel.Length - 1 : enumIndex;                    
                    RandomGravity((StrengthCategory)enumIndex);                    
                    GravityValue.text = CurrentGravityLevelAbs.ToString();
                    // Clearing the flag limits this to one roll each time IsCheckGravity is set.
                    VB.Init.IsCheckGravity = false;
                }

                break;
        }
    }

    #endregion

    #region 自定義

    /// <summary>
    /// 隨機重力大小
    /// </summary>
    /// <param name="forceCategory">大力、中力、小力</param>
    private void RandomGravity(StrengthCategory forceCategory)
    {        
        //倒數時間持續N個建築物擺盪後才重構值
        if (VB.Init.CurrentDiffculty.KeepValueUnChangedCount <= CurrentKeepCount)
        {
            // Random.Range(0, 20) yields 0..19, and % 2 gives 0 or 1, ten values each.
            CurrentGravityDirection = Random.Range(0, 20) % 2;
            int minValue = 0;
            int maxValue = 0;

            if (CurrentGravityDirection == 0)
            {
                minValue = VB.Init.CurrentDiffculty.Reverse_Min_GravityLevel[(int)forceCategory];
                maxValue = VB.Init.CurrentDiffculty.Reverse_Max_GravityLevel[(int)forceCategory];
            }
            else if (CurrentGravityDirection == 1)
            {
                minValue = VB.Init.CurrentDiffculty.Forward_Min_GravityLevel[(int)forceCategory];
                maxValue = VB.Init.CurrentDiffculty.Forward_Max_GravityLevel[(int)forceCategory];
            }
            
            // The int overload excludes the max. Example: min 2, max 5 gives 200..499, then / 100
            // gives 2..4.
            int random = Random.Range(minValue * 100, maxValue * 100);
            VB.Init.CurrentGravityLevel = random / 100;
            
            if (VB.Init.CurrentGravityLevel == 0)
            {
                ChangeAnimatorState("to_hide");
            }
            else
            {
                // The level is still unsigned here, so this is its absolute value.
                CurrentGravityLevelAbs = VB.Init.CurrentGravityLevel;                
                
                if (CurrentGravityDirection == 0)
                {                    
                    //逆重力圖片 & 將目前重力方向改負
                    GravityImage.sprite = ForwardTexture;                    
                    // Direction 0 is stored as a negative level, and LastGravityLevel compares
                    // signed values.
                    VB.Init.CurrentGravityLevel = -VB.Init.CurrentGravityLevel;
                }
                else if (CurrentGravityDirection == 1)
                {
                    GravityImage.sprite = ReverseTexture;
                }             

                // A change in size or sign plays the shine animation; an unchanged value only
                // shows the icon.
                if (VB.Init.CurrentGravityLevel != LastGravityLevel)
                {
                    ChangeAnimatorState("to_shine");
                    LastGravityLevel = VB.Init.CurrentGravityLevel;
                }
                else
                {
                    ChangeAnimatorState("to_show");
                }          
            }

            // Example with a limit of 2: a roll resets this to 0, the next two calls count 1 and
            // 2, and the third call rolls again because 2 <= 2.
            CurrentKeepCount = 0;
        }
        else
        {
            CurrentKeepCount += 1;
        }
    }

    /// <summary>
    /// 切換動畫狀態
    /// </summary>
    /// <param name="triggerName"></param>
    private void ChangeAnimatorState(string triggerName)
    {        
        // Each trigger is set only when the base layer is not already in the matching state, so
        // repeated calls do not queue the same transition.
        switch (triggerName)
        {
            case "to_hide":
                //確保現在動畫不在隱藏狀態
                if (!am_Gravity.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.play_gravity_hide"))
                    am_Gravity.SetTrigger("to_hide");      
                break;
            case "to_show":
                //確保現在動畫不在顯示狀態
                if (!am_Gravity.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.play_gravity_show"))
                    am_Gravity.SetTrigger("to_show");                
                break;
            case "to_shine":
                if (!am_Gravity.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.play_gravity_shine"))
                    am_Gravity.SetTrigger("to_shine");
                break;
        }
    }
    #endregion
}
