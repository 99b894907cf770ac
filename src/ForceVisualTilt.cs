/*
 * Tilts a visual child in response to pushes from AddForce and eases the tilt back to level every
 * frame.
 */
using UnityEngine;

public class ForceVisualTilt : MonoBehaviour {

	Vector3 currentForce;
	float lerpTime = 3;
	public Transform visuals;
	
	bool debug = false;
	
	void Update()
	{
		UpdateTilt();
	}
	
	void UpdateTilt()
	{
		if(debug)
		{
			AddForce(Vector3.right * Input.GetAxis("Horizontal") * 70 * Time.deltaTime);
			AddForce(Vector3.forward * Input.GetAxis("Vertical") * 70 * Time.deltaTime);
		}
		
		// Each frame the tilt moves a fraction deltaTime × 3 toward zero, about 5% at 60 fps.
		currentForce = Vector3.Slerp(currentForce, Vector3.zero, Time.deltaTime * lerpTime);
		
		visuals.localRotation = Quaternion.Euler(currentForce);
	}
	
	public void AddForce(Vector3 force)
	{
		// The force is turned a quarter turn about up and scaled by lerpTime, and its components
		// then serve as Euler degrees for the tilt.
		force = Quaternion.AngleAxis(90, Vector3.up) * force * lerpTime;
		currentForce += force;
		UpdateTilt();
	}
	
}
