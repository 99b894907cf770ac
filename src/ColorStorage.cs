/*
 * Applies a boat's chosen look to hull, optional steer and sails renderers by indexing
 * inspector-set color and texture arrays. Indices come either from PlayerPrefs, loaded by
 * GetPlayerPrefColors before UpdateColors applies them, or from an array passed to SetColors.
 */
using UnityEngine;

public class ColorStorage : MonoBehaviour {


	public Renderer hull;

	public Renderer steer;

	public Renderer sails;

	public Color[] hullColors;

	public int currentHullColor;

	public Color[] decalColors;

	public int currentDecalColor;

	public Color[] detailColors;

	public int currentDetailColor;

	public Texture2D[] sailPictures;

	public int currentSailPicture;

	public void GetPlayerPrefColors () {
        // Missing keys return 0, so each array's first entry is the default.
        currentHullColor = PlayerPrefs.GetInt("HullColor");
        currentDecalColor = PlayerPrefs.GetInt("DecalColor");
        currentDetailColor = PlayerPrefs.GetInt("DetailColor");
        currentSailPicture = PlayerPrefs.GetInt("SailPicture");
    }

    public void UpdateColors () {
        // Indices are not range-checked; each must fall within its array.
        hull.material.SetColor("_Hull", hullColors[currentHullColor]);
        hull.material.SetColor("_Decal", decalColors[currentDecalColor]);
        hull.material.SetColor("_Detail", detailColors[currentDetailColor]);

        // Steer may be unassigned, so it is skipped then.
        if (steer) {
            steer.material.SetColor("_Detail", detailColors[currentDetailColor]);
            steer.material.SetColor("_Decal", decalColors[currentDecalColor]);
            steer.material.SetColor("_Hull", hullColors[currentHullColor]);
        }
        sails.material.mainTexture = sailPictures[currentSailPicture];
    }

    /// <summary>
    /// Order is hull, decal, detail, sail; {2,0,1,3} picks hullColors[2] and sailPictures[3].
    /// </summary>
    public void SetColors (int[] colors) {
        hull.material.SetColor("_Hull", hullColors[colors[0]]);
        hull.material.SetColor("_Decal", decalColors[colors[1]]);
        hull.material.SetColor("_Detail", detailColors[colors[2]]);

        if (steer) {
            steer.material.SetColor("_Hull", hullColors[colors[0]]);
            steer.material.SetColor("_Decal", decalColors[colors[1]]);
            steer.material.SetColor("_Detail", detailColors[colors[2]]);
        }
        sails.material.mainTexture = sailPictures[colors[3]];
    }
	

}
