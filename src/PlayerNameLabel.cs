/*
 * Shows a player's name over a target, either as a screen-space GUIText or as a world TextMesh
 * that faces the camera.
 */
using UnityEngine;

public class PlayerNameLabel : MonoBehaviour {
	public Transform target;
	Camera mainCam;
	public bool GuiOr3D;
	public string playerName = "";
	TextMesh textMesh;
	// Use this for initialization
	void Start () 
	{
		mainCam = Camera.mainCamera;
		textMesh = gameObject.GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GuiOr3D)
		{
			// Viewport coordinates run from 0 to 1, which is the space a GUIText is positioned in.
			Vector3 pos = mainCam.WorldToViewportPoint(target.position);
			transform.position = pos;
			guiText.text = playerName;
		}
		else
		{
			transform.position = target.position;
			// Copying the camera rotation makes the text face the screen.
			transform.rotation = mainCam.transform.rotation;
			textMesh.text = playerName;
		}
	}
}
