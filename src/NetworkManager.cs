/*
 * Keeps a PlayerClass record of every ship it spawns: one for this peer when its server starts,
 * and one for each player that connects. Movement, shooting and ability orders arrive as Send RPCs
 * and are relayed to every peer. The BroadCast RPCs then find the player's record and drive its
 * ship's ShipMovement or WeaponMechanics. GiveTransform instead finds the record by view ID and
 * overwrites the ship's position, rotation, target and speeds.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerClass {
	public NetworkPlayer player;
	public NetworkViewID viewID;
	public Transform ship;
	public Vector3 lastTarget;
}

public class NetworkManager : MonoBehaviour {

	public GameObject shipPrefab;
	public ShipInputController controller;
	public HUD hud;
	List<PlayerClass> players = new List<PlayerClass>();

	void OnServerInitialized()
	{
		SpawnShip(Network.player);
	}

	void OnPlayerConnected(NetworkPlayer player)
	{
		SpawnShip(player);
	}

	/// <summary>
	/// Puts a ship at the harbour for the player; this peer's own ship is handed to the controls,
	/// the indicator and the HUD.
	/// </summary>
	void SpawnShip(NetworkPlayer player)
	{
		GameObject ship = (GameObject)Network.Instantiate(shipPrefab, transform.position, transform.rotation, 0);
		PlayerClass entry = new PlayerClass();
		entry.player = player;
		entry.viewID = ship.networkView.viewID;
		entry.ship = ship.transform;
		entry.lastTarget = ship.transform.position;
		players.Add(entry);
		// Only the ship spawned for this peer itself takes the local controls, indicator and HUD;
		// the others are just recorded.
		if(player == Network.player)
		{
			controller.SetTargetShip(ship.transform);
			controller.SetControl(true);
			controller.GetIndicator().GetComponent<DiamondScript>().SetMovementScript(ship.GetComponent<ShipMovement>());
			hud.SetOwner(ship.transform);
		}
	}

	public PlayerClass FindPlayerClass(NetworkViewID viewID)
	{
		// List.Find gives null for an unknown view ID or player, and the callers below then throw
		// on it.
		return players.Find(entry => entry.viewID == viewID);
	}

	PlayerClass FindPlayerClass(NetworkPlayer player)
	{
		return players.Find(entry => entry.player == player);
	}

	[RPC]
	void SendTargetMovement(Vector3 target, NetworkPlayer player)
	{
		// RPCMode.All includes the sender, so the peer relaying the order applies it too.
		networkView.RPC("BroadCastTargetMovement", RPCMode.All, target, player);
	}

	[RPC]
	void SendTargetShooting(Vector3 target, NetworkPlayer player)
	{
		networkView.RPC("BroadCastTargetShooting", RPCMode.All, target, player);
	}

	[RPC]
	void SendSpecialAbility(Vector3 target, NetworkPlayer player, bool activate)
	{
		networkView.RPC("BroadCastSpecialAbility", RPCMode.All, target, player, activate);
	}

	[RPC]
	void BroadCastTargetMovement(Vector3 target, NetworkPlayer player)
	{
		PlayerClass entry = FindPlayerClass(player);
		entry.lastTarget = target;
		entry.ship.GetComponent<ShipMovement>().SetTarget(target);
	}

	[RPC]
	void BroadCastTargetShooting(Vector3 target, NetworkPlayer player)
	{
		FindPlayerClass(player).ship.GetComponent<WeaponMechanics>().Fire(target);
	}

	[RPC]
	void BroadCastSpecialAbility(Vector3 target, NetworkPlayer player, bool activate)
	{
		if(activate)
		{
			FindPlayerClass(player).ship.GetComponent<WeaponMechanics>().SpecialAbility();
		}
	}

	[RPC]
	void GiveTransform(NetworkViewID viewID, Vector3 position, Quaternion rotation, Vector3 lastTarget, float speed, float turning)
	{
		PlayerClass entry = FindPlayerClass(viewID);
		entry.ship.position = position;
		entry.ship.rotation = rotation;
		entry.lastTarget = lastTarget;
		ShipMovement movement = entry.ship.GetComponent<ShipMovement>();
		movement.SetTarget(lastTarget);
		// ShipMovement.Update recomputes both values each frame, so these hold only until its next
		// Update.
		movement.speedAndTurning[0] = speed;
		movement.speedAndTurning[1] = turning;
	}
}
