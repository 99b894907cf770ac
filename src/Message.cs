using UnityEngine;

public class Message {

	public float timeToLive;
	public float fadeoutTime;
	float fullFadeoutTime;
	Color color;
	string text;

	public Message(float timeToLive, float fadeoutTime, Color color, string text)
	{
		this.timeToLive = timeToLive;
		this.fadeoutTime = fadeoutTime;
		fullFadeoutTime = fadeoutTime;
		this.color = color;
		this.text = text;
	}

	/// <summary>
	/// Full alpha until timeToLive is spent, then fading to 0 as fadeoutTime runs out.
	/// </summary>
	public void DisplayMessage(Vector2 position, GUIStyle style)
	{
		float alpha = timeToLive > 0 ? 1 : Mathf.Clamp01(fadeoutTime / fullFadeoutTime);
		GUI.color = new Color(color.r, color.g, color.b, alpha);
		GUI.Label(new Rect(position.x, position.y, 400, 24), text, style);
		GUI.color = Color.white;
	}
}
