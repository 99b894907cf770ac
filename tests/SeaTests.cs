/*
 * Drives the sea scene through the host's simulated input. StartSea builds the scene, runs a frame
 * and starts the server. Each test then clicks, holds buttons, types, joins a second peer or moves
 * ships, advances frames of 1/30 s and reads back drawn GUI controls, components and the
 * NetworkManager's record for a ship. The first ship tagged Player is this peer's own, and after
 * Host.Join the second one is the other peer's.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SeaTests : GameTest
{
	/// <summary>
	/// Tab, then two frames, then the text and Return, then 16 more frames, about half a second,
	/// before the caller checks anything.
	/// </summary>
	static void Say(string text)
	{
		Host.Key(KeyCode.Tab);
		Frames(2);
		Host.Type(text);
		Host.Key(KeyCode.Return);
		Frames(16);
	}

	/// <summary>
	/// Labels with empty text are left out, so only lines that carry a message count.
	/// </summary>
	static GuiControl[] Lines() => Drawn("Label").Where(c => c.text != "").ToArray();
	static GameObject[] Projectiles() => GameObject.FindGameObjectsWithTag("Projectile");
	/// <summary>
	/// The record is looked up by the ship's network view ID, so it works for any peer's ship.
	/// </summary>
	static PlayerClass Entry(GameObject ship) => GameObject.Find("NetworkPrefab").GetComponent<NetworkManager>().FindPlayerClass(ship.networkView.viewID);

	[Fact]
	public void ChatShowsTypedLinesNewestOnTopUntilTheyFade()
	{
		StartSea();
		Say("ahoy");
		Say("land ho");
		GuiControl[] lines = Lines();
		Assert.Equal(new[] { "Captain: land ho", "Captain: ahoy" }, lines.Select(l => l.text));
		Assert.True(lines[0].rect.y < lines[1].rect.y);
		Assert.Equal(Color.white, lines[0].color);
		Say("");
		Assert.Equal(2, Lines().Length);
		Assert.Empty(Drawn("TextField"));
		// Five seconds at 30 frames a second still leave both lines, and three seconds more clear
		// them.
		Frames(30 * 5);
		Assert.Equal(2, Lines().Length);
		Frames(30 * 3);
		Assert.Empty(Lines());
	}

	[Fact]
	public void KillAndSystemLinesShowInTheirColours()
	{
		StartSea();
		NetworkView view = GameObject.Find("NetworkPrefab").networkView;
		view.RPC("BroadCastKill", RPCMode.All, "Bob", "Ann", 1);
		view.RPC("BroadCastKill", RPCMode.All, "Bob", "Ann", 2);
		view.RPC("BroadCastChatMessage", RPCMode.All, "Ann joined");
		Frames(1);
		// Three RPCs leave two lines, newest first: the system line in yellow above the kill line
		// in red.
		Assert.Equal(new[] { "Ann joined", "Ann boarded Bob\n" }, Lines().Select(l => l.text));
		Assert.Equal(new[] { Color.yellow, Color.red }, Lines().Select(l => l.color));
	}

	[Fact]
	public void AClickSailsTheShipToTheIndicator()
	{
		GameObject ship = StartSea();
		Host.Click(600, 300);
		Frames(1);
		Transform indicator = GameObject.Find("Indicator").transform;
		Assert.InRange(indicator.position.x, 19, 19.5f);
		Assert.True(ship.GetComponent<ShipMovement>().moving);
		Assert.True(indicator.FindChild("Circle").renderer.enabled);
		Vector3 order = Entry(ship).lastTarget;
		Host.Click(200, 300);
		Frames(1);
		Assert.Equal(order, Entry(ship).lastTarget);
		Frames(150);
		Assert.False(ship.GetComponent<ShipMovement>().moving);
		Assert.False(indicator.FindChild("Circle").renderer.enabled);
		Assert.InRange(Vector3.Distance(ship.transform.position, order), 0, 2);
		// Thirty units straight ahead is where a Vertical axis of 1 must put the recorded target.
		Vector3 ahead = ship.transform.position + ship.transform.forward * 30;
		Host.Axis("Vertical", 1);
		Frames(1);
		Assert.InRange(Vector3.Distance(Entry(ship).lastTarget, ahead), 0, 0.01f);
	}

	[Fact]
	public void ShotsWaitForReloadAndHurtOnlyOtherShips()
	{
		GameObject own = StartSea();
		Host.Join();
		GameObject other = Ships()[1];
		other.transform.position = new Vector3(0, 0, 20);
		Host.Click(400, 92);
		Host.Hold("Fire2", true);
		// The click and Fire2 held in the same frame give one shot, and ten frames later there is
		// still only one.
		Frames(1);
		Assert.Single(Projectiles());
		Frames(10);
		Assert.Single(Projectiles());
		Host.Hold("Fire2", false);
		Frames(20);
		Assert.Empty(Projectiles());
		// The firer keeps 100 while the other ship drops to 80, so the shot dealt 20 and only to
		// the other ship.
		Assert.Equal(100, own.GetComponent<ShipHealth>().currentHealth);
		Assert.Equal(80, other.GetComponent<ShipHealth>().currentHealth);
		Assert.Equal(4, other.GetComponent<ParticleEmitter>().maxEmission, 3);
	}

	[Fact]
	public void ADoubleClickFiresEachSideCannonOnce()
	{
		StartSea();
		Host.Click(400, 200);
		Frames(1);
		Host.Click(400, 200);
		Frames(2);
		// Two clicks a frame apart give two projectiles and no GalleonSpecialAbility object.
		Assert.Equal(2, Projectiles().Length);
		Assert.Null(GameObject.Find("GalleonSpecialAbility"));
	}

	[Fact]
	public void ShipsArePushedApartOutsideTheSafeZoneAndOffTheIsland()
	{
		GameObject own = StartSea();
		own.transform.position = new Vector3(-22, 0, 15);
		Frames(2);
		Assert.Equal(new Vector3(-25, 0, 15), GameObject.Find("Island").transform.position);
		// The ship starts 3 units from the island's centre at x = −25 and ends at −18, 7 units
		// away.
		Assert.InRange(own.transform.position.x, -18.01f, -17.99f);
		Host.Join();
		GameObject other = Ships()[1];
		own.transform.position = new Vector3(1, 0, 0);
		Frames(2);
		// Alone near the origin, the ship stays where it was put.
		Assert.Equal(new Vector3(1, 0, 0), own.transform.position);
		own.transform.position = new Vector3(40, 0, 0);
		other.transform.position = new Vector3(41, 0, 0);
		Frames(2);
		// Ships placed 1 unit apart end exactly 4 apart.
		Assert.Equal(4, Vector3.Distance(own.transform.position, other.transform.position), 3);
		Assert.False(other.GetComponent<ShipMovement>().moving);
		// On separating, GiveTransform hands each ship's state and last order to every peer.
		Frames(1);
		Assert.True(own.GetComponent<ShipMovement>().moving && other.GetComponent<ShipMovement>().moving);
	}

	[Fact]
	public void TheHudFollowsTheShipAndItsButtonsWork()
	{
		GameObject own = StartSea();
		Frames(1);
		own.GetComponent<ShipHealth>().RecordHit(25);
		Host.Hold("Fire2", true);
		Frames(1);
		// The first bar is 105 = 140 × 75 / 100, the full width scaled to the health left after
		// the 25 hit.
		Assert.Equal(new[] { 105, 140, 0 }, Drawn("Label").Select(bar => (int)bar.rect.width));
		Host.Join();
		Ships()[1].transform.position = new Vector3(100, 0, 0);
		Frames(1);
		// The other ship shows as an enemy mark at 100 units and not at 1000, while the island
		// mark stays.
		Assert.Equal(new[] { "enemy", "island" }, Drawn("Texture").Select(c => c.texture.name));
		Ships()[1].transform.position = new Vector3(1000, 0, 0);
		Frames(1);
		Assert.Equal(new[] { "island" }, Drawn("Texture").Select(c => c.texture.name));

		AudioSource music = GameObject.Find("Music").GetComponent<AudioSource>();
		Click(Drawn("Button")[0]);
		Frames(2);
		Assert.False(UserOptions.musicOn || music.isPlaying);
		Click(Drawn("Button")[0]);
		Frames(2);
		Assert.True(UserOptions.musicOn && music.isPlaying);
		Click(Drawn("Button")[1]);
		Frames(1);
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Host.SetScreen(1600, 1200);
		Frames(1);
		// At 1600 × 1200 the 200-high group sits at the bottom, 1200 − 200 = 1000.
		Assert.Equal(new Rect(0, 1000, 600, 200), Drawn("Group")[0].rect);
	}
}
