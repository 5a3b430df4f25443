/*
 * Draws lines in immediate-mode GUI, so these calls belong inside OnGUI. Each call rotates the GUI
 * matrix around the start point, draws an axis-aligned rect as long as the line, then rotates
 * back. Solid-color lines reuse one cached 1x1 texture. Texture lines either stretch a single
 * texture over the rect or tile it along the line.
 */
using UnityEngine;

public static class GuiHelper
{
	/// <summary>
	/// The cached texture and the color it was filled with. It is rebuilt only when a different
	/// color is requested, so alternating between two colors recreates it on every call.
	/// </summary>
	private static Texture2D _coloredLineTexture;
	private static Color _coloredLineColor;

	#region Public
	public static void DrawLine (Vector2 lineStart, Vector2 lineEnd, Color color)
	{
		DrawLine (lineStart, lineEnd, color, 1);
	}
	
	public static void DrawLine (Vector2 lineStart, Vector2 lineEnd, Color color, int thickness)
	{
		if (_coloredLineTexture == null || _coloredLineColor != color) {
			_coloredLineColor = color;
			// Create line texture only when color changes, destroying the old one, otherwise reuse same texture over multiple calls
			Object.Destroy (_coloredLineTexture);
			_coloredLineTexture = new Texture2D (1, 1);
			_coloredLineTexture.SetPixel (0, 0, _coloredLineColor);
			_coloredLineTexture.wrapMode = TextureWrapMode.Repeat;
			_coloredLineTexture.Apply ();
		}
		
		DrawLineStretched (lineStart, lineEnd, _coloredLineTexture, thickness);
	}
	
	/// <summary>
	/// Draws a line. Unlike other methods it'll draw semi-transparent images but will usually be not as fast as other methods.
	/// </summary>
	public static void DrawLineStretched (Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
	{
		Vector2 lineVector = (lineEnd - lineStart);
		// Converts the slope's atan to degrees, which only covers -90 to 90. Leftward vectors
		// therefore get 180 added: (-1, 1) gives -45 + 180 = 135.
		float theta = (180 / Mathf.PI) * Mathf.Atan (lineVector.y / lineVector.x);
		if (lineVector.x < 0)
			theta += 180.0f;

		// Make sure thinkness is not zero
		if (thickness < 1)
			thickness = 1;

		// Shifts the rect up so the thickness lies around the start point. For example, thickness
		// 3 gives padding 1.
		int padding = (int)Mathf.Ceil (thickness / 2);
		GUIUtility.RotateAroundPivot (theta, lineStart);
		GUI.DrawTexture (new Rect (lineStart.x, lineStart.y - padding, lineVector.magnitude, thickness), texture);
		// Reversing the rotation restores the GUI matrix for whatever is drawn next.
		GUIUtility.RotateAroundPivot (-theta, lineStart);
	}
	
	/// <summary>
	/// Draws a line, but slower than the other versions (this one tiles the texture), but doesn't stretch the image. 
	/// </summary>
	/// <param name="lineStart">Line start.</param>
	/// <param name="lineEnd">Line end.</param>
	/// <param name="texture">The texture</param>
	public static void DrawLine (Vector2 lineStart, Vector2 lineEnd, Texture2D texture)
	{
		DrawLine (lineStart, lineEnd, texture, 1);
	}
	
	public static void DrawLine (Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
	{
		Vector2 lineVector = (lineEnd - lineStart);
		float theta = (180 / Mathf.PI) * Mathf.Atan (lineVector.y / lineVector.x);
		if (lineVector.x < 0)
			theta += 180.0f;
		if (thickness < 1)
			thickness = 1;
		
		int padding = (int)Mathf.Ceil (thickness / 2);
		Rect lineRect = new Rect (lineStart.x, lineStart.y - padding, Vector2.Distance (lineStart, lineEnd), thickness);
		GUIUtility.RotateAroundPivot (theta, lineStart);
		// BeginGroup makes the tile rects relative to lineRect and clips them to it, so the last
		// partial tile is cut off at the line's end.
		GUI.BeginGroup (lineRect);
		int width = Mathf.RoundToInt (lineRect.width);
		int height = Mathf.RoundToInt (lineRect.height);
		// Tiles step by the texture size. A length of 100 with a texture 32 wide draws tiles at 0,
		// 32, 64 and 96.
		for (int y = 0; y < height; y += texture.height) {
			for (int x = 0; x < width; x += texture.width) {
				GUI.DrawTexture (new Rect (x, y, texture.width, texture.height), texture);
			}
		}
		
		GUI.EndGroup ();
		GUIUtility.RotateAroundPivot (-theta, lineStart);
	}
	#endregion
}
