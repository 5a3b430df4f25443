/*
 * Displays and periodically redraws the wind level stored in VB.Init.CurrentWindLevel. Start
 * caches the Animator, Image and value label, then Init resets the counters and shows the current
 * wind. Update waits until the character is Walking and VB.Init.IsCheckWind is set, picks a
 * strength tier from the jump count, and calls RandomWind. RandomWind keeps the wind for a set
 * number of checks before drawing a new signed level from the difficulty tables.
 * ChangeAnimatorState fires the hide, show or shine trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using static VB;

public class WindBase : MonoBehaviour {

	/// <summary>
	/// Shown when the drawn level is stored negated (direction 0); ReverseTexture is shown when it
	/// stays positive.
	/// </summary>
	public Sprite ForwardTexture;
	public Sprite ReverseTexture; 
    
    // Images
    private Image WindImage;   

    //Anim
    private int LastWindLevel;
    /// <summary>
    /// Coin-flip result: 0 draws from the Reverse ranges and negates the level, 1 draws from the
    /// Forward ranges and keeps it positive.
    /// </summary>
    private int CurrentWindDirection;
    /// <summary>
    /// Checks since the wind last changed; a redraw happens once this reaches
    /// KeepValueUnChangedCount.
    /// </summary>
    private int CurrentKeepCount;
    /// <summary>
    /// Magnitude written to the label; a zero draw leaves it unchanged, so the label keeps the
    /// previous value.
    /// </summary>
    private int CurrentWindLevelAbs;

    private Animator am_Wind;

    private Text WindValue; 

    public void Init()
    {
        LastWindLevel =
        CurrentWindDirection =
        CurrentKeepCount =
        CurrentWindLevelAbs = 0;
        // Starting at the keep limit makes the first RandomWind call draw a new wind at once
        // instead of waiting.
        CurrentKeepCount = VB.Init.CurrentDiffculty.KeepValueUnChangedCount;

        if (VB.Init.CurrentWindLevel != 0)
        {
            CurrentWindLevelAbs = Mathf.Abs(VB.Init.CurrentWindLevel);
            WindValue.text = CurrentWindLevelAbs.ToString();
            ChangeAnimatorState("to_shine");
        }
        else
        {
            ChangeAnimatorState("to_hide");
        }

        // VB.Init is written out in full because this class's own Init method hides the name
        // imported by using static VB.
        VB.Init.WindScript = this;
    }

    private void Start()
    {
        am_Wind = GetComponent<Animator>();
            WindImage = GetComponent<Image>();
        WindValue = transform.Find("lb_wind_value").GetComponent<Text>();
        // Init must run after the components above are cached, since it writes to WindValue and
        // drives am_Wind.
        Init();
    }
    

    private void Update()
    {
        if (GameDataManager.GameData.CharacterState != CharacterState.Walking)
            return;

        if (VB.Init.IsCheckWind)
        {            
            // The tier advances once per Keep+1 jumps, and the +1 also prevents division by zero.
            // Example: Keep 2 and 7 jumps give 7/3 = 2, which is Period3.
            int forceCategory = GameDataManager.GameData.JumpBuildingCount / (VB.Init.CurrentDiffculty.KeepValueUnChangedCount + 1);
            int maxCategory = VB.Init.CurrentDiffculty.Reverse_Min_WindLevel.Length - 1;
            // Clamps to the last tier by the length of Reverse_Min_WindLevel; the other three
            // range arrays are indexed with the same value.
            forceCategory = forceCategory > maxCategory ? maxCategory : forceCategory;
            RandomWind((StrengthCategory)forceCategory);
            WindValue.text = CurrentWindLevelAbs.ToString();

            // Clearing the flag limits this to one draw per request.
            VB.Init.IsCheckWind = false;
        }            
    }

    private void RandomWind(StrengthCategory forceCategory)
    {       
        // With Keep 2, the count goes 0, 1, 2 and the third check after a draw redraws, matching
        // the Keep+1 period used in Update.
        if (VB.Init.CurrentDiffculty.KeepValueUnChangedCount <= CurrentKeepCount)
        {
            // Range(0, 20) yields 0 to 19, so each parity has ten outcomes.
            CurrentWindDirection = UnityEngine.Random.Range(0, 20) % 2;
            int min = 0;
            int max = 0;
            if(CurrentWindDirection == 0)
            {
                min = VB.Init.CurrentDiffculty.Reverse_Min_WindLevel[(int)forceCategory];
                max = VB.Init.CurrentDiffculty.Reverse_Max_WindLevel[(int)forceCategory];
            }
            else if(CurrentWindDirection == 1)
            {
                min = VB.Init.CurrentDiffculty.Forward_Min_WindLevel[(int)forceCategory];
                max = VB.Init.CurrentDiffculty.Forward_Max_WindLevel[(int)forceCategory];
            }

            // Integer Range excludes its max: with min 1 and max 3 the result is 100 to 299, and
            // /100 gives 1 or 2. With min equal to max, the level is min.
            int result = UnityEngine.Random.Range((min * 100), (max * 100));

            VB.Init.CurrentWindLevel = result / 100;

            if (VB.Init.CurrentWindLevel == 0)
            {
                ChangeAnimatorState("to_hide");
            }
            else
            {
                CurrentWindLevelAbs = VB.Init.CurrentWindLevel;
                if (CurrentWindDirection == 0)
                {
                    WindImage.sprite = ForwardTexture;
                    VB.Init.CurrentWindLevel = -VB.Init.CurrentWindLevel;
                }
                else if (CurrentWindDirection == 1)
                    WindImage.sprite = ReverseTexture;

                // Compared with sign, so a flipped direction with the same magnitude also shines;
                // LastWindLevel changes only on this path.
                if (VB.Init.CurrentWindLevel != LastWindLevel)
                {
                    ChangeAnimatorState("to_shine");
                    LastWindLevel = VB.Init.CurrentWindLevel;
                }
                else
                {
                    ChangeAnimatorState("to_show");
                }
            }            
            CurrentKeepCount = 0;
        }
        else
            CurrentKeepCount++;
    }

    private void ChangeAnimatorState(string triggerName)
    {
        // Each trigger fires only when layer 0 is not already in the matching state; any other
        // name does nothing.
        switch (triggerName)
        {
            case "to_hide":
                {
                    if (!am_Wind.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.play_wind_hide"))
                    {
                        am_Wind.SetTrigger("to_hide");
                    }
                }
                break;
            case "to_show":
                {
                    if (!am_Wind.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.play_wind_show"))
                    {
                        am_Wind.SetTrigger("to_show");
                    }
                }
                break;
            case "to_shine":
                {
                    if (!am_Wind.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.play_wind_shine"))
                    {
                        am_Wind.SetTrigger("to_shine");
                    }
                }
                break;
        }
    }
}
