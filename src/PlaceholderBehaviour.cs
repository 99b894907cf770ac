/*
 * Empty MonoBehaviour with no-op Start and Update.
 */
using UnityEngine;

public class PlaceholderBehaviour : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
