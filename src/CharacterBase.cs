/*
 * Drives a rope-swinging character through a per-frame state machine kept in
 * GameDataManager.GameData.CharacterState. Update moves the character for the current state, and
 * ChangeState runs the one-time entry work for a new state before recording it. Entering Walking
 * works out the rope geometry from the current and next buildings. CastRope then grows the rope,
 * Jumping swings the rope tail along a circle, and Falling or Collision drop the character under
 * growing gravity until it leaves the screen and becomes Dead. FlyUp and a revived Falling follow
 * Bezier curves through moveHelper. OnCollisionEnter2D sorts contacts with the next building into
 * Landing or Collision, and Landing scores through CalculateScore and ProduceLanding, whose effect
 * objects Update hides once their animations end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CharacterBase : MonoBehaviour
{
    #region AudioClip variable
    /// <summary>
    /// Clips are set in the inspector and played through BGMController.Init.PlayOneShot on state
    /// entries, on landings and on death.
    /// </summary>
    public AudioClip character_castrope;
    public AudioClip character_die;
    public AudioClip character_jump;
    public AudioClip character_flyup;
    public AudioClip character_collision;
    public AudioClip character_danger;
    public AudioClip character_good;
    public AudioClip character_ok;
    public AudioClip character_perfect;
    #endregion

    /// <summary>
    /// ChangeState(Walking) sets the IsWalk trigger only when GameHelper.Init.IsAnimatorClip does
    /// not report this clip as the one playing.
    /// </summary>
    private const string DefaultStateName = "Base Layer.character_walking";

    /// <summary> Character Status Animation </summary>
    private Animator CharacterAnimator;
    /// <summary>
    /// Found scene-wide by the name "line" in Start, not as a child; it is visible only while the
    /// rope is cast and swung, and entering Falling hides it.
    /// </summary>
    private GameObject go_Line;
    /// <summary>
    /// The child effect objects are looked up in Start, each with the Animator listed below it;
    /// Update deactivates each one when its animator's normalizedTime reaches 1.
    /// </summary>
    private GameObject go_First_swing_bonus;
    private GameObject go_Jump_center_bonus;
    private GameObject go_Jump_center_near_bonus;
    private GameObject go_Jump_danger_bonus;
    private GameObject go_Jump_score;
    private GameObject go_Dust;
    private GameObject go_Effect;
    private Animator am_Swing;
    private Animator am_Center;
    private Animator am_Near;
    private Animator am_Danger;
    private Animator am_Dust;
    private Animator am_Effect;

    /// <summary> Object Link In Scene </summary>
    public RectTransform RectTrans { get; set; }
    /// <summary>
    /// While casting, the pivot is (1,0.5) with the anchored position at RopeTail, so the rope
    /// grows out from the hand; entering Jumping switches the pivot to (0,0.5) and adds
    /// SuspensionPoint - RopeTail to the position, which puts the pivot at SuspensionPoint.
    /// </summary>
    private RectTransform RectTransLine;
    public BoxCollider2D Collider { get; set; }
    public Rigidbody2D Rigid { get; set; }

    /// <summary>
    /// All positions in this class are UI anchored coordinates of the character's RectTransform,
    /// not world coordinates.
    /// </summary>
    public Vector2 Position
    {
        get { return RectTrans.anchoredPosition; }
        set { RectTrans.anchoredPosition = value; }
    }
    public float Width
    {
        get { return RectTrans.sizeDelta.x; }
    }
    public float Height
    {
        get { return RectTrans.sizeDelta.y; }
    }
    /// <summary>
    /// CWidth/CHeight come from the collider, while Width/Height come from the rect size; the two
    /// can differ.
    /// </summary>
    public float CWidth
    {
        get { return Collider.size.x; }
    }
    public float CHeight
    {
        get { return Collider.size.y; }
    }

    /// <summary>
    /// These are snapshotted in Awake (rect width, collider height) and used for every building
    /// offset, so later size changes do not move the walking bounds.
    /// </summary>
    public float WalkingWidth { get; private set; }
    public float WalkingHeight { get; private set; }
    public Vector2 RightBuildingEndPosition { get; set; }
    public Vector2 LeftBuildingEndPosition { get; set; }
    public Vector2 OffsetToBuilding { get; set; }
    /// <summary>
    /// MaxDistanceOnBuildingLeft is the second bound passed to Clamp while walking;
    /// MinDistanceOnBuildingLeft is the cast spot where the rope is thrown.
    /// </summary>
    public Vector2 MaxDistanceOnBuildingLeft { get; set; }
    public Vector2 MinDistanceOnBuildingLeft { get; set; }

    /// <summary>
    /// SpeedX is reset to 0 when Jumping starts and is built up by the swing acceleration; Falling
    /// reuses it as the launch velocity.
    /// </summary>
    public float SpeedX { get; set; }

    /// <summary>
    /// RopeLength is the distance from RopeTail to SuspensionPoint, fixed on Walking entry;
    /// CurrentRopeLength climbs toward it during CastRope.
    /// </summary>
    public float RopeLength { get; set; }
    public float CurrentRopeLength { get; set; }
    public Vector2 RopeTail { get; set; }
    public Vector2 SuspensionPoint { get; set; }
    public Vector2 MinRopeTailPoint { get; set; }
    /// <summary>
    /// MaxRopeTailPoint mirrors RopeTail across SuspensionPoint.x; for example, a tail at x=300
    /// with the pivot at x=400 gives 300 - (-100)*2 = 500.
    /// </summary>
    public Vector2 MaxRopeTailPoint { get; set; }

    /// <summary>
    /// Grows by CHARACTER_OFFSET_SPEED per second while walking and is subtracted from x, so the
    /// character drifts left until the clamp stops it.
    /// </summary>
    public float WalkingOffsetX { get; set; }

    /// <summary>
    /// Set when the FlyUp curve completes, so that Falling follows a second curve to the next
    /// building instead of dropping; Landing and Shake clear it.
    /// </summary>
    private bool IsRevive;
    /// <summary>
    /// Latch that lets each downward pass of the rope tail count once; it re-arms only after the
    /// tail rises again.
    /// </summary>
    public bool IsCalcJumpTime { get; set; }
    /// <summary>
    /// Frames since entering Falling or Collision; the per-frame drop grows linearly with it, which
    /// gives an accelerating fall.
    /// </summary>
    public int UpdateCount { get; set; }
    /// <summary>
    /// Counts downward passes of the swing; ProduceLanding adds the first-swing bonus only when it
    /// is exactly 1.
    /// </summary>
    public int SwingCountPreJump { get; set; }
    public int LoopCount { get; set; }
    /// <summary>
    /// Set by CalculateScore for the last scoring band or beyond, which makes Landing divert into
    /// Shake.
    /// </summary>
    public bool IsJumpDangerEffect { get; set; }
    public bool IsCalcJumpOutRange { get; set; }
    /// <summary>
    /// Animator state path of the current state; for example, Jumping gives "Base
    /// Layer.character_jumping".
    /// </summary>
    private string StateName;
    /// <summary>
    /// Seconds since the current Bezier curve started; because t advances by WaitingTime * AddSpeed
    /// each frame, the motion speeds up over time.
    /// </summary>
    private float WaitingTime;
    /// <summary>
    /// Holds the curve's control points (Vector2s), parameter t and step factor AddSpeed; FlyUp and
    /// the revived Falling each replace the points and reset t.
    /// </summary>
    private BezierCurves moveHelper;
    /// <summary>
    /// The landing x offset from the next building's position, kept so that the next walk starts
    /// where the character landed; CastRope clears it.
    /// </summary>
    private Vector2 OffsetPosition;
    /// <summary>
    /// The absolute value of its x is matched against the next building's width bands in
    /// CalculateScore.
    /// </summary>
    private Vector2 OffsetScorePosition;


    /// <summary>
    /// 執行初始化。
    /// </summary>
    public void Init()
    {
        /// Deactivate Animation
        go_Line.SetActive(false);
        // Init reads objects found in Start, so it cannot run before Start has filled these
        // fields.
        go_First_swing_bonus.SetActive(false);
        go_Jump_center_bonus.SetActive(false);
        go_Jump_center_near_bonus.SetActive(false);
        go_Jump_danger_bonus.SetActive(false);
        go_Dust.SetActive(false);
        go_Effect.SetActive(false);
        go_Jump_score.SetActive(false);

        // Clearing the offsets makes the next walk start from the building's reference point
        // rather than from an old landing spot.
        OffsetPosition = Vector2.zero;
        OffsetToBuilding = Vector2.zero;
        WalkingOffsetX = 0;

        /// Reset Animation
        CharacterAnimator.ResetTrigger("IsWalk");
        CharacterAnimator.ResetTrigger("IsCastrope");
        CharacterAnimator.ResetTrigger("IsJump");
        CharacterAnimator.ResetTrigger("IsFall");
        CharacterAnimator.ResetTrigger("IsLand");
        CharacterAnimator.ResetTrigger("IsShake");
        CharacterAnimator.ResetTrigger("IsCollision");
        CharacterAnimator.ResetTrigger("IsFlyup");

        // Resets the "isdefault" trigger on only the four bonus animators, not on dust or effect.
        am_Swing.ResetTrigger("isdefault");
        am_Center.ResetTrigger("isdefault");
        am_Near.ResetTrigger("isdefault");
        am_Danger.ResetTrigger("isdefault");
    }

    /// <summary>
    /// Caches components on this same object; AddSpeed 0.01 is only a starting value, because
    /// entering Falling or FlyUp overwrites it.
    /// </summary>
    private void Awake()
    {
        /// Get Parent Object Or Itself Component
        RectTrans = transform.GetComponent<RectTransform>();
        Collider = transform.GetComponent<BoxCollider2D>();
        Rigid = transform.GetComponent<Rigidbody2D>();
        CharacterAnimator = transform.GetComponent<Animator>();
        moveHelper = new BezierCurves();
        moveHelper.AddSpeed = 0.01f;
        WalkingWidth = Width;
        WalkingHeight = CHeight;
    }

    /// <summary>
    /// transform.Find returns null for a missing child, and the chained .gameObject then throws, so
    /// every child name must exist.
    /// </summary>
    private void Start()
    {
        /// Get Child Object Component
        go_Line = GameObject.Find("line");
        RectTransLine = go_Line.transform.GetComponent<RectTransform>();

        /// First Swing Animation
        go_First_swing_bonus = transform.Find("first_swing_bonus").gameObject;
        am_Swing = go_First_swing_bonus.GetComponent<Animator>();

        /// Jump In The Center  Animation
        go_Jump_center_bonus = transform.Find("jump_center_bonus").gameObject;
        am_Center = go_Jump_center_bonus.GetComponent<Animator>();

        /// Jump Near The Center Animation
        go_Jump_center_near_bonus = transform.Find("jump_center_near_bonus").gameObject;
        am_Near = go_Jump_center_near_bonus.GetComponent<Animator>();

        /// Jump In Danger Animation
        go_Jump_danger_bonus = transform.Find("jump_danger_bonus").gameObject;
        am_Danger = go_Jump_danger_bonus.GetComponent<Animator>();

        /// Jump Dust Animation
        go_Dust = transform.Find("dust").gameObject;
        am_Dust = go_Dust.GetComponent<Animator>();

        /// Jump Effect Animation
        go_Effect = transform.Find("effect").gameObject;
        am_Effect = go_Effect.GetComponent<Animator>();

        go_Jump_score = transform.Find("jump_score").gameObject;

        Init();
    }

    /// <summary>
    /// With the game paused, neither movement nor effect cleanup runs.
    /// </summary>
    private void Update()
    {
        if (Time.timeScale == 0)
        {
            return;
        }

        switch (GameDataManager.GameData.CharacterState)
        {
            case CharacterState.Walking:
                WalkingOffsetX += VB.Init.CurrentDiffculty.CHARACTER_OFFSET_SPEED * Time.deltaTime;
                // The position is the building position plus the landing offset, lowered by half
                // the walking height and the building's top collision offset and moved left by
                // WalkingOffsetX, then clamped between CurrentBuilding.Position - OffsetToBuilding
                // and MaxDistanceOnBuildingLeft.
                Position = (VB.Init.CurrentBuilding.Position + OffsetPosition - new Vector2(0, WalkingHeight / 2) - new Vector2(WalkingOffsetX, VB.Init.CurrentBuilding.CollisionOffsetTop)).Clamp(VB.Init.CurrentBuilding.Position - OffsetToBuilding, MaxDistanceOnBuildingLeft);
                if (VB.Init.CurrentBuilding.WillMoveOut)
                {
                    // The rope is cast only once the building is moving out and the character is
                    // within 2 units of the cast spot.
                    if (Mathf.Abs((Position - MinDistanceOnBuildingLeft).magnitude) < 2)
                    {
                        ChangeState(CharacterState.CastRope);
                    }
                }
                break;
            case CharacterState.CastRope:
                // Casting waits until the cast animation reaches its last frame.
                if (IsLastFrame())
                {
                    // Runs once per cast: shows the line, plays the sound and aims it. shotAngle
                    // is the rope's angle from vertical; a tail straight below the pivot gives 0,
                    // so the rotation is 90° clockwise and the line, which extends left of its
                    // right-end pivot, points straight up.
                    if (!go_Line.activeSelf)
                    {
                        go_Line.SetActive(true);
                        BGMController.Init.PlayOneShot(character_castrope);

                        float shotAngle = Mathf.Atan((RopeTail.x - SuspensionPoint.x) / (SuspensionPoint.y - RopeTail.y));
                        RectTransLine.pivot = new Vector2(1, 0.5f);
                        RectTransLine.anchoredPosition = RopeTail;
                        RectTransLine.rotation = Quaternion.AngleAxis(90 - (180 / Mathf.PI) * shotAngle, -Vector3.forward);
                    }
                    // Grows by CHARACTER_CAST_SPEED per second; because Clamp returns exactly
                    // RopeLength at the top, the equality test below is reliable.
                    CurrentRopeLength = Mathf.Clamp(CurrentRopeLength + VB.Init.CurrentDiffculty.CHARACTER_CAST_SPEED * Time.deltaTime, 2, RopeLength);
                    RectTransLine.sizeDelta = new Vector2(CurrentRopeLength, 2);
                    if (CurrentRopeLength == RopeLength)
                    {
                        ChangeState(CharacterState.Jumping);
                    }
                }
                break;
            case CharacterState.Jumping:
                // angle is the rope's angle below horizontal measured from the pivot; a tail left
                // of the pivot gives a negative value, and adding 180 makes the line point
                // down-left.
                float angle = Mathf.Atan((SuspensionPoint.y - RopeTail.y) / (RopeTail.x - SuspensionPoint.x));
                float angleDeg = ((180 / Mathf.PI) * angle);
                if (angleDeg < 0)
                    angleDeg += 180;

                RectTransLine.localRotation = Quaternion.AngleAxis(angleDeg, -Vector3.forward);
                // The character hangs 9 units below the rope end.
                Position = RopeTail - new Vector2(0, 9);

                // Restoring acceleration sin·cos·980: a tail 45° to the right gives 0.5*980 = 490,
                // which makes SpeedX positive and x decrease toward the pivot; directly below the
                // pivot it is 0, and on the left the sign flips.
                float a = Mathf.Sin(angle) * Mathf.Cos(angle) * 9.8f * 100;
                float speed_a = a * Time.deltaTime;
                this.SpeedX += speed_a;

                float x = RopeTail.x - this.SpeedX * Time.deltaTime;
                // Keeps the tail on the lower half of the circle of radius RopeLength around
                // SuspensionPoint.
                float y = SuspensionPoint.y - Mathf.Sqrt(Mathf.Pow(RopeLength, 2) - Mathf.Pow(x - SuspensionPoint.x, 2));
                // Counts a descent moving right; the latch is cleared until y rises above the
                // previous tail height.
                if (x > RopeTail.x && y < RopeTail.y && IsCalcJumpTime)
                {
                    IsCalcJumpTime = false;
                    ++SwingCountPreJump;
                }
                else if (y > RopeTail.y)
                {
                    IsCalcJumpTime = true;
                }

                // Counts a descent moving left; from the second count on, each such pass restarts
                // the paused animation and moves on to the next loop.
                if (x < RopeTail.x && y < RopeTail.y && IsCalcJumpTime)
                {
                    IsCalcJumpTime = false;
                    ++SwingCountPreJump;
                    if (SwingCountPreJump >= 2)
                    {
                        CharacterAnimator.speed = 1;
                        ++LoopCount;
                    }
                }
                else if (y > RopeTail.y)
                {
                    IsCalcJumpTime = true;
                }

                // Pauses the animation at the last frame of loop LoopCount, so it replays only as
                // the swing passes continue.
                if (GameHelper.Init.IsLastFrame(this.StateName, CharacterAnimator, LoopCount))
                {
                    CharacterAnimator.speed = 0;
                }
                RopeTail = new Vector2(x, y);
                break;
            case CharacterState.Falling:
                if (IsRevive)
                {
                    WaitingTime += Time.deltaTime;
                    /*Bezier3*/
                    Position = Vector2.zero;
                    // Evaluates the Bezier curve as the sum of Bernstein weights times the control
                    // points, with degree Count-1; unlike FlyUp, no check on t ends this branch.
                    for (int i = 0; i < moveHelper.Vector2s.Count; i++)
                    {
                        Position += moveHelper.BernsteinWeight(i, moveHelper.Vector2s.Count - 1, moveHelper.t) * moveHelper.Vector2s[i];
                    }
                    moveHelper.t += (WaitingTime * moveHelper.AddSpeed);
                    // Reset every frame, so a revived landing never earns the first-swing bonus.
                    SwingCountPreJump = 0;
                }
                else
                {
                    ++UpdateCount;

                    // Carries on the swing's horizontal direction at half speed, with an upward
                    // kick of |SpeedX·sin(shotAngle)| minus gravity 9.8·dt·UpdateCount·1.5; at 60
                    // fps, frame 10 drops about 2.45 units from gravity.
                    float shotAngle = Mathf.Atan((RopeTail.x - SuspensionPoint.x) / (SuspensionPoint.y - RopeTail.y));
                    float speed_x = this.SpeedX * Time.deltaTime / 2;
                    float speed_y = Mathf.Abs(SpeedX * Mathf.Sin(shotAngle)) * Time.deltaTime - 9.8f * Time.deltaTime * UpdateCount * 5 * 0.3f;

                    speed_x = Position.x - speed_x;
                    speed_y = Position.y + speed_y;

                    // Wind and gravity levels shift the character by 0.3 units each per frame.
                    Position = new Vector2(speed_x + VB.Init.CurrentWindLevel * 0.3f, speed_y + VB.Init.CurrentGravityLevel * 0.3f);
                    // Death comes only once the character is more than 20 units past a full height
                    // below zero.
                    if (Position.y < -(Height + 20))
                    {
                        BGMController.Init.PlayOneShot(character_die);
                        ChangeState(CharacterState.Dead);
                    }
                }
                break;
            case CharacterState.Landing:
                break;
            case CharacterState.Shake:
                break;
            case CharacterState.Collision:
                // The same growing gravity drop as Falling, with no horizontal motion.
                ++UpdateCount;
                float drop = Time.deltaTime * 9.8f * UpdateCount * 5 * 0.3f;
                Position = new Vector2(Position.x, Position.y - drop);
                if (Position.y < -(Height + 20))
                {
                    ChangeState(CharacterState.Dead);
                }
                break;
            case CharacterState.FlyUp:
                WaitingTime += Time.deltaTime;
                /*Bezier3*/
                Position = Vector2.zero;
                for (int i = 0; i < moveHelper.Vector2s.Count; i++)
                {
                    Position += moveHelper.BernsteinWeight(i, moveHelper.Vector2s.Count - 1, moveHelper.t) * moveHelper.Vector2s[i];
                }
                moveHelper.t += (WaitingTime * moveHelper.AddSpeed);
                // When the curve finishes, the character is marked revived and enters Falling,
                // whose entry builds the second curve from the current position.
                if (moveHelper.t >= 1)
                {
                    IsRevive = true;
                    ChangeState(CharacterState.Falling);
                }
                break;
            case CharacterState.Dead:
                break;
            default:
                break;
        }

        /// Stop playing animation
        if (go_First_swing_bonus.activeSelf)
        {
            // Each effect is hidden once its clip reaches normalizedTime 1; dust also hides
            // jump_score, because an Ok landing shows both together.
            if (am_Swing.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                go_First_swing_bonus.SetActive(false);
        }
        if (go_Jump_center_bonus.activeSelf)
        {
            if (am_Center.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                go_Jump_center_bonus.SetActive(false);
        }
        if (go_Jump_center_near_bonus.activeSelf)
        {
            if (am_Near.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                go_Jump_center_near_bonus.SetActive(false);
        }
        if (go_Jump_danger_bonus.activeSelf)
        {
            if (am_Danger.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                go_Jump_danger_bonus.SetActive(false);
        }
        if (go_Dust.activeSelf)
        {
            if (am_Dust.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                go_Dust.SetActive(false);
                if (go_Jump_score.activeSelf)
                    go_Jump_score.SetActive(false);
            }
        }
        if (go_Effect.activeSelf)
        {
            if (am_Effect.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
                go_Effect.SetActive(false);
        }
    }

    /// <summary>
    /// Only contact with VB.Init.NextBuilding counts, and only the first two contact points are
    /// examined.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<BuildingBase>() == VB.Init.NextBuilding)
        {
            ContactPoint2D[] contactPoint = collision.contacts;
            if (contactPoint.Length == 1)
            {
                // A single contact at or right of the building's x position counts as a collision;
                // one left of it is ignored.
                if (contactPoint[0].point.x < VB.Init.NextBuilding.Position.x)
                {
                    /// 肚子着地，不予計算    
                }
                else
                {
                    /// 腳著地，從建築邊角上彈，後退       
                    ChangeState(CharacterState.Collision);
                }
            }
            else
            {
                // With two contacts, a vertical spread over 3 means a side hit (Collision if
                // either point is right of centre, Landing otherwise); a flat pair closer than 3
                // apart horizontally is a Collision, and a wider flat pair is a Landing.
                if (Mathf.Abs(contactPoint[0].point.y - contactPoint[1].point.y) > 3)
                {
                    if (contactPoint[0].point.x > VB.Init.NextBuilding.Position.x || contactPoint[1].point.x > VB.Init.NextBuilding.Position.x)
                    {
                        /// 頭撞到遊戲宣告結束
                        ChangeState(CharacterState.Collision);                       
                    }                    
                    else
                    {
                        /// 身體掛在上面待認定
                        ChangeState(CharacterState.Landing);
                    }
                }
                else if (Mathf.Abs(contactPoint[0].point.x - contactPoint[1].point.x) < 3)
                {
                    /// 垂直著地
                    ChangeState(CharacterState.Collision);
                }
                else
                {
                    ChangeState(CharacterState.Landing);
                }
            }                      
            // Every contact with the next building stops physics, including an ignored single
            // contact; the next Walking or FlyUp entry turns it back on.
            Rigid.isKinematic = true;
        }
    }   
    /// <summary>
    /// 改變角色狀態
    /// </summary>
    /// <param name="state">新的狀態</param>
    public void ChangeState(CharacterState state)
    {
        // Re-entering the current state does nothing, so entry work never runs twice; speed is
        // restored because Jumping may have paused the animator.
        if (GameDataManager.GameData.CharacterState == state)
            return;

        CharacterAnimator.speed = 1;

        switch (state)
        {
            case CharacterState.Walking:
                if (!GameHelper.Init.IsAnimatorClip(DefaultStateName, CharacterAnimator))
                    CharacterAnimator.SetTrigger("IsWalk");
                // The building references move forward only when leaving a real state; the first
                // walk from None keeps the ones already set.
                if (GameDataManager.GameData.CharacterState != CharacterState.None)
                {
                    /// Change Building
                    VB.Init.PreviousBuilding = VB.Init.BuildingScript[0];
                    VB.Init.CurrentBuilding = VB.Init.BuildingScript[1];
                    VB.Init.NextBuilding = VB.Init.BuildingScript[2];
                }

                // Building ends are fixed at x=160 and x=640. For example, width 200, walking
                // width 40, CollisionOffsetLeft 2, top 5 and walking height 60 give
                // OffsetToBuilding (80,-30)+(10,5) = (90,-25), so the cast spot is (550,
                // HeightAtRight+25).
                LeftBuildingEndPosition = new Vector2(160, VB.Init.CurrentBuilding.HeightAtLeft);
                RightBuildingEndPosition = new Vector2(640, VB.Init.CurrentBuilding.HeightAtRight);
                OffsetToBuilding = new Vector2((VB.Init.CurrentBuilding.Width - WalkingWidth) / 2, -WalkingHeight / 2) + new Vector2(12 - VB.Init.CurrentBuilding.CollisionOffsetLeft, VB.Init.CurrentBuilding.CollisionOffsetTop);
                MinDistanceOnBuildingLeft = RightBuildingEndPosition - OffsetToBuilding;
                MaxDistanceOnBuildingLeft = RightBuildingEndPosition + new Vector2((VB.Init.CurrentBuilding.Width - WalkingWidth) / 2, -WalkingHeight / 2) + OffsetPosition * 2;

                // The pivot x is the midpoint of the two values; with current width 200, next
                // width 120 and walking width 40, this gives 560 and 120, so the pivot is at
                // x=340, with y at the top of the screen.
                var suspensionPointX = 640 - (VB.Init.CurrentBuilding.Width - WalkingWidth) / 2;
                var nextBuildingCenterX = 160 - (VB.Init.NextBuilding.Width - WalkingWidth) / 2;

                SuspensionPoint = new Vector2(Mathf.Min(suspensionPointX, nextBuildingCenterX) + Mathf.Abs(suspensionPointX - nextBuildingCenterX) / 2, Config.ScreenHeight);
                // The rope starts at the hand offset from the cast spot, and its length is fixed
                // here for the whole cast and swing.
                RopeTail = MinDistanceOnBuildingLeft + Config.CHARACTER_CastRope_Hand_Position;

                RopeLength = Vector2.Distance(RopeTail, SuspensionPoint);
                MinRopeTailPoint = new Vector2(this.SuspensionPoint.x, this.RopeLength);
                MaxRopeTailPoint = new Vector2(this.RopeTail.x - (this.RopeTail.x - this.SuspensionPoint.x) * 2, this.RopeTail.y);

                /// Reset variable every time in walking state.
                this.UpdateCount = 0;

                // The swing counters are reset on every walk so that each jump scores its own
                // swings.
                IsCalcJumpTime = true;
                this.SwingCountPreJump = 0;

                // Physics is re-enabled for the coming walk and jump, and energy is produced on
                // each Walking entry.
                Rigid.isKinematic = false;
                /*Energy Increase Function*/
                VB.Init.EnergyScript.ProduceEnergy();
                break;
            case CharacterState.CastRope:
                // Snaps the character to the cast spot and clears the walking offsets so the next
                // walk starts fresh.
                Position = MinDistanceOnBuildingLeft;
                WalkingOffsetX = 0;
                OffsetPosition = Vector2.zero;
                CharacterAnimator.SetTrigger("IsCastrope");
                break;
            case CharacterState.Jumping:
                // LoopCount starts at 1, so the first pause comes at the end of the jump clip's
                // first loop.
                SpeedX = 0f;
                CurrentRopeLength = 0;
                LoopCount = 1;
                RectTransLine.pivot = new Vector2(0, 0.5f);
                RectTransLine.anchoredPosition += new Vector2(-(RopeTail.x - SuspensionPoint.x), SuspensionPoint.y - RopeTail.y);
                BGMController.Init.PlayOneShot(character_jump);
                CharacterAnimator.SetTrigger("IsJump");
                break;
            case CharacterState.Falling:
                // The rope is hidden on every fall; a revived fall uses a 6-point curve that
                // descends toward the next building's score point and ends 10 units above its top.
                go_Line.SetActive(false);
                if (IsRevive)
                {
                    WaitingTime = 0;
                    moveHelper.t = 0;
                    moveHelper.AddSpeed = 0.08f;
                    var point = VB.Init.NextBuilding.Position;
                    // Heights step down as the divisor shrinks; with a screen height of 960 and a
                    // building y of 300, the points sit at about 593, 548, 489, 410 and finally
                    // 310.
                    moveHelper.Vector2s = new List<Vector2>
                    {
                        Position,                                                                       
                        new Vector2(point.x + (SuspensionPoint.x - 140 - point.x) / 2, Config.ScreenHeight - (Config.ScreenHeight - point.y)/1.8f),                       
                        new Vector2(point.x - VB.Init.NextBuilding.PositionToScoreXDistance + 40, Config.ScreenHeight - (Config.ScreenHeight - point.y)/1.6f),                        
                        new Vector2(point.x - VB.Init.NextBuilding.PositionToScoreXDistance + 20, Config.ScreenHeight - (Config.ScreenHeight - point.y)/1.4f),                       
                        new Vector2(point.x - VB.Init.NextBuilding.PositionToScoreXDistance + 10, Config.ScreenHeight - (Config.ScreenHeight - point.y)/1.2f),                       
                        new Vector2(point.x - VB.Init.NextBuilding.PositionToScoreXDistance, point.y + 10)
                    };
                }
                else
                {
                    // An ordinary fall clears IsNeedRestore, which Landing sets again.
                    GameDataManager.GameData.IsNeedRestore = false;
                }

                UpdateCount = 0;
                CharacterAnimator.SetTrigger("IsFall");
                break;
            case CharacterState.Landing:
                IsRevive = false;
                
                // Places the feet on the next building's top: its y plus half the collider height,
                // minus its top collision offset.
                var fallPosY = VB.Init.NextBuilding.Position.y + CHeight / 2 - VB.Init.NextBuilding.CollisionOffsetTop;
                Position = new Vector2(Position.x, fallPosY);

                // The offset from the building is kept for the next walk, and the score offset
                // adds the building's distance to its score point.
                OffsetPosition = new Vector2(Position.x - VB.Init.NextBuilding.Position.x, 0);
                OffsetScorePosition = new Vector2(OffsetPosition.x + VB.Init.NextBuilding.PositionToScoreXDistance, 0);

                VB.Init.IsCheckWind = true;
                VB.Init.IsCheckGravity = true;                
                GameDataManager.GameData.JumpBuildingCount++;

                GameDataManager.GameData.IsNeedRestore = true;
                
                var standingIndex = CalculateScore(OffsetScorePosition.x);
                ProduceLanding((LandingCategory)standingIndex);
                // In a danger landing, the nested ChangeState records Shake and the return skips
                // the lines at the end, so Landing is never stored as the state.
                if (IsJumpDangerEffect)
                {
                    ChangeState(CharacterState.Shake);
                    return;
                }
                else
                {
                    CharacterAnimator.SetTrigger("IsLand");
                }
                break;
            case CharacterState.Shake:
                IsRevive = false;
                var shakePosY = VB.Init.NextBuilding.Position.y + CHeight / 2 - VB.Init.NextBuilding.CollisionOffsetTop;                
                // A landing beyond every band is nudged 4 units left.
                Position = new Vector2((IsCalcJumpOutRange) ? (Position.x - 4) : Position.x, shakePosY);                
                CharacterAnimator.SetTrigger("IsShake");
                break;
            case CharacterState.Collision:
                UpdateCount = 0;
                BGMController.Init.PlayOneShot(character_collision);
                CharacterAnimator.SetTrigger("IsCollision");
                break;
            case CharacterState.FlyUp:
                WaitingTime = 0;
                // Starts half a height below the screen, 150 to the right of the pivot, so the 7
                // control points lift the character up and over to the next building.
                Position = new Vector2(SuspensionPoint.x + 150, -Height / 2);

                var finalPoint = VB.Init.NextBuilding;
                moveHelper.t = 0;
                // A slower step than the revived fall's 0.08, so the rise takes longer.
                moveHelper.AddSpeed = 0.02f;
                moveHelper.Vector2s = new List<Vector2>
                {
                    Position,
                    new Vector2(finalPoint.Position.x + (SuspensionPoint.x + 150 - finalPoint.Position.x) / 2, Config.ScreenHeight - (Config.ScreenHeight - finalPoint.Position.y) / 1.6f),
                    new Vector2(finalPoint.Position.x + (SuspensionPoint.x + 100 - finalPoint.Position.x) / 2, Config.ScreenHeight - (Config.ScreenHeight - finalPoint.Position.y) / 1.8f),
                    new Vector2(finalPoint.Position.x + (SuspensionPoint.x + 50 - finalPoint.Position.x) / 2, Config.ScreenHeight - (Config.ScreenHeight - finalPoint.Position.y) / 3f),
                    new Vector2(finalPoint.Position.x + (SuspensionPoint.x - finalPoint.Position.x) / 2, Config.ScreenHeight - (Config.ScreenHeight - finalPoint.Position.y) / 2.5f),
                    new Vector2(finalPoint.Position.x + (SuspensionPoint.x - 50 - finalPoint.Position.x) / 2, Config.ScreenHeight - (Config.ScreenHeight - finalPoint.Position.y) / 2.2f),
                    new Vector2(finalPoint.Position.x + (SuspensionPoint.x - 100 - finalPoint.Position.x) / 2, Config.ScreenHeight - (Config.ScreenHeight - finalPoint.Position.y) / 2)
                };
                BGMController.Init.PlayOneShot(character_flyup);
                Rigid.isKinematic = false;
                CharacterAnimator.SetTrigger("IsFlyup");
                break;
            case CharacterState.Dead:
                // SaveMe is flagged before the scene switches to the SaveMe game state.
                GameDataManager.GameData.SaveMe = true;
                PlayScene.ChangeStateTo(GameState.SaveMe);
                break;
            default:
                break;
        }
        // The lowercased enum name gives the animator path used by the last-frame checks.
        this.StateName = string.Format("{0}{1}", "Base Layer.character_", state.ToString().ToLower());
        // Stored last, so during the switch above, GameData.CharacterState still holds the
        // previous state, which the Walking None check relies on.
        GameDataManager.GameData.CharacterState = state;
    }

    /// <summary>
    /// Checks only the first loop of the current state's clip.
    /// </summary>
    public bool IsLastFrame()
    {
        return GameHelper.Init.IsLastFrame(this.StateName, CharacterAnimator, 1);
    }

    /// <summary>
    /// Picks the width band the landing offset falls into: band 0 is [0, scale[0]) and band i is
    /// [scale[i-1], scale[i]). With scales 10, 25, 40 and 60, an offset of -30 becomes 30 and lands
    /// in band 2; the last difficulty band sets the danger flag.
    /// </summary>
    private int CalculateScore(float offsetScorePosition)
    {
        int index = 0;
        int adding_score = 0;
        IsJumpDangerEffect = false;
        IsCalcJumpOutRange = false;
        // The bands are searched only when the score and width tables have equal lengths;
        // otherwise index stays 0 and no score is added.
        if (VB.Init.CurrentDiffculty.BUILDING_SCALE_SCORE.Length == VB.Init.CurrentDiffculty.BUILDING_WIDTH_VALUE.Length)
        {
            var nextBuilding = VB.Init.NextBuilding;
            offsetScorePosition = Mathf.Abs(offsetScorePosition);

            for (; index < nextBuilding.BuildingWidthScale.Length; index++)
            {
                if (index == 0)
                {
                    if (0 <= offsetScorePosition && offsetScorePosition < nextBuilding.BuildingWidthScale[index])
                    {
                        adding_score = VB.Init.CurrentDiffculty.BUILDING_SCALE_SCORE[index];
                        break;
                    }
                }
                else
                {
                    if (nextBuilding.BuildingWidthScale[index - 1] <= offsetScorePosition && offsetScorePosition < nextBuilding.BuildingWidthScale[index])
                    {
                        if (index == (VB.Init.CurrentDiffculty.BUILDING_SCALE_SCORE.Length - 1))
                        {
                            IsJumpDangerEffect = true;
                        }
                        adding_score = VB.Init.CurrentDiffculty.BUILDING_SCALE_SCORE[index];
                        break;
                    }
                }
            }
        }
        // When no band matched, the index is pulled back to the last band and the landing is
        // flagged as danger and out of range.
        if (index == VB.Init.CurrentDiffculty.BUILDING_SCALE_SCORE.Length)
        {
            index--;
            IsJumpDangerEffect = true;
            IsCalcJumpOutRange = true;
            adding_score = VB.Init.CurrentDiffculty.BUILDING_SCALE_SCORE[index];
        }
        // Adds the band score; the caller casts the returned index to LandingCategory.
        GameDataManager.GameData.TotalScorePerRounds += adding_score;
        return index;
    }

    /// <summary>
    /// Each category shows its bonus object and animation, shows dust or the effect, plays its
    /// sound and adds FIRST_SWING_SCORE when exactly one swing was counted; Perfect also vibrates
    /// when vibration is turned on.
    /// </summary>
    private void ProduceLanding(LandingCategory standingIndex)
    {
        switch (standingIndex)
        {
            case LandingCategory.Perfect:
                go_Jump_center_bonus.SetActive(true);
                am_Center.SetTrigger("iscenter");
                go_Effect.SetActive(true);
                if (SwingCountPreJump == 1)
                {
                    GameDataManager.GameData.TotalScorePerRounds += VB.Init.CurrentDiffculty.FIRST_SWING_SCORE;
                    go_First_swing_bonus.SetActive(true);
                    am_Swing.SetTrigger("isswing_center");
                }
                BGMController.Init.PlayOneShot(character_perfect);
                if (GameDataManager.GameData.IsVibrateOpen)
                {
                    GameHelper.Init.Vibrate();
                }
                break;
            case LandingCategory.Good:
                go_Jump_center_near_bonus.SetActive(true);
                am_Near.SetTrigger("isnear");
                go_Dust.SetActive(true);
                if (SwingCountPreJump == 1)
                {
                    GameDataManager.GameData.TotalScorePerRounds += VB.Init.CurrentDiffculty.FIRST_SWING_SCORE;
                    go_First_swing_bonus.SetActive(true);
                    am_Swing.SetTrigger("isswing_near");
                }
                BGMController.Init.PlayOneShot(character_good);
                break;
            case LandingCategory.Ok:
                // Ok shows jump_score alongside dust, and Update hides both together when the dust
                // clip ends.
                go_Jump_score.SetActive(true);
                go_Dust.SetActive(true);
                if (SwingCountPreJump == 1)
                {
                    GameDataManager.GameData.TotalScorePerRounds += VB.Init.CurrentDiffculty.FIRST_SWING_SCORE;
                    go_First_swing_bonus.SetActive(true);
                    am_Swing.SetTrigger("isswing");
                }
                BGMController.Init.PlayOneShot(character_ok);
                break;
            case LandingCategory.Danger:
                go_Jump_danger_bonus.SetActive(true);
                am_Danger.SetTrigger("isdanger");
                go_Dust.SetActive(true);
                if (SwingCountPreJump == 1)
                {
                    GameDataManager.GameData.TotalScorePerRounds += VB.Init.CurrentDiffculty.FIRST_SWING_SCORE;
                    go_First_swing_bonus.SetActive(true);
                    am_Swing.SetTrigger("isswing_danger");
                }
                BGMController.Init.PlayOneShot(character_danger);
                break;
            default:
                break;
        }
    }
}
