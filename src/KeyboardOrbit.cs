using UnityEngine;

public class KeyboardOrbit : MonoBehaviour {

	public Transform target;
	public float distance = 20;
	public float pitch = 25;
	public float speed = 90;
	float angle;

	/// <summary>
	/// Keeps the camera distance away from the target, looking at it, turning around it with the
	/// Horizontal axis.
	/// </summary>
	void LateUpdate () {
		if(!target)
		{
			return;
		}
		angle += Input.GetAxis("Horizontal") * speed * Time.deltaTime;
		transform.rotation = Quaternion.Euler(pitch, angle, 0);
		transform.position = target.position - transform.forward * distance;
	}
}
