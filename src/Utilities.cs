using UnityEngine;
using System.Collections.Generic;

public static class Utilities {

	static int screenWidth;
	static int screenHeight;
	static List<System.Action> screenSizeChangeCallbacks = new List<System.Action>();

	public static void Init()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}

	public static void AddScreenSizeChangeCallback(System.Action callback)
	{
		screenSizeChangeCallbacks.Add(callback);
	}

	/// <summary>
	/// Calls each callback once when the screen size differs from the one last noted.
	/// </summary>
	public static void Update()
	{
		if(Screen.width == screenWidth && Screen.height == screenHeight)
		{
			return;
		}
		Init();
		foreach(System.Action callback in screenSizeChangeCallbacks)
		{
			callback();
		}
	}

	/// <summary>
	/// Moves the roots apart on the sea plane until the colliders no longer overlap: each by half,
	/// or root by all of it when the other stays where it is.
	/// </summary>
	public static void ResolveCollision(Transform root, Transform other, CapsuleCollider mine, CapsuleCollider theirs, bool otherStays)
	{
		Vector3 offset = mine.transform.position - theirs.transform.position;
		offset.y = 0;
		float overlap = mine.radius + theirs.radius - offset.magnitude;
		if(overlap <= 0)
		{
			return;
		}
		Vector3 push = offset.normalized * overlap;
		if(otherStays)
		{
			root.position += push;
		}
		else
		{
			root.position += push * 0.5f;
			other.position -= push * 0.5f;
		}
	}
}
