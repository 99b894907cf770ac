using UnityEngine;

public partial class HUD {

	public float referenceHeight = 600;
	public Vector2 panelSize = new Vector2(300, 100);
	public float minimapSize = 150;

	/// <summary>
	/// Scales the whole HUD with the screen height; the panel sits at the bottom left and the
	/// minimap at the top right of the scaled screen.
	/// </summary>
	void ResetUIScale()
	{
		uiScale = Screen.height / referenceHeight;
		guiMatrix = Matrix4x4.Scale(new Vector3(uiScale, uiScale, 1));
		float width = Screen.width / uiScale;
		float height = Screen.height / uiScale;
		backgroundRectangle = new Rect(0, height - panelSize.y, panelSize.x, panelSize.y);
		minimap.SetUp(new Rect(width - minimapSize - 10, 10, minimapSize, minimapSize));
	}
}
