/*
 * Keeps ships apart and in sync after they touch. OnTriggerStay runs on every peer and pushes
 * overlapping capsules apart, either two ships with the same tag or a ship against the spawn
 * island. When the trigger overlap ends, only the server broadcasts the authoritative position,
 * rotation, target, speed and turning of each ship involved through GiveTransform on the
 * NetworkPrefab object. Start caches the ship's own view ID, the network manager and the ship's
 * SafeZone for these callbacks.
 */
using UnityEngine;

public class CollisionSync : MonoBehaviour {


	NetworkViewID attackerNetworkView;
	NetworkView networkPrefabView;
	NetworkManager manager;
	SafeZone safeZone;
	void Start () {
		attackerNetworkView = transform.root.networkView.viewID;
		GameObject networkPrefab = GameObject.Find("NetworkPrefab");
		if(networkPrefab)
		{
			networkPrefabView = networkPrefab.networkView;
			manager = networkPrefab.GetComponent<NetworkManager>();
		}
		safeZone = gameObject.transform.root.GetComponent<SafeZone>();
	}

	void OnTriggerExit(Collider other)
	{
		if(Network.isServer)
		{
			// A matching tag means another ship, so both ships are resynced.
			if(other.tag == tag)
			{
				Transform root = transform.root;
				Transform otherRoot = other.transform.root;
			
				ShipMovement movement = root.GetComponent<ShipMovement>();
				ShipMovement otherMovement = otherRoot.GetComponent<ShipMovement>();
			
				NetworkViewID otherNetID = other.transform.root.networkView.viewID;
				float[] currentSpeedAndTurning = movement.speedAndTurning;
				float[] otherSpeedAndTurning = otherMovement.speedAndTurning; 

				// The speed array is read with index 0 as speed and index 1 as turning, matching
				// the GiveTransform argument order.
				networkPrefabView.RPC("GiveTransform", RPCMode.All, attackerNetworkView, root.position, root.rotation, manager.FindPlayerClass(attackerNetworkView).lastTarget, currentSpeedAndTurning[0], currentSpeedAndTurning[1]);
				networkPrefabView.RPC("GiveTransform", RPCMode.All, otherNetID, otherRoot.position, otherRoot.rotation, manager.FindPlayerClass(otherNetID).lastTarget, otherSpeedAndTurning[0], otherSpeedAndTurning[1]);
			}
			else if(other.tag == "SpawnIslandCollision")
			{
				Transform root = transform.root;
				ShipMovement movement = root.GetComponent<ShipMovement>();
				float[] currentSpeedAndTurning = movement.speedAndTurning;
				networkPrefabView.RPC("GiveTransform", RPCMode.All, attackerNetworkView, root.position, root.rotation, manager.FindPlayerClass(attackerNetworkView).lastTarget, currentSpeedAndTurning[0], currentSpeedAndTurning[1]);

			}
		}
	}

	void OnTriggerStay(Collider other)
	{
		// Ship-to-ship pushing is skipped while this ship is in its safe zone; the island case
		// below ignores the safe zone.
		if(other.tag == tag && !safeZone.insideSafeZone)
		{
			Transform root = transform.root;
			Transform otherRoot = other.transform.root;
			Utilities.ResolveCollision(root, otherRoot, (CapsuleCollider)collider, (CapsuleCollider)other, false);
		}
		if(other.tag == "SpawnIslandCollision")
		{
			Transform root = transform.root;
			// The island collider's own transform is used, not its root, and true selects the
			// island variant of the resolve.
			Transform otherRoot = other.transform;
			Utilities.ResolveCollision(root, otherRoot, (CapsuleCollider)collider, (CapsuleCollider)other, true);
		}
	}
}
