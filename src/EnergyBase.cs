/*
 * Shows a collectible energy ball on the UI and keeps it at a stored offset from the next
 * building. Start caches components and creates the disappear timer, then Init shows the ball only
 * when GameDataManager holds a nonzero EnergyOffsetPosition. ProduceEnergy rolls once per reset
 * for a spawn, picks an offset in RandomPosition and stores it in the shared game data. Update
 * then tracks the building, counts the timer down and deactivates the ball at the end of its hide
 * animation. On contact with "character" the offset is cleared, and the ball flies to the score
 * label and fades while the total rises through LbEnergyBase.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 負責：道具 EnergyBase（能量出現）
/// 
/// 注意：能量XY座標是絕對座標（相對Ready，因為它是UI，非實體物件）
/// </summary>
public class EnergyBase : MonoBehaviour
{
    /// <summary>
    /// 得分值物件(在GamePanel裡)
    /// </summary>
    public Transform lb_energy_value;

    /// <summary>
    /// 獲得能量球音樂
    /// </summary>
    public AudioClip character_getenergy;  

    /// <summary>
    /// EnergyBase顯示/隱藏狀態名稱
    /// </summary>
    private string stateName = "Base Layer.play_energy_hide";

    /// <summary>
    /// EnergyBase物件的動畫元件
    /// </summary>
    private Animator am_Energy;

    /// <summary>
    /// EnergyBase物件的圖片元件
    /// </summary>
    private Image im_Energy;

    /// <summary>
    /// lbEnergy物件('LbEnergy.cs'驅動程式本體)
    /// </summary>
    private LbEnergyBase lbEnergyBase;  

    /// <summary>
    /// lbEnergy物件(分數Text)
    /// </summary>
    private Text lbEnergyValue;

    /// <summary>
    /// 用計時器來控制能量球消失時間
    /// </summary>
    private TimeHelper timeHelperForDisappear;

    /// <summary>
    /// 是否已判斷過此次能量球出現機率
    /// </summary>
    public bool IsRandomProduce;

    /// <summary>
    /// 下一個建築物
    /// </summary>
    public BuildingBase ThisBuilding;

    /// <summary>
    /// 是否有碰撞到角色人物
    /// </summary>   
    public bool IsCollision;    
            
    /// <summary>
    /// 獲取與設置Transform
    /// </summary>
    public RectTransform RectTrans { get; set; }

    /// <summary>
    /// 獲取與設置絕對座標
    /// </summary>
    public Vector2 Position
    {
        get
        {
            // anchoredPosition is measured in the parent RectTransform's UI units, not in world
            // space.
            return RectTrans.anchoredPosition;
        }
        set
        {
            RectTrans.anchoredPosition = value;
        }
    }

    /// <summary>
    /// 能量球隨機消失時間
    /// </summary>
    public float RandomDisappearTime
    {
        get
        {
            // Unity's float Random.Range includes both ends, and each read draws a new value, so
            // reading this twice gives two different lifetimes.
            return Random.Range(VB.Init.CurrentDiffculty.EnergyBallDisappearMinTime, VB.Init.CurrentDiffculty.EnergyBallDisappearMaxTime);
        }
    }

    /// <summary>
    /// EnergyBase初始化Function
    /// </summary>
    public void Init()
    {
        // A zero offset marks that no ball is pending. Pickup sets the offset to zero, so a
        // collected ball stays hidden when Init runs again.
        if (GameDataManager.GameData.EnergyOffsetPosition == Vector2.zero)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }

        VB.Init.EnergyScript = this;              
        // Needs the timer that Start creates. Calling Init before Start would dereference a null
        // timeHelperForDisappear.
        timeHelperForDisappear.Enable();
    }

    #region Unity排程

    /// <summary>
    /// Unity原生Function：物件初始化
    /// </summary>
    private void Start()
    {
        RectTrans = GetComponent<RectTransform>();
        am_Energy = GetComponent<Animator>();
        im_Energy = GetComponent<Image>();
        lbEnergyBase = lb_energy_value.GetComponent<LbEnergyBase>();
        lbEnergyValue = lb_energy_value.GetComponent<Text>();
        // The lifetime is drawn once here for the first ball. ProduceEnergy draws a fresh one for
        // each later spawn.
        timeHelperForDisappear = new TimeHelper(RandomDisappearTime);
        // Init must come after the component lookups above, because it enables the timer built on
        // the previous line.
        Init();
    }

    /// <summary>
    /// Unity原生Function：每楨更新
    /// </summary>
    private void Update()
    {     
        switch (GameDataManager.GameData.CurrentState)
        {
            case GameState.Ready:

                // While a ball is pending, keep retargeting to the current NextBuilding so the
                // offset is applied to the right building when buildings start moving.
                if (GameDataManager.GameData.EnergyOffsetPosition != Vector2.zero)
                {
                    ThisBuilding = VB.Init.NextBuilding;
                }

                break;
            case GameState.MoveBuildingForNextJump:

                // After pickup the iTween flight owns the position, so the building is no longer
                // followed.
                if (!IsCollision)
                {
                    if (gameObject.activeSelf)
                    {
                        // Example: building at (300, 120) with offset (40, 60) puts the ball at
                        // (340, 180).
                        Position = ThisBuilding.Position + GameDataManager.GameData.EnergyOffsetPosition;
                    }
                }
                
                break;
        }
        
        // The timer ticks every frame, whatever the game state.
        DisappearEnergyBall();

        // Deactivation waits for the hide animation, which the timer or pickup starts, to reach
        // its last frame as GameHelper reports it.
        if (gameObject.activeSelf && GameHelper.Init.IsLastFrame(stateName, am_Energy, 1))
        {
            EnergyHide();
        }
    }

    /// <summary>
    /// Unity原生Function：碰撞偵測
    /// </summary>
    /// <param name="collider"></param>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Matching is by GameObject name, so renaming the character object stops pickups.
        if (collider.gameObject.name == "character")
        {
            IsCollision = true;
            // Clearing the shared offset stops Ready from retargeting and keeps the ball hidden on
            // the next Init.
            GameDataManager.GameData.EnergyOffsetPosition = Vector2.zero;
            am_Energy.SetTrigger("to_stop");
            BGMController.Init.PlayOneShot(character_getenergy);

            // iTween moves the ball for 0.6 s to a point 10 units right of the score label's world
            // position. It then calls EnergyHide by name on this object, so renaming EnergyHide
            // breaks the callback.
            Hashtable args = new Hashtable();
            args.Add("easetype", iTween.EaseType.easeInQuad);
            args.Add("time", 0.6f);
            args.Add("position", lb_energy_value.position + new Vector3(10, 0, 0));
            args.Add("oncomplete", "EnergyHide");
            args.Add("oncompletetarget", gameObject);
            iTween.MoveTo(gameObject, args);
            StartCoroutine(UpEnergy());
            // The alpha fade matches the 0.6 s flight, so the ball vanishes as it arrives.
            im_Energy.CrossFadeAlpha(0, 0.6f, false);
        }
    }
    #endregion

    #region 自定義
    /// <summary>
    /// 產生能量球
    /// </summary>
    public void ProduceEnergy()
    {
        // Clearing the flag lets IsProduceEnergy roll once for this call.
        IsRandomProduce = false;

        // An active ball is not replaced; a new one appears only after the previous one is hidden.
        if (!gameObject.activeSelf && this.IsProduceEnergy())
        {                  
            timeHelperForDisappear.Enable();
            timeHelperForDisappear.ControlTime = RandomDisappearTime;            
            // RandomPosition reads ThisBuilding, so it must be set before RandomPosition is
            // called.
            ThisBuilding = VB.Init.NextBuilding;
            IsCollision = false;           
            RandomPosition();
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 能量球是否出現
    /// </summary>
    /// <returns></returns>
    private bool IsProduceEnergy()
    {
        // Only the first call after IsRandomProduce is cleared can return true; later calls fall
        // through to false.
        if (!IsRandomProduce)
        {
            IsRandomProduce = true;
            bool isRandomArea = false;

            #region 角色飛出左邊界無預警出現能量球設定            
            if (GameDataManager.GameData.JumpBuildingCount == 0)
            {
                isRandomArea = true;
            }
            else
            {
                // Example: SuspensionPoint.x = 400 gives a threshold of -(400 - 160) = -240, so a
                // ball can spawn only if the next building's x is below -240.
                isRandomArea = VB.Init.NextBuilding.Position.x < -(VB.Init.CharacterScript.SuspensionPoint.x - 160);
            }           
            #endregion

            #region 如果跳出邊界無預警出現能量球機率
            if (isRandomArea)
            {
                // Before the difficulty's minimum jump count is reached, no ball spawns even
                // inside the area.
                if (GameDataManager.GameData.JumpBuildingCount < VB.Init.CurrentDiffculty.AfterBuildingCountAppearEnergyBall) return false;
                int random = Random.Range(0, 10000);

                // The integer Random.Range(0, 10000) yields 0..9999. With EnergyBallProbability =
                // 5 the test passes for 0..500, which is 501 values, about 5 %.
                if (random <= VB.Init.CurrentDiffculty.EnergyBallProbability * 100)
                    return true;
            }
            #endregion
        }
         
        return false;
    }

    /// <summary>
    /// 圓弧-給定X求Y(第三象限-Y為負)
    /// </summary>
    /// <param name="X"></param>
    /// <returns></returns>
    private float MoveYBottomWhereXOnAngle(float X)
    {
        // Gives the lower half of the circle centred on SuspensionPoint with radius RopeLength: y
        // = cy - sqrt(r² - (x - cx)²). Example: centre (200, 500), r = 300, x = 380 gives 500 -
        // sqrt(90000 - 32400) = 500 - 240 = 260. If |x - cx| > r, the square root gives NaN.
        float Y = VB.Init.CharacterScript.SuspensionPoint.y - Mathf.Sqrt(Mathf.Pow(VB.Init.CharacterScript.RopeLength, 2) - Mathf.Pow(X - VB.Init.CharacterScript.SuspensionPoint.x, 2));
        return Y;
    }    

    /// <summary>
    /// 隨機設定能量球位置
    /// </summary>
    private void RandomPosition()
    {
        #region 有寫死值未調整區域
        int minX = (int)(VB.Init.CharacterScript.LeftBuildingEndPosition.x - ThisBuilding.Width / 2) + 10;
        int maxX = (int)VB.Init.CharacterScript.MinRopeTailPoint.x;
        int minY = (int)ThisBuilding.HeightAtLeft;
        int maxY = (int)VB.Init.CharacterScript.MaxRopeTailPoint.y;

        // The integer overload of Random.Range excludes the max, so randomX lies in minX..maxX-1
        // and randomY in minY..maxY-1.
        float randomX = Random.Range(minX, maxX);
        float randomY = Random.Range(minY, maxY);        
        #endregion

        // Past MaxRopeTailPoint.x the Y roll is redrawn with the arc's lower Y at that X as its
        // upper bound.
        if (randomX >= VB.Init.CharacterScript.MaxRopeTailPoint.x)
        {            
            float angleMinY = this.MoveYBottomWhereXOnAngle(randomX);
            randomY = Random.Range(minY, (int)angleMinY);

            // If the ball lands within 45 of the arc, it is set exactly 45 below the arc and then
            // moved 35 left, or 35 down when X is not past LeftBuildingEndPosition.x.
            if (angleMinY - randomY <= 45)
            {
                randomY = angleMinY - 45;

                if (randomX > VB.Init.CharacterScript.LeftBuildingEndPosition.x)
                { 
                    randomX -= 35;
                }
                else
                {
                    randomY -= 35;
                }               
            }
        }
        else if (VB.Init.CharacterScript.MaxRopeTailPoint.x - randomX < 30)
        {
            if (VB.Init.CharacterScript.MaxRopeTailPoint.y - randomY < 65)
            {
                randomX -= 10;
                randomY = VB.Init.CharacterScript.MaxRopeTailPoint.y - 65;
            }
        }
        else if (randomX - minX <= 10)
        {
            // (maxY - minY) / 2 is integer division. Example: minY = 100, maxY = 301 gives 201 / 2
            // = 100, so middleY = 200.
            float middleY = (maxY - minY) / 2 + minY;

            // Near the left edge, a low Y is redrawn from the lower half, so such rolls stay
            // between minY and middleY.
            if (randomY < middleY)
            {
                randomY = Random.Range(minY, (int)middleY);
            }
        }

        // Converts to an offset: X relative to LeftBuildingEndPosition.x, Y relative to the
        // building's HeightAtLeft. Update adds this offset to ThisBuilding.Position.
        randomX = randomX - VB.Init.CharacterScript.LeftBuildingEndPosition.x;
        randomY = randomY - minY;

        GameDataManager.GameData.EnergyOffsetPosition = new Vector2(randomX, randomY);
    }

    /// <summary>
    /// 將消失計時器歸0，並將EnergyBall設定為消失狀態
    /// </summary>
    private void DisappearEnergyBall()
    {
        // The null check covers frames before Start has built the timer.
        if (timeHelperForDisappear != null && timeHelperForDisappear.Run(Time.deltaTime))
        {
            am_Energy.SetTrigger("to_hide");
            // Disabling stops the to_hide trigger from firing again on later frames. EnergyHide
            // runs once Update sees the animation's last frame.
            timeHelperForDisappear.Disable();
        }
    }

    /// <summary>
    /// 上升資源(Coroutine)
    /// </summary>
    /// <returns></returns>
    private IEnumerator UpEnergy()
    {
        // The count rises 0.25 s into the 0.6 s flight, before the ball reaches the label.
        yield return new WaitForSeconds(0.25f);
        GameDataManager.GameData.TotalEnergyBallCount++;
        lbEnergyValue.text = GameDataManager.GameData.TotalEnergyBallCount.ToString(); //更新顯示能量數
        // Shows a "+1" rise on the label's effect text.
        lbEnergyBase.SetEffect(1, true);        
    }

    /// <summary>
    /// 隱藏
    /// </summary>
    private void EnergyHide()
    {
        // Reached from the iTween oncomplete and from Update's last-frame check.
        gameObject.SetActive(false);
        //回歸初始位置(最初位置是遊戲藏起來)
        Position = new Vector2(-100, -100);
    }
    #endregion
}
