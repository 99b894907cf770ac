/*
 * Measures frames per second over windows of updateInterval real seconds and reports the last
 * finished window through GetFPS.
 */
using UnityEngine;

public class FpsCounter : MonoBehaviour {

	/// <summary>
	/// Reported until the first interval completes.
	/// </summary>
	float fps = 15.0f;
	float accum = 0.0f;
	int frames = 0;
	float timeleft;
	float lastSample;
	int gotIntervals = 0;
	public float updateInterval = 1.0f;
	void Start () {
		timeleft = updateInterval;
		lastSample = Time.realtimeSinceStartup;
	}
	
	public float GetFPS()
	{
		return fps;
	}
	
	void Update()
	{	
		++frames;
		float newSample = Time.realtimeSinceStartup;
		float deltaTime = newSample - lastSample;
		lastSample = newSample;
		timeleft-=deltaTime;
		// Averages per-frame rates rather than frames over time; frames of 0.01 s and 0.03 s give
		// (100 + 33.3) / 2 = 66.7.
		accum+= (1/deltaTime);
		if(timeleft<=0.0f)
		{
			fps = accum / frames;
			timeleft = updateInterval;
			
			accum = 0.0f;
			frames = 0;
			++gotIntervals;
		}
	}
}
