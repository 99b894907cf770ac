using UnityEngine;

public class ShipMovement : MonoBehaviour {

	public float maxSpeed = 10;
	public float maxTurning = 90;
	public float stopDistance = 2;
	public float sprintCoolDown = 10;
	[HideInInspector]
	public float nextSprintTime;
	[HideInInspector]
	public float[] speedAndTurning = new float[2];
	[HideInInspector]
	public bool moving;
	Vector3 target;

	public void SetTarget(Vector3 newTarget)
	{
		target = newTarget;
		moving = true;
	}

	/// <summary>
	/// Turns toward the target at up to maxTurning degrees a second and sails forward, slower the
	/// further the target lies off the bow, until it is within stopDistance.
	/// </summary>
	void Update () {
		Vector3 toTarget = target - transform.position;
		toTarget.y = 0;
		if(!moving || toTarget.magnitude < stopDistance)
		{
			moving = false;
			speedAndTurning[0] = 0;
			speedAndTurning[1] = 0;
			return;
		}
		float angle = Mathf.Atan2(Vector3.Dot(toTarget, transform.right), Vector3.Dot(toTarget, transform.forward)) * Mathf.Rad2Deg;
		speedAndTurning[0] = maxSpeed * Mathf.Clamp01(Vector3.Dot(transform.forward, toTarget.normalized));
		speedAndTurning[1] = Mathf.Clamp(angle, -maxTurning, maxTurning);
		transform.Rotate(new Vector3(0, speedAndTurning[1] * Time.deltaTime, 0));
		transform.Translate(Vector3.forward * speedAndTurning[0] * Time.deltaTime);
	}
}
