/*
 * Drives the ship shop scene through button clicks. Browsing moves the camera's KeyboardOrbit
 * target from ship to ship, colour swatches paint the hull material, Reset restores white, and
 * Save & Exit stores four indices in PlayerPrefs and loads MainMenu. SetColors is checked on its
 * own against the ColorStorage palettes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void TheShopBrowsesPaintsResetsAndSaves()
	{
		// UserOptions holds this as static state, so it is set before the scene is built.
		UserOptions.selectedShip = 0;
		Scenes.Shop();
		Frames(1);
		ShipShop shop = GameObject.Find("Ship Shop").GetComponent<ShipShop>();
		Click(Drawn("Button")[0]);
		Frames(2);
		Assert.Same(shop.ships[2].transform, Camera.main.GetComponent<KeyboardOrbit>().target);
		Assert.Equal(20, Vector3.Distance(Camera.main.transform.position, shop.ships[2].transform.position), 3);
		Click(Drawn("Button")[1]);
		Frames(1);
		Assert.Same(shop.ships[0].transform, Camera.main.GetComponent<KeyboardOrbit>().target);

		Renderer hull = shop.ships[0].GetComponent<ColorStorage>().hull;
		GuiControl[] swatches = Drawn("Button").Where(c => c.texture != null).ToArray();
		Click(swatches[1]);
		Frames(1);
		Assert.Equal(Color.red, hull.material.GetColor("_Hull"));
		Click(Drawn("Button").Single(c => c.text == "Reset"));
		Frames(1);
		Assert.Equal(Color.white, hull.material.GetColor("_Hull"));
		foreach (int swatch in new[] { 1, 5, 7, 10 })
		{
			Click(swatches[swatch]);
			Frames(1);
		}
		Click(Drawn("Button").Single(c => c.text == "Save & Exit"));
		Frames(1);
		// After swatches 1, 5, 7 and 10 the saved indices are 1, 1, 2 and 1, in hull, decal,
		// detail and sail order.
		Assert.Equal(new[] { 1, 1, 2, 1 }, new[] { "HullColor", "DecalColor", "DetailColor", "SailPicture" }.Select(PlayerPrefs.GetInt));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Ship Shop"));
	}

	[Fact]
	public void SetColorsPaintsAShipFromFourIndices()
	{
		Scenes.Shop();
		ColorStorage colors = GameObject.Find("Ship 1").GetComponent<ColorStorage>();
		colors.SetColors(new[] { 2, 1, 0, 1 });
		// The four indices go hull, decal, detail, sail, and the steer renderer carries all three
		// colours at once.
		Assert.Equal(new[] { colors.hullColors[2], colors.decalColors[1], colors.detailColors[0] }, new[] { "_Hull", "_Decal", "_Detail" }.Select(colors.steer.material.GetColor));
		Assert.Equal(colors.hullColors[2], colors.hull.material.GetColor("_Hull"));
		Assert.Same(colors.sailPictures[1], colors.sails.material.mainTexture);
	}
}
