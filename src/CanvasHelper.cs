/*
 * Works out a screen-wide scale mode once per run and stores it in the shared Config. Then, at
 * start, it multiplies the size, scale and hinge anchor of each assigned object by
 * Config.SizeFactor.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasHelper : MonoBehaviour
{
	public bool IsSetScaler;
	public RectTransform[] RectTrans;
	public RectTransform[] RectScale;
	public HingeJoint[] HingeJoints;

	void Start ()
	{
		// Config.IsCalcScale makes only the first CanvasHelper to start record the screen size,
		// and later ones reuse it.
		if (Config.IsCalcScale == false) {
			Config.ScreenWidthS = Screen.width;
			Config.ScreenHeightS = Screen.height;

			// Equal aspects give factor 1, and otherwise the larger one wins: WidthAspect 1.2
			// against HeightAspect 1.0 picks CalcWidth with ScaleFactor 1.2.
			if (Config.WidthAspect == Config.HeightAspect) {
				Config.ScaleType = ScaleType.None;
				Config.ScaleFactor = 1f;
			} else if (Config.WidthAspect > Config.HeightAspect) {
				Config.ScaleType = ScaleType.CalcWidth;
				Config.ScaleFactor = Config.WidthAspect;
			} else {
				Config.ScaleType = ScaleType.CalcHeight;
				Config.ScaleFactor = Config.HeightAspect;
			}

			Config.IsCalcScale = true;
		}
		
		if (IsSetScaler) {
			// When IsSetScaler is set, a CanvasScaler must sit on this object.
			CanvasScaler mCanvasScaler = this.GetComponent<CanvasScaler> ();
			mCanvasScaler.referenceResolution = new Vector2 (Config.ScreenWidthS, Config.ScreenHeightS);
		}
		
		// Null array slots are skipped. Each Start multiplies again, so the sizes are scaled once
		// per component start.
		for (int i = 0; i < RectTrans.Length; i++) {
			if (RectTrans [i] != null) {
				RectTrans [i].sizeDelta *= Config.SizeFactor;
			}
		}

		for (int i = 0; i < RectScale.Length; i++) {
			if (RectScale [i] != null) {
				RectScale [i].localScale *= Config.SizeFactor;
			}
		}

		for (int i = 0; i < HingeJoints.Length; i++) {
			if (HingeJoints [i] != null) {
				HingeJoints [i].anchor *= Config.SizeFactor;
			}
		}
	}
	
	void Update ()
	{
	
	}
}
