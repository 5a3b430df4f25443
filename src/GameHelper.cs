using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shared helpers for the scenes: calls to the Java side, button looks, UI texts, pointer tests,
/// real-time waits and animator checks. One lazily created instance, as VB has.
/// </summary>
public class GameHelper
{
    private static GameHelper _init;

    /// <summary>
    /// UI text templates, by the index GetText takes.
    /// </summary>
    private static readonly string[] Texts =
    {
        "Cost: {0} energy balls",
        "You need {0} more energy balls",
        "Best: {0}",
        "Score: {0}",
        "Score {0} in the previous stage to unlock this stage",
        "Stage unlocked!",
        "Jumps: {0}"
    };

    public static GameHelper Init
    {
        get
        {
            if (_init == null)
            {
                _init = new GameHelper();
            }
            return _init;
        }
    }

    #region Java
    /// <summary>
    /// 呼叫 Android 目前 Activity 的方法
    /// </summary>
    public void JavaCall(string method, params object[] args)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call(method, args);
    }

    public void Feedback()
    {
        JavaCall("feedback");
    }

    public void Review()
    {
        JavaCall("review");
    }

    public void OpenMoregameURL()
    {
        JavaCall("moreGame");
    }

    public void Vibrate()
    {
        Handheld.Vibrate();
    }
    #endregion

    #region UI
    /// <summary>
    /// 設定開關按鈕的圖片與按下時的圖片
    /// </summary>
    public void SetToggleButton(Button button, Sprite on, Sprite onPressed, Sprite off, Sprite offPressed, bool isOn)
    {
        SpriteState state = button.spriteState;
        button.image.sprite = isOn ? on : off;
        state.pressedSprite = isOn ? onPressed : offPressed;
        button.spriteState = state;
    }

    /// <summary>
    /// 取得介面文字
    /// </summary>
    public string GetText(int index, params object[] args)
    {
        return string.Format(Texts[index], args);
    }

    /// <summary>
    /// 座標上是否有 UI 物件
    /// </summary>
    public bool IsPointerOverUIObject(Canvas canvas, Vector2 screenPosition)
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = screenPosition;
        List<RaycastResult> results = new List<RaycastResult>();
        canvas.GetComponent<GraphicRaycaster>().Raycast(eventData, results);
        return results.Count > 0;
    }
    #endregion

    #region Time and animation
    /// <summary>
    /// 以真實時間等待，timeScale 為 0 時也會結束
    /// </summary>
    public IEnumerator WaitForRealSeconds(float time)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + time)
        {
            yield return null;
        }
    }

    /// <summary>
    /// 動畫是否在該狀態並已播放 loopCount 次
    /// </summary>
    public bool IsLastFrame(string stateName, Animator animator, int loopCount)
    {
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        return info.IsName(stateName) && info.normalizedTime >= loopCount;
    }

    /// <summary>
    /// 動畫是否在該狀態
    /// </summary>
    public bool IsAnimatorClip(string stateName, Animator animator)
    {
        return animator.GetCurrentAnimatorStateInfo(0).IsName(stateName);
    }
    #endregion
}
