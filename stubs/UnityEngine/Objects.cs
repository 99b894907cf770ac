// A plain stand-in for the Unity engine, not the engine: objects, their components and the scene they stand in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }
public class HideInInspector : Attribute { }
public class RPC : Attribute { }

public class Object
{
	internal bool destroyed;
	public virtual string name { get; set; } = "";
	internal virtual bool Destroyed => destroyed;

	public static implicit operator bool(Object o) => o is not null && !o.Destroyed;
	public override string ToString() => name;

	// Takes effect at the end of the frame.
	public static void Destroy(Object obj) => Host.doomed.Add(obj);

	// Copies the object with its children and components; references inside the original point at their copies.
	public static Object Instantiate(Object original)
	{
		var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
		// A GameObject is the only original accepted: a Component fails this cast in this stub,
		// unlike Unity, which copies the component's whole object and returns the copied
		// component.
		GameObject copy = Copy((GameObject)original, null, map);
		foreach (Component c in map.Values.OfType<Component>())
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(c, Map(f.GetValue(c), map));
		return copy;
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = (GameObject)Instantiate(original);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
	{
		GameObject copy = new GameObject(original.name) { tag = original.tag };
		copy.components.Clear();
		map[original] = copy;
		foreach (Component c in original.components)
		{
			Component clone = (Component)c.MemberwiseClone();
			clone.gameObject = copy;
			if (clone is NetworkView view) view.viewID = NetworkView.NewID();
			copy.components.Add(clone);
			map[c] = clone;
		}
		copy.transform = (Transform)map[original.transform];
		copy.transform.children = new List<Transform>();
		copy.transform.parentTransform = null;
		copy.transform.parent = parent;
		foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, map);
		return copy;
	}

	static object Map(object value, Dictionary<object, object> map)
	{
		if (value is Material material) return new Material(material);
		if (value is Array array)
		{
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map), i);
			return copy;
		}
		return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
	}
}

public class GameObject : Object
{
	internal List<Component> components = new();
	public string tag = "Untagged";
	public Transform transform { get; internal set; }

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
		Host.scene.Add(this);
	}

	public NetworkView networkView => GetComponent<NetworkView>();
	public Renderer renderer => GetComponent<Renderer>();
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	/// <summary>
	/// A name with slashes is compared whole here, unlike Unity, which reads it as a path of parent
	/// and child names.
	/// </summary>
	public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name);
	public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(g => g.tag == tag).ToArray();

	// Fields get what Unity's serializer would give them: "" for strings, empty arrays, new serializable classes.
	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			Type type = f.FieldType;
			if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute)) || f.GetValue(component) != null) continue;
			if (type == typeof(string)) f.SetValue(component, "");
			else if (type.IsArray) f.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
			else if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsSubclassOf(typeof(Object))) f.SetValue(component, Activator.CreateInstance(type));
		}
		components.Add(component);
		return component;
	}
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	internal override bool Destroyed => gameObject.destroyed;
	public Transform transform => gameObject.transform;
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public NetworkView networkView => GetComponent<NetworkView>();
	public Renderer renderer => GetComponent<Renderer>();
	public Collider collider => GetComponent<Collider>();
	public AudioSource audio => GetComponent<AudioSource>();
	public GUIText guiText => GetComponent<GUIText>();
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour { }

// World position and rotation follow the parents; scale is kept apart.
public class Transform : Component
{
	internal Transform parentTransform;
	internal List<Transform> children = new();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;
	Vector3 eulerAngles;

	public Transform parent
	{
		get => parentTransform;
		// Setting a parent keeps the local values, so the world position and rotation change with
		// the new parent, unlike Unity, where this property keeps the world pose.
		set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
	}

	public Transform root => parent == null ? this : parent.root;

	public Vector3 position
	{
		get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
		set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
	}

	public Quaternion rotation
	{
		get => parent == null ? localRotation : parent.rotation * localRotation;
		set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
	}

	// Reads back what was set.
	public Vector3 localEulerAngles
	{
		// Changes made through localRotation, rotation or Rotate never show up here, unlike Unity,
		// which derives these angles from the rotation.
		get => eulerAngles;
		set { eulerAngles = value; localRotation = Quaternion.Euler(value); }
	}

	public Vector3 forward => rotation * Vector3.forward;
	public Vector3 right => rotation * Vector3.right;
	public void Translate(Vector3 translation) => position += rotation * translation;
	public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
	public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
}

public class Renderer : Component
{
	public bool enabled = true;
	public Material material = new Material();
}

// Properties by name; each renderer's copy has its own.
public class Material
{
	readonly Dictionary<string, object> properties;

	public Material(Material source = null) => properties = new Dictionary<string, object>(source?.properties ?? new Dictionary<string, object>());

	T Get<T>(string name) => properties.TryGetValue(name, out object value) ? (T)value : default;
	public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
	public Texture mainTexture { get => Get<Texture>("_MainTex"); set => properties["_MainTex"] = value; }
	public Vector2 mainTextureOffset { get => Get<Vector2>("_MainTexOffset"); set => properties["_MainTexOffset"] = value; }
	public void SetColor(string name, Color value) => properties[name] = value;
	public Color GetColor(string name) => Get<Color>(name);
	public void SetFloat(string name, float value) => properties[name] = value;
	public float GetFloat(string name) => Get<float>(name);
}

public class Texture : Object
{
	public int width, height;
}

public class Texture2D : Texture
{
	public Texture2D(int width, int height)
	{
		this.width = width;
		this.height = height;
	}
}

public class Collider : Component { }

public class CapsuleCollider : Collider
{
	public float radius = 0.5f;
}

// A perspective view from its transform.
public class Camera : Behaviour
{
	public float fieldOfView = 60;
	public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
	public static Camera mainCamera => main;
	float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
	float Aspect => (float)Screen.width / Screen.height;

	public Ray ScreenPointToRay(Vector3 position)
	{
		// The ray starts at the camera's position, unlike Unity, where it starts on the near clip
		// plane.
		Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * TanHalf * Aspect, (2 * position.y / Screen.height - 1) * TanHalf, 1);
		return new Ray(transform.position, (transform.rotation * local).normalized);
	}

	public Vector3 WorldToViewportPoint(Vector3 position)
	{
		Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
		return new Vector3((local.x / (local.z * TanHalf * Aspect) + 1) / 2, (local.y / (local.z * TanHalf) + 1) / 2, local.z);
	}
}

public class TextMesh : Component
{
	public string text = "";
}

public class GUIText : Behaviour
{
	public string text = "";
}

public class AudioSource : Behaviour
{
	float held = 1;
	public bool isPlaying { get; private set; }
	public float volume { get => held; set => held = Mathf.Clamp01(value); }
	public void Play() => isPlaying = true;
	public void Pause() => isPlaying = false;
}

public class ParticleEmitter : Component
{
	public bool emit;
	public float minEmission, maxEmission;
}
