/*
 * Turns local mouse and keyboard input into movement, shooting and special-ability requests for
 * the player's ship. Requests go out only while control is set, the game is networked and a target
 * ship exists. A server broadcasts its requests to all peers itself, and a client sends them to
 * the server. Movement and shooting each have their own cooldown of delayBetweenClicks, and a
 * ground-plane indicator marks the current target.
 */
using UnityEngine;

public class ShipInputController : MonoBehaviour {
	public GameObject indicatorGO;
	GameObject indicator;
	float timeTillNextMovement = 0;
	float timeTillNextShooting = 0;
	Vector3 target = Vector3.zero;
	Plane worldPlane;
	bool control = false;
	public bool keyboardControl = false;
	public Transform targetShip;
	public float delayBetweenClicks = 0.25f;
	public MouseClickCatcher mouseInput;

	void Start ()
	{
		indicator = (GameObject)Instantiate(indicatorGO);
		// Horizontal plane at height zero that mouse rays are projected onto.
		worldPlane = new Plane(Vector3.up, Vector3.zero);
	}

	// Update is called once per frame
	void Update () 
	{
		bool multiplayer = 
		Network.peerType == NetworkPeerType.Client ||
		Network.peerType == NetworkPeerType.Server; 
		 
		if(control)
		{
			//if multiplayer
			if(multiplayer && targetShip != null)
			{
				MouseClickState state = mouseInput.Check();
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				float point= 0.0f;
				// point receives the distance along the ray to the plane, which then gives the
				// world position under the cursor.
				worldPlane.Raycast (ray, out point);
				Vector3 mousePoint = ray.GetPoint(point);
				
				if(Input.GetButton("Fire1") || Input.GetButton("Fire2"))
				{
					target = mousePoint;
					if(Input.GetButton("Fire1"))
					{
						indicator.transform.position = target;
					
						if(timeTillNextMovement < Time.time)
						{
							if(Network.isServer)
							{
								// The server sends straight to everyone, while a client asks the
								// server.
								networkView.RPC("BroadCastTargetMovement", RPCMode.All, target, Network.player);
							}
							else
							{
								networkView.RPC("SendTargetMovement", RPCMode.Server, target, Network.player);
							}
						// Throttles movement requests even while the button is held.
						timeTillNextMovement = Time.time + delayBetweenClicks;
						}
					}
					// Holding Jump blocks shooting, because Jump combined with Fire1 is used for
					// the special ability.
					if(Input.GetButton("Fire2") && timeTillNextShooting < Time.time && !Input.GetButton("Jump"))
					{
						if(Network.isServer)
						{
							networkView.RPC("BroadCastTargetShooting", RPCMode.All, target, Network.player);
						}
						else
						{
							networkView.RPC("SendTargetShooting", RPCMode.Server, target, Network.player);
						}
						timeTillNextShooting = Time.time + delayBetweenClicks;
					}
				}
				// Only forward input counts; full forward with half right puts the target 30 ahead
				// and 10 to the right of the ship.
				float vertical = Mathf.Clamp01(Input.GetAxis("Vertical")) * 30;
				float horizontal = Input.GetAxis("Horizontal") * 20;
				if(horizontal != 0 || vertical != 0)
				{
					// Keyboard input overrides a mouse target from the same frame and shares the
					// movement cooldown.
					target = targetShip.position + targetShip.forward * vertical + targetShip.right * horizontal;
					indicator.transform.position = target;
					if(timeTillNextMovement < Time.time)
					{
						if(Network.isServer)
						{
							networkView.RPC("BroadCastTargetMovement", RPCMode.All, target, Network.player);
						}
						else
						{
							networkView.RPC("SendTargetMovement", RPCMode.Server, target, Network.player);
						}
						timeTillNextMovement = Time.time + delayBetweenClicks;
					}
				}
				
				// Not throttled, so the request is repeated every frame that the combination is
				// held.
				if(state == MouseClickState.DoubleLeftClick 
				|| (Input.GetButton("Fire1") && Input.GetButton("Jump")))
				{
					if(Network.isServer)
					{
						networkView.RPC("BroadCastSpecialAbility", RPCMode.All, target, Network.player, true);
					}
					else
					{
						networkView.RPC("SendSpecialAbility", RPCMode.Server, target, Network.player, true);
					}
				}
			}
		}
	}
	
	public GameObject GetIndicator()
	{
		return indicator;
	}
	
	/// <summary>
	/// While false, Update sends nothing.
	/// </summary>
	public void SetControl(bool value)
	{
		control = value;
	}
	
	public void SetTargetShip(Transform target)
	{
		targetShip = target;
	}
}
