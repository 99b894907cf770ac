// A plain stand-in for the Unity engine, not the engine: the host program's own controls (not Unity's),
// which the example and the tests drive: reset, frames, prefabs, the screen, the GUI record, joining players and input.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
	internal static List<GameObject> scene = new();
	internal static List<Object> doomed = new();
	static HashSet<MonoBehaviour> started = new();
	static HashSet<(CapsuleCollider, CapsuleCollider)> touching = new();
	static int players;

	// What the GUI drew in the last frame's repaint.
	public static List<GuiControl> gui { get; } = new List<GuiControl>();

	public static void Reset()
	{
		scene.Clear();
		doomed.Clear();
		started.Clear();
		touching.Clear();
		gui.Clear();
		players = 0;
		Time.time = Time.deltaTime = 0;
		Input.keysDown.Clear();
		Input.buttons.Clear();
		Input.axes.Clear();
		Input.leftDown = false;
		Input.inputString = "";
		GUI.focused = null;
		SetScreen(800, 600);
		PlayerPrefs.ints.Clear();
		Application.loadedLevelName = "";
		Network.peerType = NetworkPeerType.Disconnected;
	}

	public static void SetScreen(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
	}

	// Takes the object out of the scene; Instantiate puts copies of it in.
	public static GameObject MakePrefab(GameObject go)
	{
		Leave(go, false);
		return go;
	}

	static void Leave(GameObject go, bool destroy)
	{
		go.destroyed |= destroy;
		scene.Remove(go);
		foreach (Transform child in go.transform.children) Leave(child.gameObject, destroy);
	}

	public static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		List<MonoBehaviour> behaviours = Behaviours().Where(b => b.enabled).ToList();
		foreach (MonoBehaviour b in behaviours) if (started.Add(b)) Send(b, "Start");
		foreach (MonoBehaviour b in behaviours) Send(b, "Update");
		foreach (MonoBehaviour b in behaviours) Send(b, "LateUpdate");
		Triggers();
		foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
		{
			Event.current.type = type;
			gui.Clear();
			foreach (MonoBehaviour b in behaviours)
			{
				GUI.Reset();
				Send(b, "OnGUI");
			}
		}
		Input.keysDown.Clear();
		Input.leftDown = false;
		Input.inputString = "";
		foreach (Object o in doomed)
		{
			if (o is GameObject go) Leave(go, true);
			else o.destroyed = true;
		}
		doomed.Clear();
	}

	// Two colliders under different roots overlap while their positions stand closer than the sum of their radii.
	static void Triggers()
	{
		var colliders = scene.SelectMany(g => g.components.OfType<CapsuleCollider>()).ToList();
		var now = new HashSet<(CapsuleCollider, CapsuleCollider)>();
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++)
			{
				CapsuleCollider a = colliders[i], b = colliders[j];
				if (a.transform.root != b.transform.root && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
					now.Add((a, b));
			}
		foreach (var pair in now) Touch(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
		foreach (var pair in touching) if (!now.Contains(pair) && pair.Item1 && pair.Item2) Touch(pair, "OnTriggerExit");
		touching = now;
	}

	static void Touch((CapsuleCollider a, CapsuleCollider b) pair, string message)
	{
		Tell(pair.a, message, pair.b);
		Tell(pair.b, message, pair.a);
	}

	static void Tell(Collider c, string message, Collider other)
	{
		foreach (GameObject go in new[] { c.gameObject, c.transform.root.gameObject }.Distinct())
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, other);
	}

	static List<MonoBehaviour> Behaviours() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

	internal static IEnumerable<MethodInfo> Methods(MonoBehaviour b, string name, int arguments) =>
		b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == name && m.GetParameters().Length == arguments);

	static void Send(MonoBehaviour b, string message, params object[] args) =>
		Methods(b, message, args.Length).FirstOrDefault()?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);

	internal static void SendToScene(string message, params object[] args)
	{
		foreach (MonoBehaviour b in Behaviours()) Send(b, message, args);
	}

	// A player joins this server.
	public static NetworkPlayer Join()
	{
		NetworkPlayer player = new NetworkPlayer(++players);
		SendToScene("OnPlayerConnected", player);
		return player;
	}

	// Input for the next frame. Mouse positions are pixels from the top-left, as the GUI record shows them.
	public static void Key(KeyCode key) => Input.keysDown.Add(key);
	public static void Axis(string name, float value) => Input.axes[name] = value;
	public static void Type(string text) => Input.inputString += text;

	public static void Hold(string button, bool held)
	{
		if (held) Input.buttons.Add(button);
		else Input.buttons.Remove(button);
	}

	public static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.leftDown = true;
	}
}
