/*
 * Plays a floating "+N" or "-N" text above the energy total. Start finds the child
 * "lb_energy_effect", caches its Animator and Text, and hides it. SetEffect shows it, writes the
 * signed count and fires to_up or to_down. Update hides it again when the animator reaches the
 * last frame of its "effect_none" state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 負責：得分值 LbEnergyBase（總分數）
/// </summary>
public class LbEnergyBase : MonoBehaviour
{      
    /// <summary>
    /// 特效物件動畫狀態名稱
    /// </summary>
    private const string stateName = "Base Layer.play_lb_energy_effect_none";

    /// <summary>
    /// 特效物件
    /// </summary>
    private GameObject go_Effect;

    /// <summary>
    /// 特效物件動畫
    /// </summary>
    private Animator am_Effect;        

    /// <summary>
    /// 特效物件文字
    /// </summary>
    private Text lb_Effect;    

    #region Unity排程

    /// <summary>
    /// Unity原生Function：初始化
    /// </summary>
    private void Start()
    {
        // The child must be named exactly "lb_energy_effect", or Find returns null and this line
        // throws.
        go_Effect = transform.Find("lb_energy_effect").gameObject;
        am_Effect = go_Effect.GetComponent<Animator>();
        lb_Effect = go_Effect.GetComponent<Text>();
        go_Effect.SetActive(false);
    }

    /// <summary>
    /// Unity原生Function：每楨更新
    /// </summary>
    private void Update()
    {
        // The activeSelf check limits the last-frame query to frames while the effect is shown.
        if (go_Effect.activeSelf && GameHelper.Init.IsLastFrame(stateName, am_Effect, 1))
        {
            go_Effect.SetActive(false);           
        }        
    }
    #endregion

    #region 自定義
    /// <summary>
    /// 設置特效
    /// </summary>
    /// <param name="count"></param>
    /// <param name="isUp"></param>
    public void SetEffect(int count, bool isUp)
    {
        // Needs Start to have run first; before that go_Effect is null.
        go_Effect.SetActive(true);

        if (isUp)
        {
            lb_Effect.text = string.Format("+{0}", count);
            am_Effect.SetTrigger("to_up");
        }
        else
        {
            lb_Effect.text = string.Format("-{0}", count);
            am_Effect.SetTrigger("to_down");
        }
    }
    #endregion
}
