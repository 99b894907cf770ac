/*
 * Draws a bar whose width is percentage, clamped to 0–1, of rect's width.
 */
using UnityEngine;

[System.Serializable]
public class ProgressBar {

	public Rect rect;

	public void Draw(float percentage, GUIStyle style)
	{
		GUI.Label(new Rect(rect.x, rect.y, rect.width * Mathf.Clamp01(percentage), rect.height), "", style);
	}
}
