/*
 * Checks the small effect scripts one at a time, each on a bare object in a freshly reset host, by
 * advancing frames of 1/30 s and asserting on the transform, material or text values the script
 * has reached. Add gives every object a Renderer and a TextMesh before the script, so the renderer
 * and text-mesh shortcuts find one. Assert.False on an object relies on Object's bool conversion,
 * which is false once the object is marked destroyed.
 */
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	static T Add<T>(string name) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>();
		go.AddComponent<TextMesh>();
		return go.AddComponent<T>();
	}

	[Fact]
	public void DistortGrowGrowsLosesDistortionAndGoes()
	{
		DistortGrow distort = Add<DistortGrow>("Distort");
		// Fifteen frames of 1/30 s are half a second of game time.
		Frames(15);
		Assert.Equal(1.51f, distort.transform.localScale.x, 3);
		Assert.Equal(31.8f, distort.renderer.material.GetFloat("_BumpAmt"), 1);
		Frames(15);
		Assert.False(distort);
	}

	[Fact]
	public void SplashStepsItsTextureThenDestroysItsRoot()
	{
		Splash splash = Add<Splash>("Splash");
		GameObject root = new GameObject("Root");
		splash.transform.parent = root.transform;
		Frames(3);
		Assert.Equal(new Vector2(0.125f, 0), splash.renderer.material.mainTextureOffset);
		Frames(30);
		Assert.False(root);
	}

	[Fact]
	public void HitTextRisesFadesAndGoes()
	{
		// Camera.main finds this object through its MainCamera tag.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		HitText hit = Add<HitText>("Hit");
		hit.text = "35";
		Frames(15);
		Assert.Equal("35", hit.GetComponent<TextMesh>().text);
		Assert.Equal(1, hit.transform.position.y, 3);
		Assert.Equal(0.969f, hit.renderer.material.color.a, 3);
		Frames(16);
		Assert.False(hit);
	}

	[Fact]
	public void RotationsTurnAndTiltsSettle()
	{
		Add<RotateByVector>("Spinner").rotation = new Vector3(0, 90, 0);
		ForceVisualTilt tilt = Add<ForceVisualTilt>("Boat");
		tilt.visuals = new GameObject("Visuals").transform;
		tilt.AddForce(Vector3.right * 10);
		// The tilt must show straight after AddForce, before any frame has run.
		Assert.Equal(0.5f, (tilt.visuals.localRotation * Vector3.up).x, 3);
		Frames(30);
		Assert.Equal(0, Vector3.Distance(GameObject.Find("Spinner").transform.forward, Vector3.right), 3);
		Assert.Equal(0, (tilt.visuals.localRotation * Vector3.up).x, 1);
	}

	[Fact]
	public void PlayerNameLabelsFollowTheirTarget()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		Transform target = new GameObject("Target").transform;
		target.position = new Vector3(5, 0, 10);
		PlayerNameLabel inWorld = Add<PlayerNameLabel>("3D"), onScreen = Add<PlayerNameLabel>("GUI");
		onScreen.gameObject.AddComponent<GUIText>();
		onScreen.GuiOr3D = true;
		inWorld.target = onScreen.target = target;
		inWorld.playerName = onScreen.playerName = "Ann";
		Frames(1);
		Assert.Equal(target.position, inWorld.transform.position);
		Assert.Equal("Ann", inWorld.GetComponent<TextMesh>().text);
		// 0.825 is what WorldToViewportPoint gives for the target from a camera at the origin on a
		// 4:3 screen: local (5, 0, 10) and tan 30° ≈ 0.577 give (5 / (10 × 0.577 × 4/3) + 1) / 2 ≈
		// 0.825.
		Assert.Equal(0.825f, onScreen.transform.position.x, 3);
		Assert.Equal("Ann", onScreen.guiText.text);
	}

	[Fact]
	public void FpsCounterAveragesPerFrameRates()
	{
		FpsCounter counter = Add<FpsCounter>("Fps");
		// Frames alternate 0.01 s and 0.03 s, so the per-frame rates 100 and 33.3 average to 66.7,
		// whereas the mean frame time of 0.02 s would give 50.
		for (int i = 0; i < 130; i++) Host.Frame(i % 2 == 0 ? 0.01f : 0.03f);
		Assert.Equal(66.7f, counter.GetFPS(), 0);
	}

	[Fact]
	public void RangeDeformerClampsBetweenTheMinimumAndTheFacingCap()
	{
		RangeDeformer deformer = new RangeDeformer();
		Assert.Equal(10, deformer.DeformDistance(3, 10, 100, 1));
		Assert.Equal(140, deformer.DeformDistance(500, 0, 100, 1), 3);
		Assert.Equal(40, deformer.DeformDistance(500, 0, 100, -1), 3);
	}
}
