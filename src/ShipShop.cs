/*
 * Runs the ship customisation screen. The selected ship, starting from UserOptions.selectedShip,
 * becomes the orbit camera's target and provides the ColorStorage that the color rows read and
 * write. Arrow buttons cycle through the ships with wrap-around and reload the saved colors for
 * the new ship. The window edits the current indices in place, Reset reloads the saved values, and
 * Save & Exit writes the indices to PlayerPrefs before loading the main menu.
 */
using UnityEngine;

public class ShipShop : MonoBehaviour {

	public Vector4 windowRectNormalized;
	public Texture2D colorTexture;
	Vector2 hullScrollPosition;
	Vector2 decalScrollPosition;
	Vector2 detailScrollPosition;
	Vector2 sailScrollPosition;
	public GUISkin skin;
	public GUIStyle windowStyle;
	public GUIStyle buttonStyle;
	public GUIStyle rightButton;
	public GUIStyle leftButton;
	public int selectedShip = 0;
	ColorStorage colorStorage;
	public GameObject[] ships;
	void Start () {
		selectedShip = UserOptions.selectedShip;
		// Must run before colorStorage is used, because it assigns it.
		ChangeShip(selectedShip);
		
		colorStorage.GetPlayerPrefColors();
		colorStorage.UpdateColors();
	}
	
	void ChangeShip(int selection)
	{
		GameObject ship = ships[selection];
		// Points the orbit camera at the chosen ship and switches editing to that ship's color
		// storage.
		Camera.mainCamera.gameObject.GetComponent<KeyboardOrbit>().target = ship.transform;
		colorStorage = ship.GetComponent<ColorStorage>();
	}
	void OnGUI()
	{
		Rect leftRect = new Rect(Screen.width * 0.01f, Screen.height * 0.5f, 32f, 64f);
		if(GUI.Button(leftRect, "", leftButton))
		{
			selectedShip --;
			// Wraps around, so with three ships, pressing left at index 0 selects index 2.
			if(selectedShip < 0)
			{
				selectedShip = ships.Length -1;
			}
			UserOptions.selectedShip = selectedShip;
			ChangeShip(selectedShip);
			
			colorStorage.GetPlayerPrefColors();
			colorStorage.UpdateColors();
		}
		
		Rect rightRect = new Rect(Screen.width * 0.55f, Screen.height * 0.5f, 32f, 64f);
		if(GUI.Button(rightRect, "", rightButton))
		{
			selectedShip++;
			if(selectedShip > ships.Length-1)
			{
				selectedShip = 0;
			}
			UserOptions.selectedShip = selectedShip;
			ChangeShip(selectedShip);
			
			colorStorage.GetPlayerPrefColors();
			colorStorage.UpdateColors();
		}
		
		// The Vector4 holds x, y, width and height as fractions of the screen; (0.6, 0.1, 0.35,
		// 0.8) on a 1000×800 screen gives 600, 80, 350, 640.
		Rect windowRect = new Rect(Screen.width*windowRectNormalized.x, Screen.height*windowRectNormalized.y, Screen.width*windowRectNormalized.z, Screen.height*windowRectNormalized.w);
		GUILayout.Window (0, windowRect, ColorWindow, "Ship Shop", windowStyle);
	}
	
	void ColorWindow(int windowID)
	{
		GUI.skin = skin;
		GUILayout.Space(30);
		GUILayout.Label("Hull Color");
		// The current indices are passed by ref, so a click writes straight into the ColorStorage
		// fields.
		InsertButtonRow(colorStorage.hullColors, ref hullScrollPosition, ref colorStorage.currentHullColor);
		GUILayout.Space(20);
		GUILayout.Label("Detail Color");
		InsertButtonRow(colorStorage.detailColors, ref detailScrollPosition, ref colorStorage.currentDetailColor);
		GUILayout.Space(20);
		GUILayout.Label("Decal Color");
		InsertButtonRow(colorStorage.decalColors, ref decalScrollPosition, ref colorStorage.currentDecalColor);
		GUILayout.Space(20);
		GUILayout.Label("Sails Picture");
		InsertButtonRow(colorStorage.sailPictures, ref sailScrollPosition, ref colorStorage.currentSailPicture);
		
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("Reset", GUILayout.Height(30)))
		{
			// Discards unsaved picks by reloading the stored values and reapplying them.
			colorStorage.GetPlayerPrefColors();
			colorStorage.UpdateColors();
		}
		GUILayout.Space(10);
		if(GUILayout.Button("Save & Exit", GUILayout.Height(30)))
		{
			// The same keys are written whatever ship is selected.
			PlayerPrefs.SetInt("HullColor", colorStorage.currentHullColor);
			PlayerPrefs.SetInt("DecalColor", colorStorage.currentDecalColor);
			PlayerPrefs.SetInt("DetailColor", colorStorage.currentDetailColor);
			PlayerPrefs.SetInt("SailPicture", colorStorage.currentSailPicture);
			
			Application.LoadLevel("MainMenu");
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Draws one button per color; the selected one gets a white background and the others gray.
	/// </summary>
	void InsertButtonRow(Color[] colorArray, ref Vector2 scrollPosition, ref int currentColor)
	{
		GUI.backgroundColor = Color.gray;
		GUILayout.BeginHorizontal();
		for(int i = 0; i < colorArray.Length; i++)
		{
			if(i == currentColor)
			{
				GUI.backgroundColor = Color.white;
			}
			Color temp = colorArray[i];
			// Alpha is forced to 1 so that transparent palette entries still show on the swatch.
			Color color = new Color(temp.r, temp.g, temp.b, 1f);
			GUI.contentColor = color;
			if(GUILayout.Button(colorTexture, buttonStyle))
			{
				currentColor = i;
				// Reapplies the colors right after the index changes so the model updates live.
				colorStorage.UpdateColors();
			}
			GUI.contentColor = Color.white;
			if(i == currentColor)
			{
				GUI.backgroundColor = Color.gray;
			}
		}
		GUILayout.EndHorizontal();
		// Restores the background so later controls are not tinted.
		GUI.backgroundColor = Color.white;
	}
	
	void InsertButtonRow(Texture2D[] textureArray, ref Vector2 scrollPosition, ref int currentColor)
	{
		GUI.backgroundColor = Color.gray;
		GUILayout.BeginHorizontal();
		for(int i = 0; i < textureArray.Length; i++)
		{
			if(i == currentColor)
			{
				GUI.backgroundColor = Color.white;
			}
			if(GUILayout.Button(textureArray[i], buttonStyle))
			{
				currentColor = i;
				colorStorage.UpdateColors();
			}
			if(i == currentColor)
			{
				GUI.backgroundColor = Color.gray;
			}
		}
		GUILayout.EndHorizontal();
		GUI.backgroundColor = Color.white;
	}
}
