/*
 * Builds the sea and shop scenes in code. In the sea, the projectile, special ability, ship and
 * indicator are built and then made prefabs, out of the scene, so only copies made later run. The
 * objects left in the scene are the camera, safe zone, island, HUD, music and a network object.
 * That object's NetworkManager is handed the ship prefab, the input controller and the HUD. The
 * shop places three paintable ships and a ShipShop that holds them.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's two scenes in code, as their scene files would, with the game's own classes
/// and inspector values. Blank textures stand in for the art.
/// </summary>
public static class Scenes
{
	static Texture2D Blank(string name) => new Texture2D(16, 16) { name = name };

	/// <summary>
	/// The parent is set before localPosition, so the position is taken relative to the parent, or
	/// as a world position when there is none.
	/// </summary>
	static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = position;
		return go;
	}

	/// <summary>
	/// Side -1 gives a cannon at local (-2, 1, 0) turned -90° about y, and side 1 gives one at (2,
	/// 1, 0) turned 90°, each facing out from its side.
	/// </summary>
	static Transform Cannon(GameObject ability, float side)
	{
		Transform cannon = Make("Cannon", new Vector3(side * 2, 1, 0), ability.transform).transform;
		cannon.localEulerAngles = new Vector3(0, side * 90, 0);
		return cannon;
	}

	// The sea with its harbour at the origin, seen from above.
	public static void Sea()
	{
		GameObject camera = Make("Main Camera", new Vector3(0, 50, 0), null, "MainCamera");
		camera.transform.localEulerAngles = new Vector3(90, 0, 0);
		camera.AddComponent<Camera>();

		GameObject projectile = Make("Projectile", Vector3.zero, null, "Projectile");
		projectile.AddComponent<Projectile>();
		projectile.AddComponent<CapsuleCollider>().radius = 0.5f;
		// Taking it out of the scene keeps the template itself from updating or colliding;
		// WeaponMechanics.Fire instantiates copies of it.
		Host.MakePrefab(projectile);

		GameObject ability = Make("GalleonSpecialAbility", Vector3.zero);
		GalleonSpecialAbility galleon = ability.AddComponent<GalleonSpecialAbility>();
		galleon.projectilePrefab = projectile;
		galleon.sideCannons = new[] { Cannon(ability, -1), Cannon(ability, 1) };
		Host.MakePrefab(ability);

		GameObject ship = Make("Ship", Vector3.zero, null, "Player");
		ship.AddComponent<NetworkView>();
		ship.AddComponent<ShipMovement>();
		WeaponMechanics weapons = ship.AddComponent<WeaponMechanics>();
		weapons.projectilePrefab = projectile;
		weapons.specialAbilityPrefab = ability;
		ShipHealth health = ship.AddComponent<ShipHealth>();
		health.maxHealth = 100;
		health.maxEmission = 20;
		health.particles = ship.AddComponent<ParticleEmitter>();
		ship.AddComponent<SafeZone>();
		// The hull carries the ship's collider as a child. Projectile.OnTriggerEnter climbs to the
		// root to find ShipHealth, and trigger messages are also sent to the root's behaviours.
		GameObject hull = Make("Hull", Vector3.zero, ship.transform, "ShipCollision");
		hull.AddComponent<CapsuleCollider>().radius = 2;
		hull.AddComponent<CollisionSync>();
		Host.MakePrefab(ship);

		GameObject indicator = Make("Indicator", Vector3.zero);
		indicator.AddComponent<DiamondScript>().offset = new Vector3(0, 3, 0);
		Make("Circle", Vector3.zero, indicator.transform).AddComponent<Renderer>();
		Host.MakePrefab(indicator);

		// Ships spawn at the NetworkPrefab's position, the origin, so each new hull of radius 2
		// starts inside this zone of radius 15.
		Make("SafeZone", Vector3.zero, null, "SafeZone").AddComponent<CapsuleCollider>().radius = 15;
		Make("Island", new Vector3(-25, 0, 15), null, "SpawnIslandCollision").AddComponent<CapsuleCollider>().radius = 5;

		HUD hud = Make("HUD", Vector3.zero).AddComponent<HUD>();
		hud.musicOn = Blank("music on");
		hud.musicOff = Blank("music off");
		hud.healthBar.rect = new Rect(150, 8, 140, 16);
		hud.sprintBar.rect = new Rect(150, 30, 140, 16);
		hud.reloadBar.rect = new Rect(150, 52, 140, 16);
		hud.specialBar.rect = new Rect(150, 74, 140, 16);
		// minimap is a non-public field of HUD, so it is read by reflection; if the field is not
		// found, GetField returns null and GetValue throws.
		Minimap minimap = (Minimap)typeof(HUD).GetField("minimap", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hud);
		minimap.background = Blank("minimap");
		minimap.enemyIndicator = Blank("enemy");
		minimap.islandIndicator = Blank("island");
		// (75, 75) is half of HUD's default minimapSize of 150.
		minimap.center = new Vector2(75, 75);

		GameObject music = Make("Music", Vector3.zero);
		music.AddComponent<AudioSource>();
		MusicFadeWithDistance fade = music.AddComponent<MusicFadeWithDistance>();
		fade.target = camera.transform;
		fade.maxDistance = 200;

		GameObject network = Make("NetworkPrefab", Vector3.zero);
		network.AddComponent<NetworkView>();
		NetworkManager manager = network.AddComponent<NetworkManager>();
		ShipInputController controller = network.AddComponent<ShipInputController>();
		controller.indicatorGO = indicator;
		ChatBox chat = network.AddComponent<ChatBox>();
		chat.playerName = "Captain";
		chat.killingVerbs = new[] { "sank", "boarded" };
		chat.generalOffset = new Vector2(10, 10);
		chat.messageOffset = 24;
		chat.timeToLive = 5;
		chat.fadeoutTime = 1;
		manager.shipPrefab = ship;
		manager.controller = controller;
		manager.hud = hud;
	}

	// Three ships to paint, orbited by the camera.
	public static void Shop()
	{
		GameObject camera = Make("Main Camera", Vector3.zero, null, "MainCamera");
		camera.AddComponent<Camera>();
		// KeyboardOrbit's target is not set here, so its LateUpdate returns at once.
		camera.AddComponent<KeyboardOrbit>();

		GameObject[] ships = new GameObject[3];
		for (int i = 0; i < ships.Length; i++)
		{
			// Ships stand 30 apart along x, at 0, 30 and 60.
			ships[i] = Make("Ship " + i, new Vector3(i * 30, 0, 0));
			ColorStorage colors = ships[i].AddComponent<ColorStorage>();
			colors.hull = Make("Hull", Vector3.zero, ships[i].transform).AddComponent<Renderer>();
			colors.sails = Make("Sails", Vector3.up * 5, ships[i].transform).AddComponent<Renderer>();
			// Ship 0 gets no steer renderer.
			if (i > 0) colors.steer = Make("Steer", Vector3.up, ships[i].transform).AddComponent<Renderer>();
			colors.hullColors = new[] { Color.white, Color.red, new Color(0.2f, 0.3f, 0.8f) };
			colors.decalColors = new[] { Color.yellow, Color.gray, new Color(0.1f, 0.6f, 0.2f) };
			colors.detailColors = new[] { Color.gray, Color.white, new Color(0.5f, 0.3f, 0.1f) };
			colors.sailPictures = new[] { Blank("plain sail"), Blank("skull sail") };
		}

		ShipShop shop = Make("Ship Shop", Vector3.zero).AddComponent<ShipShop>();
		shop.ships = ships;
		shop.colorTexture = Blank("swatch");
		shop.windowRectNormalized = new Vector4(0.6f, 0.1f, 0.35f, 0.8f);
	}
}
