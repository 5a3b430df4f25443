/*
 * Extension methods that animate a UI Graphic's color over time. Each public call starts a
 * coroutine on the graphic itself. The coroutine lerps from the color captured at its start toward
 * a target every frame, then invokes the optional callback. Fades change only alpha and keep RGB,
 * while ColorTo lerps every channel. The curve overloads pass the elapsed fraction through an
 * AnimationCurve before lerping. Two calls on one graphic run side by side and both write its
 * color each frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public static class FadeHelper
{
	public static void FadeIn (this Graphic graphic, float fadeTime, AnimationCurve fadeCurve, float startAlpha, System.Action onComplete)
	{
		// The coroutine belongs to the graphic's own MonoBehaviour, so it stops if that object is
		// disabled or destroyed, and onComplete then never runs.
		graphic.StartCoroutine (DoFadeIn (graphic, fadeTime, fadeCurve, startAlpha, onComplete));
	}

	static IEnumerator DoFadeIn (Graphic graphic, float fadeTime, AnimationCurve fadeCurve, float startAlpha, System.Action onComplete)
	{
		Color endCol = graphic.color;
		endCol.a = 1;
		Color startCol = graphic.color;
		// A negative startAlpha keeps the alpha currently showing as the start. For example, -1
		// fades from the present alpha up to 1.
		if (startAlpha >= 0) {
			startCol.a = startAlpha;
		}

		float fTimer = 0;
		// On the last frame fTimer can overshoot fadeTime, pushing the fraction past 1. Color.Lerp
		// clamps t to 0..1, so the color ends exactly at endCol. If fadeTime is 0 or less, the
		// loop is skipped and onComplete runs at once with the color untouched.
		while (fTimer < fadeTime) {
			fTimer += Time.deltaTime;
			// The curve's output drives the lerp, so a curve that goes outside 0..1 is clamped by
			// Color.Lerp.
			graphic.color = Color.Lerp (startCol, endCol, fadeCurve.Evaluate (fTimer / fadeTime));
			yield return null;
		}

		if (onComplete != null) {
			onComplete ();
		}
	}

	public static void FadeOut (this Graphic graphic, float fadeTime, AnimationCurve fadeCurve, System.Action onComplete)
	{
		graphic.StartCoroutine (DoFadeOut (graphic, fadeTime, fadeCurve, onComplete));
	}

	static IEnumerator DoFadeOut (Graphic graphic, float fadeTime, AnimationCurve fadeCurve, System.Action onComplete)
	{
		// RGB is captured once at the start, and only alpha heads toward 0.
		Color endCol = graphic.color;
		endCol.a = 0;
		Color startCol = graphic.color;

		float fTimer = 0;
		while (fTimer < fadeTime) {
			fTimer += Time.deltaTime;
			graphic.color = Color.Lerp (startCol, endCol, fadeCurve.Evaluate (fTimer / fadeTime));
			yield return null;
		}

		if (onComplete != null) {
			onComplete ();
		}
	}

	// no curve, constant fade time
	public static void FadeIn (this Graphic graphic, float fadeTime, float startAlpha, System.Action onComplete)
	{
		graphic.StartCoroutine (DoFadeIn (graphic, fadeTime, startAlpha, onComplete));
	}

	static IEnumerator DoFadeIn (Graphic graphic, float fadeTime, float startAlpha, System.Action onComplete)
	{
		Color endCol = graphic.color;
		endCol.a = 1;
		Color startCol = graphic.color;
		if (startAlpha >= 0) {
			startCol.a = startAlpha;
		}

		float fTimer = 0;
		while (fTimer < fadeTime) {
			fTimer += Time.deltaTime;
			// Linear timing: with fadeTime 0.5 and 0.25 s elapsed, t is 0.5 and alpha is halfway.
			graphic.color = Color.Lerp (startCol, endCol, fTimer / fadeTime);
			yield return null;
		}

		if (onComplete != null) {
			onComplete ();
		}
	}

	public static void FadeOut (this Graphic graphic, float fadeTime, System.Action onComplete)
	{
		graphic.StartCoroutine (DoFadeOut (graphic, fadeTime, onComplete));
	}

	static IEnumerator DoFadeOut (Graphic graphic, float fadeTime, System.Action onComplete)
	{
		Color endCol = graphic.color;
		endCol.a = 0;
		Color startCol = graphic.color;

		float fTimer = 0;
		while (fTimer < fadeTime) {
			fTimer += Time.deltaTime;
			graphic.color = Color.Lerp (startCol, endCol, fTimer / fadeTime);
			yield return null;
		}

		if (onComplete != null) {
			onComplete ();
		}
	}

	public static void ColorTo (this Graphic graphic, float time, Color endColor, System.Action onComplete)
	{
		graphic.StartCoroutine (DoColorTo (graphic, time, endColor, onComplete));
	}
	
	static IEnumerator DoColorTo (Graphic graphic, float time, Color endColor, System.Action onComplete)
	{
		Color startCol = graphic.color;
		
		float fTimer = 0;
		// A time of 0 or less leaves the color unchanged and calls onComplete immediately.
		while (fTimer < time) {
			fTimer += Time.deltaTime;
			graphic.color = Color.Lerp (startCol, endColor, fTimer / time);
			yield return null;
		}
		
		if (onComplete != null) {
			onComplete ();
		}
	}

}
