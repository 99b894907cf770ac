using UnityEngine;

public enum MouseClickState { None, DoubleLeftClick }

[System.Serializable]
public class MouseClickCatcher {

	public float doubleClickTime = 0.3f;
	float lastClickTime = -1;

	/// <summary>
	/// Called once a frame: a second left click within doubleClickTime of the first is a double
	/// click, and the next click starts over.
	/// </summary>
	public MouseClickState Check()
	{
		if(!Input.GetMouseButtonDown(0))
		{
			return MouseClickState.None;
		}
		if(lastClickTime >= 0 && Time.time - lastClickTime <= doubleClickTime)
		{
			lastClickTime = -1;
			return MouseClickState.DoubleLeftClick;
		}
		lastClickTime = Time.time;
		return MouseClickState.None;
	}
}
