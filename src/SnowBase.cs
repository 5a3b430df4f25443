/*
 * Runs a repeating snowfall in Christmas mode only, in three waves that start at different times.
 * Each wave keeps three parallel lists, GameObject, SnowThis and SpiralCurve, and all three share
 * the same index per flake. Update accumulates seconds and loads a wave once its load time has
 * passed; each frame it moves every flake along its curve. A flake that falls below y = -40 is
 * sent back to the top until the wave's remove time, after which it is destroyed and its slots set
 * to null. Once all three waves hold only null GameObjects, the timer, lists and flags reset and
 * the cycle repeats.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 負責：裝飾FX_Snow
/// 
/// 負責出雪片
/// </summary>
public class SnowBase : MonoBehaviour
{
    /// <summary>
    /// 各種間隔時間
    /// </summary>
    private const int load_time_snow1 = 30, load_time_snow2 = 320, load_time_snow3 = 360;

    /// <summary>
    /// 雪片刪除間隔時間
    /// </summary>
    private const int remove_time_snow1 = 500, remove_time_snow2 = 620, remove_time_snow3 = 740;

    /// <summary>
    /// 雪片數量
    /// </summary>
    private const int count_snow1 = 5, count_snow2 = 10, count_snow3 = 15;

    /// <summary>
    /// 提供產生雪片物件
    /// </summary>
    public GameObject go_Snow;

    /// <summary>
    /// 雪片
    /// </summary>
    private List<GameObject> o_Snow1, o_Snow2, o_Snow3;

    /// <summary>
    /// 雪片
    /// </summary>
    private List<SnowThis> sts_Snow1, sts_Snow2, sts_Snow3;

    /// <summary>
    /// 雪片
    /// </summary>
    private List<SpiralCurve> move_Snow1, move_Snow2, move_Snow3;

    /// <summary>
    /// 雪片載入時間
    /// </summary>
    private float Load_Time_Snow1, Load_Time_Snow2, Load_Time_Snow3;

    /// <summary>
    /// 雪片刪除時間
    /// </summary>
    private float Remove_Time_Snow1, Remove_Time_Snow2, Remove_Time_Snow3;

    /// <summary>
    /// 雪片是否載入
    /// </summary>
    private bool is_Load_Snow1, is_Load_Snow2, is_Load_Snow3;

    /// <summary>
    /// 雪片刪除
    /// </summary>
    private bool is_Remove_Snow1, is_Remove_Snow2, is_Remove_Snow3;

    /// <summary>
    /// 雪片延遲時間
    /// </summary>
    private float delayTimeForSnow = 0.0f;

    /// <summary>
    /// 雪片總數
    /// </summary>
    private int count_snow = 0;

    #region Unity排程

    /// <summary>
    /// Unity原生Function：初始化
    /// </summary>
    private void Start()
    {
        // Outside Christmas mode no times are drawn and Update returns at once, so nothing spawns.
        if (VB.Init.ModeCategory != ModeCategory.Christmas) return;

        // The int overload excludes the max, so wave 1 starts at 30..39 s and wave 2 at 320..329
        // s. Example: wave 1 might load at 34 s and be removed from 505 s.
        this.Load_Time_Snow1 = UnityEngine.Random.Range(load_time_snow1, 40);
        this.Load_Time_Snow2 = UnityEngine.Random.Range(load_time_snow2, 330);
        this.Load_Time_Snow3 = UnityEngine.Random.Range(load_time_snow3, 370);
        this.Remove_Time_Snow1 = UnityEngine.Random.Range(remove_time_snow1, 510);
        this.Remove_Time_Snow2 = UnityEngine.Random.Range(remove_time_snow2, 630);
        // The times are drawn once here and reused in every cycle, because the reset in Update
        // does not redraw them.
        this.Remove_Time_Snow3 = UnityEngine.Random.Range(remove_time_snow3, 750);
    }

    /// <summary>
    /// Unity原生Function：每楨更新
    /// </summary>
    private void Update()
    {
        if (VB.Init.ModeCategory != ModeCategory.Christmas) return;

        // Seconds since the current cycle began, reset to 0 when all waves are cleared.
        delayTimeForSnow += Time.deltaTime;

        #region Snow1
        if (delayTimeForSnow > this.Load_Time_Snow1)
        {
            // The flag ensures each wave is loaded once per cycle.
            if (!is_Load_Snow1)
            {
                LoadSnow(1);
                is_Load_Snow1 = true;
            }

            // The lists are null until the first load.
            if (sts_Snow1 != null && move_Snow1 != null)
            {
                for (int i = 0; i < sts_Snow1.Count; i++)
                {
                    // Removed flakes stay as null entries instead of being taken out, so indexes
                    // in all three lists stay aligned and the loop skips them.
                    if (sts_Snow1[i] != null && move_Snow1[i] != null)
                    {
                        // The SpiralCurve returns the next position from the current one, and the
                        // flake's anchored position is updated each frame.
                        sts_Snow1[i].Position = move_Snow1[i].SlowCircleMove(sts_Snow1[i].Position);

                        // Below -40 the flake is out of view at the bottom.
                        if (sts_Snow1[i].Position.y < -40)
                        {
                            // Before the remove time, fallen flakes are recycled to the top; after
                            // it, they are destroyed one by one as each falls past -40.
                            if (delayTimeForSnow > this.Remove_Time_Snow1)
                            {
                                RemoveSnow(1, i);
                            }
                            else
                            {
                                ResetSnow(1, i);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Snow2
        if (delayTimeForSnow > this.Load_Time_Snow2)
        {
            if (!is_Load_Snow2)
            {
                LoadSnow(2);
                is_Load_Snow2 = true;
            }

            if (sts_Snow2 != null && move_Snow2 != null)
            {
                for (int i = 0; i < sts_Snow2.Count; i++)
                {
                    if (sts_Snow2[i] != null && move_Snow2[i] != null)
                    {
                        sts_Snow2[i].Position = move_Snow2[i].SlowCircleMove(sts_Snow2[i].Position);

                        if (sts_Snow2[i].Position.y < -40)
                        {
                            if (delayTimeForSnow > this.Remove_Time_Snow2)
                            {
                                RemoveSnow(2, i);
                            }
                            else
                            {
                                ResetSnow(2, i);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Snow3
        if (delayTimeForSnow > this.Load_Time_Snow3)
        {
            if (!is_Load_Snow3)
            {
                LoadSnow(3);
                is_Load_Snow3 = true;
            }

            if (sts_Snow3 != null && move_Snow3 != null)
            {
                for (int i = 0; i < sts_Snow3.Count; i++)
                {
                    if (sts_Snow3[i] != null && move_Snow3[i] != null)
                    {
                        sts_Snow3[i].Position = move_Snow3[i].SlowCircleMove(sts_Snow3[i].Position);

                        if (sts_Snow3[i].Position.y < -40)
                        {
                            if (delayTimeForSnow > this.Remove_Time_Snow3)
                            {
                                RemoveSnow(3, i);
                            }
                            else
                            {
                                ResetSnow(3, i);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 刪除完成
        // A wave counts as cleared only when every GameObject slot is null. o_Snow1 is read here;
        // it is non-null because each wave's load time (at most 369 s) comes before its remove
        // time (at least 500 s).
        if (delayTimeForSnow > this.Remove_Time_Snow1)
        {
            is_Remove_Snow1 = true;

            for (int i = 0; i < o_Snow1.Count; i++)
            {
                if (o_Snow1[i] != null)
                {
                    is_Remove_Snow1 = false;
                    break;
                }
            }
        }

        if (delayTimeForSnow > this.Remove_Time_Snow2)
        {
            is_Remove_Snow2 = true;

            for (int i = 0; i < o_Snow2.Count; i++)
            {
                if (o_Snow2[i] != null)
                {
                    is_Remove_Snow2 = false;
                    break;
                }
            }
        }

        if (delayTimeForSnow > this.Remove_Time_Snow3)
        {
            is_Remove_Snow3 = true;

            for (int i = 0; i < o_Snow3.Count; i++)
            {
                if (o_Snow3[i] != null)
                {
                    is_Remove_Snow3 = false;
                    break;
                }
            }
        }
        #endregion
        
        #region repeat
        // Only when all three waves are cleared does the cycle restart.
        if (is_Remove_Snow1 && is_Remove_Snow2 && is_Remove_Snow3)
        {
            // Resetting the timer to 0 lets the same load times, which are not redrawn, trigger
            // again.
            delayTimeForSnow = 0.0f;

            // init 1
            o_Snow1 = null;
            o_Snow2 = null;
            o_Snow3 = null;
            move_Snow1 = null;
            move_Snow2 = null;
            move_Snow3 = null;

            // init2
            is_Load_Snow1 = false;
            // Clearing the load flags lets each wave be reloaded in the next cycle. The lists are
            // rebuilt there.
            is_Load_Snow2 = false;
            is_Load_Snow3 = false;
            is_Remove_Snow1 = false;
            is_Remove_Snow2 = false;
            is_Remove_Snow3 = false;
        }
        #endregion
    }
    #endregion

    #region 自定義

    /// <summary>
    /// 載入雪片
    /// </summary>
    /// <param name="index"></param>
    private void LoadSnow(int index)
    {
        switch (index)
        {
            #region Snow1
            case 1:
                // Example: 5 flakes give width_1 = 160, so the x centres are 80, 240, 400, 560 and
                // 720 across the 800-wide background.
                this.count_snow = UnityEngine.Random.Range(count_snow1, 8);
                float width_1 = 800.0f / count_snow; // 雪占的width (800是背景的寬度)
                o_Snow1 = new List<GameObject>();
                sts_Snow1 = new List<SnowThis>();
                move_Snow1 = new List<SpiralCurve>();

                for (int i = 0; i < this.count_snow; i++)
                {
                    // Parenting to this transform puts each flake's anchoredPosition in this
                    // object's UI space.
                    GameObject go_Snow = (GameObject)Instantiate(this.go_Snow, Vector3.zero, Quaternion.identity);

                    go_Snow.transform.SetParent(transform);
                    SnowThis sts = go_Snow.GetComponent<SnowThis>();
                    // Scale 0.3..0.8 and opacity 0.5..1 are drawn as floats. The start y uses the
                    // int overload, so it is 510..779.
                    sts.SetProperty(UnityEngine.Random.Range(0.3f, 0.8f), UnityEngine.Random.Range(0.5f, 1.0f), new Vector2(width_1 * i + (width_1 / 2), UnityEngine.Random.Range(510, 780)));
                    o_Snow1.Add(go_Snow);
                    sts_Snow1.Add(sts);
                    // The curve takes the flake's start x as its centre line and its start y as
                    // its top. It ends at y = -70, below the -40 recycle line.
                    move_Snow1.Add(new SpiralCurve()
                    {
                        ToTop = false,
                        MiddleX = sts_Snow1[i].Position.x,
                        EndPosTopY = sts_Snow1[i].Position.y,
                        EndPosBottomY = -70,
                        Radius = UnityEngine.Random.Range(50f, 80f),
                        SpeedX = UnityEngine.Random.Range(0.8f, 1.3f),
                        SpeedY = UnityEngine.Random.Range(1.5f, 3.5f),
                    });
                }
                break;
            #endregion
            #region Snow2
            case 2:
                // Wave 2 draws 10..12 flakes over the same 800 width.
                this.count_snow = UnityEngine.Random.Range(count_snow2, 13);
                float width_2 = 800.0f / count_snow; // 雪占的width (800是背景的寬度)
                o_Snow2 = new List<GameObject>();
                sts_Snow2 = new List<SnowThis>();
                move_Snow2 = new List<SpiralCurve>();

                for (int i = 0; i < this.count_snow; i++)
                {
                    GameObject go_Snow = (GameObject)Instantiate(this.go_Snow, Vector3.zero, Quaternion.identity);

                    go_Snow.transform.SetParent(transform);
                    SnowThis sts = go_Snow.GetComponent<SnowThis>();
                    sts.SetProperty(UnityEngine.Random.Range(0.3f, 0.8f), UnityEngine.Random.Range(0.5f, 1.0f), new Vector2(width_2 * i + (width_2 / 2), UnityEngine.Random.Range(510, 780)));
                    o_Snow2.Add(go_Snow);
                    sts_Snow2.Add(sts);
                    move_Snow2.Add(new SpiralCurve()
                    {
                        ToTop = false,
                        MiddleX = sts_Snow2[i].Position.x,
                        EndPosTopY = sts_Snow2[i].Position.y,
                        EndPosBottomY = -70,
                        Radius = UnityEngine.Random.Range(50f, 80f),
                        SpeedX = UnityEngine.Random.Range(0.8f, 1.3f),
                        SpeedY = UnityEngine.Random.Range(1.5f, 3.5f),
                    });
                }
                break;
            #endregion
            #region Snow3
            case 3:
                // Wave 3 draws 15..17 flakes over the same 800 width.
                this.count_snow = UnityEngine.Random.Range(count_snow3, 18);
                float width_3 = 800.0f / count_snow; // 雪占的width (800是背景的寬度)
                o_Snow3 = new List<GameObject>();
                sts_Snow3 = new List<SnowThis>();
                move_Snow3 = new List<SpiralCurve>();
                for (int i = 0; i < this.count_snow; i++)
                {
                    GameObject go_Snow = (GameObject)Instantiate(this.go_Snow, Vector3.zero, Quaternion.identity);

                    go_Snow.transform.SetParent(transform);
                    SnowThis sts = go_Snow.GetComponent<SnowThis>();
                    sts.SetProperty(UnityEngine.Random.Range(0.3f, 0.8f), UnityEngine.Random.Range(0.5f, 1.0f), new Vector2(width_3 * i + (width_3 / 2), UnityEngine.Random.Range(510, 780)));
                    o_Snow3.Add(go_Snow);
                    sts_Snow3.Add(sts);
                    move_Snow3.Add(new SpiralCurve()
                    {
                        ToTop = false,
                        MiddleX = sts_Snow3[i].Position.x,
                        EndPosTopY = sts_Snow3[i].Position.y,
                        EndPosBottomY = -70,
                        Radius = UnityEngine.Random.Range(50f, 80f),
                        SpeedX = UnityEngine.Random.Range(0.8f, 1.3f),
                        SpeedY = UnityEngine.Random.Range(1.5f, 3.5f),
                    });
                }
                break;
                #endregion
        }
    }

    /// <summary>
    /// 重設雪片
    /// </summary>
    /// <param name="index"></param>
    /// <param name="snow_index"></param>
    private void ResetSnow(int index, int snow_index)
    {
        switch (index)
        {
            case 1:
                // reset Snow property
                sts_Snow1[snow_index].SetProperty(UnityEngine.Random.Range(0.3f, 0.8f), UnityEngine.Random.Range(0.5f, 1.0f), new Vector2(sts_Snow1[snow_index].Position.x, UnityEngine.Random.Range(510, 780)));
                // The curve restarts from the flake's new position, with radius and speeds drawn
                // again from LoadSnow's ranges.
                move_Snow1[snow_index].Reset(false, sts_Snow1[snow_index].Position.x, sts_Snow1[snow_index].Position.y, UnityEngine.Random.Range(50f, 80f), UnityEngine.Random.Range(0.8f, 1.3f), UnityEngine.Random.Range(1.5f, 3.5f));
                break;
            case 2:
                sts_Snow2[snow_index].SetProperty(UnityEngine.Random.Range(0.3f, 0.8f), UnityEngine.Random.Range(0.5f, 1.0f), new Vector2(sts_Snow2[snow_index].Position.x, UnityEngine.Random.Range(510, 780)));
                move_Snow2[snow_index].Reset(false, sts_Snow2[snow_index].Position.x, sts_Snow2[snow_index].Position.y, UnityEngine.Random.Range(50f, 80f), UnityEngine.Random.Range(0.8f, 1.3f), UnityEngine.Random.Range(1.5f, 3.5f));
                break;
            case 3:
                sts_Snow3[snow_index].SetProperty(UnityEngine.Random.Range(0.3f, 0.8f), UnityEngine.Random.Range(0.5f, 1.0f), new Vector2(sts_Snow3[snow_index].Position.x, UnityEngine.Random.Range(510, 780)));
                move_Snow3[snow_index].Reset(false, sts_Snow3[snow_index].Position.x, sts_Snow3[snow_index].Position.y, UnityEngine.Random.Range(50f, 80f), UnityEngine.Random.Range(0.8f, 1.3f), UnityEngine.Random.Range(1.5f, 3.5f));
                break;
        }
    }

    /// <summary>
    /// 刪除雪片
    /// </summary>
    /// <param name="index"></param>
    /// <param name="snow_index"></param>
    private void RemoveSnow(int index, int snow_index)
    {
        switch (index)
        {
            case 1:
                // Destroy takes effect at the end of the frame. Nulling all three slots makes
                // Update skip the flake and lets the completion check see the wave empty.
                Destroy(o_Snow1[snow_index]);
                o_Snow1[snow_index] = null;
                sts_Snow1[snow_index] = null;
                move_Snow1[snow_index] = null;
                break;
            case 2:
                Destroy(o_Snow2[snow_index]);
                o_Snow2[snow_index] = null;
                sts_Snow2[snow_index] = null;
                move_Snow2[snow_index] = null;
                break;
            case 3:
                Destroy(o_Snow3[snow_index]);
                o_Snow3[snow_index] = null;
                sts_Snow3[snow_index] = null;
                move_Snow3[snow_index] = null;
                break;
        }
    }
    #endregion
}
