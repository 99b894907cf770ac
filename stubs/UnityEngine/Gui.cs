// A plain stand-in for the Unity engine, not the engine: the immediate-mode GUI, which records each control it draws.
using System;
using System.Collections.Generic;

namespace UnityEngine;

[Serializable] public class GUIStyle { }

[Serializable] public class GUISkin { }

public enum EventType { Layout, Repaint }

// The event that OnGUI runs for: each frame the host runs a layout, then a repaint.
public class Event
{
	public static Event current { get; } = new Event();
	public EventType type { get; internal set; }
}

public class GUILayoutOption
{
	internal float height;
}

// A control drawn this frame: its rect on the screen and the GUI colours in force.
public record struct GuiControl(string kind, Rect rect, string text, Texture texture, Color color, Color contentColor, Color backgroundColor)
{
	public override string ToString() => $"{kind} {rect} \"{text}\" {texture} color {color} content {contentColor} background {backgroundColor}";
}

public static class GUI
{
	public delegate void WindowFunction(int id);

	public static GUISkin skin;
	public static Matrix4x4 matrix;
	public static Color color, contentColor, backgroundColor;
	static Stack<Vector2> groups = new();
	static string nextName;
	internal static string focused;

	internal static void Reset()
	{
		skin = null;
		matrix = Matrix4x4.identity;
		color = contentColor = backgroundColor = Color.white;
		groups.Clear();
	}

	static Vector2 Offset => groups.Count > 0 ? groups.Peek() : default;

	internal static Rect Record(string kind, Rect r, string text, Texture texture)
	{
		Rect screen = new Rect((r.x + Offset.x) * matrix.m00, (r.y + Offset.y) * matrix.m11, r.width * matrix.m00, r.height * matrix.m11);
		Host.gui.Add(new GuiControl(kind, screen, text, texture, color, contentColor, backgroundColor));
		return screen;
	}

	public static void BeginGroup(Rect position) => groups.Push(new Vector2(Offset.x + position.x, Offset.y + position.y));

	public static void BeginGroup(Rect position, GUIStyle style)
	{
		Record("Group", position, "", null);
		BeginGroup(position);
	}

	public static void BeginGroup(Rect position, Texture image)
	{
		Record("Group", position, "", image);
		BeginGroup(position);
	}

	public static void EndGroup() => groups.Pop();

	// True when the left button went down this frame inside the button's rect on the screen. A frame's clicks and
	// typing reach the controls in its layout, the first event.
	static bool Clicked(Rect screen) => Event.current.type == EventType.Layout && Input.leftDown && screen.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
	public static bool Button(Rect position, string text, GUIStyle style) => Clicked(Record("Button", position, text, null));
	public static bool Button(Rect position, Texture image, GUIStyle style) => Clicked(Record("Button", position, "", image));
	public static void Label(Rect position, string text) => Record("Label", position, text, null);
	public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
	public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, "", image);
	public static void SetNextControlName(string name) => nextName = name;
	public static void FocusControl(string name) => focused = name;

	// The frame's typed text goes to the focused field.
	public static string TextField(Rect position, string text, int maxLength)
	{
		if (Event.current.type == EventType.Layout && nextName != null && nextName == focused) text += Input.inputString;
		nextName = null;
		if (text.Length > maxLength) text = text.Substring(0, maxLength);
		Record("TextField", position, text, null);
		return text;
	}
}

// A plain flow inside the window: one control a line, side by side in a horizontal group, fixed sizes.
public static class GUILayout
{
	static float x, y, width, rowHeight;
	static bool horizontal;

	public static Rect Window(int id, Rect clientRect, GUI.WindowFunction func, string text, GUIStyle style)
	{
		GUI.Record("Window", clientRect, text, null);
		GUI.BeginGroup(clientRect);
		x = y = 0;
		width = clientRect.width;
		horizontal = false;
		func(id);
		GUI.EndGroup();
		return clientRect;
	}

	static Rect Next(GUILayoutOption[] options)
	{
		float height = options.Length > 0 ? options[0].height : horizontal ? 32 : 24;
		Rect r = new Rect(x, y, horizontal ? 32 : width, height);
		if (horizontal) x += 32;
		else y += height;
		rowHeight = Math.Max(rowHeight, height);
		return r;
	}

	public static void Space(float pixels)
	{
		if (horizontal) x += pixels;
		else y += pixels;
	}

	public static void FlexibleSpace() { }
	public static void Label(string text) => GUI.Label(Next(new GUILayoutOption[0]), text);
	public static bool Button(string text, params GUILayoutOption[] options) => GUI.Button(Next(options), text, null);
	public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) => GUI.Button(Next(options), image, style);
	public static GUILayoutOption Height(float height) => new GUILayoutOption { height = height };

	public static void BeginHorizontal()
	{
		horizontal = true;
		x = rowHeight = 0;
	}

	public static void EndHorizontal()
	{
		horizontal = false;
		x = 0;
		y += rowHeight;
	}
}
