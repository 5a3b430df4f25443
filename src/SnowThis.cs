using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 負責：裝飾FX_Snow.SnowThis(自定義動畫)
/// 
/// 負責雪片管理
/// </summary>
public class SnowThis : MonoBehaviour
{
    /// <summary>
    /// 宣告transform
    /// </summary>
    private RectTransform etf_Snow;

    /// <summary>
    /// 圖片
    /// </summary>
    private Image im_Snow;

    /// <summary>
    /// 絕對座標
    /// </summary>
    public Vector2 Position
    {
        get
        {
            return etf_Snow.anchoredPosition;
        }
        set
        {
            etf_Snow.anchoredPosition = value;
        }
    }

    #region Unity排程

    /// <summary>
    /// Unity原生Function：初始化
    /// </summary>
    private void Start()
    {
        etf_Snow = transform.GetComponent<RectTransform>();
        im_Snow = transform.GetComponent<Image>();
    }
    #endregion

    #region 自定義

    /// <summary>
    /// 設置Snow屬性
    /// </summary>
    /// <param name="_scale"></param>
    /// <param name="_opacity"></param>
    /// <param name="_position"></param>
    public void SetProperty(float _scale, float _opacity, Vector2 _position)
    {
        // The components are fetched here too, because SetProperty is called right after
        // Instantiate, before Start has run.
        etf_Snow = transform.GetComponent<RectTransform>();
        im_Snow = transform.GetComponent<Image>();
        etf_Snow.localScale = new Vector3(_scale, _scale, 1);
        // The fade takes 0.2 seconds, so opacity reaches the new value gradually.
        im_Snow.CrossFadeAlpha(_opacity, .2f, false);
        Position = _position;
    }
    #endregion
}
