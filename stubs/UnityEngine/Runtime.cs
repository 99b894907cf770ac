// A plain stand-in for the Unity engine, not the engine: time, input, screen, preferences and legacy networking in one process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

// Advanced by the host's frames, not the wall clock.
public static class Time
{
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
	public static float realtimeSinceStartup => time;
}

public enum KeyCode { Tab, Return }

// What the host set for the next frame; downs and typed text are cleared after it.
public static class Input
{
	internal static HashSet<KeyCode> keysDown = new();
	internal static HashSet<string> buttons = new();
	internal static Dictionary<string, float> axes = new();
	internal static bool leftDown;
	public static Vector3 mousePosition { get; internal set; }
	public static string inputString { get; internal set; } = "";
	public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	// Fire1 is held while the left mouse button goes down, as Unity's default input maps it.
	public static bool GetButton(string name) => buttons.Contains(name) || (name == "Fire1" && leftDown);
	public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	public static bool GetMouseButtonDown(int button) => button == 0 && leftDown;
}

public static class Screen
{
	public static int width { get; internal set; }
	public static int height { get; internal set; }
}

// Held in memory.
public static class PlayerPrefs
{
	internal static Dictionary<string, int> ints = new();
	public static int GetInt(string key) => ints.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => ints[key] = value;
}

// There are no scene files: loading a level records its name.
public static class Application
{
	public static string loadedLevelName { get; internal set; } = "";
	public static void LoadLevel(string name) => loadedLevelName = name;
}

public enum NetworkPeerType { Disconnected, Server, Client }

public enum RPCMode { Server, All }

public record struct NetworkViewID(int id);

public record struct NetworkPlayer(int index);

// This process stands for every peer; there are no sockets.
public static class Network
{
	public static NetworkPeerType peerType { get; internal set; }
	public static bool isServer => peerType == NetworkPeerType.Server;
	public static bool isClient => peerType == NetworkPeerType.Client;
	public static NetworkPlayer player => new NetworkPlayer(0);

	public static void InitializeServer(int connections, int listenPort, bool useNat)
	{
		peerType = NetworkPeerType.Server;
		Host.SendToScene("OnServerInitialized");
	}

	public static void Disconnect(int timeout) => peerType = NetworkPeerType.Disconnected;
	public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) => Object.Instantiate(prefab, position, rotation);
}

public class NetworkView : Behaviour
{
	static int lastID;
	public NetworkViewID viewID = NewID();
	internal static NetworkViewID NewID() => new NetworkViewID(++lastID);

	// Calls each [RPC] method of that name on this object's scripts at once, whatever the mode.
	public void RPC(string name, RPCMode mode, params object[] args)
	{
		var receivers = gameObject.components.OfType<MonoBehaviour>()
			.SelectMany(b => Host.Methods(b, name, args.Length).Where(m => m.IsDefined(typeof(RPC))).Select(m => (b, m))).ToList();
		if (receivers.Count == 0) throw new MissingMethodException("No [RPC] method receives " + name);
		foreach (var (behaviour, method) in receivers) method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
	}
}
