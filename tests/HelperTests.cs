/*
 * Exercises the small helper components of the game scripts by building each one on fresh
 * GameObjects, stepping frames of chosen lengths through SceneTest.Frames, and then checking the
 * state Unity exposes. Several tests run one frame before changing values, so setup has already
 * happened when the change lands. Tests that need a second clean scene reload "game" between
 * passes.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using uCPf;
using Xunit;

public class HelperTests : SceneTest
{
	[Fact]
	public void CooldownBlocksTheButtonForTheScaledTimeThenEnergyAndWaterDecide()
	{
		PlayerController pc = new GameObject("GameManager").AddComponent<PlayerController>();
		Button button = new GameObject("button").AddComponent<Button>();
		btnCd cd = new GameObject("cooldown").AddComponent<btnCd>();
		cd.gameObject.AddComponent<Image>();
		cd.transform.parent = button.transform;
		cd.energy = 10;
		cd.water = 10;
		cd.CD_multiplier = 0.5f;
		Frames(1);
		// With CD_multiplier 0.5, a timer of 10 should block the button for 5 seconds. Twenty-four
		// frames of 0.2 s reach 4.8 s and the button is still off; three more reach 5.4 s and it
		// is back on.
		cd.SetTimer(10);
		Frames(24, 0.2f);
		Assert.False(button.interactable);
		Frames(3, 0.2f);
		Assert.True(button.interactable);
		// Dropping waterCurrent to 5, below the water value of 10 set on the cooldown, must turn
		// the button off again even though the time has run out.
		pc.waterCurrent = 5f;
		Frames(1);
		Assert.False(button.interactable);
	}

	[Fact]
	public void BackgroundCornerReachesItsNewColourInFiveSeconds()
	{
		GradationUI gradient = new GameObject("background").AddComponent<BackGroundEffect>().GetComponent<GradationUI>();
		// Six half-second frames make 3 seconds, when some corner alpha must be 0.5. Five more
		// frames reach 5.5 seconds, when exactly one colour must be fully opaque.
		Frames(6, 0.5f);
		Assert.Contains(gradient.colors, c => Math.Abs(c.a - 0.5f) < 1e-4f);
		Frames(5, 0.5f);
		Assert.Single(gradient.colors, c => c.a == 1f);
	}

	[Fact]
	public void OptimizerShowsNearTaggedObjectsAndHidesFarOnes()
	{
		agOptimizer optimizer = new GameObject("camera").AddComponent<agOptimizer>();
		optimizer.dist = 100f;
		optimizer.steps = 2;
		GameObject near = new GameObject("near") { tag = "Optimizer" };
		GameObject far = new GameObject("far") { tag = "Optimizer" };
		// The expected results fit the squared horizontal distance measured against dist, with
		// height ignored. Near gives 6²+6²=72, under 100 despite y=50; far gives 8²+8²=128, over
		// it.
		near.transform.position = new Vector3(6f, 50f, 6f);
		far.transform.position = new Vector3(8f, 0f, 8f);
		Frames(1);
		Assert.True(near.activeSelf);
		Assert.False(far.activeSelf);
		// At (0,0,9) far gives 81, under 100, so the next frame must show it again.
		far.transform.position = new Vector3(0f, 0f, 9f);
		Frames(1);
		Assert.True(far.activeSelf);
	}

	[Fact]
	public void GroundSensorSetsInAirOnlyForTheGroundLayer()
	{
		PlayerController pc = new GameObject("GameManager").AddComponent<PlayerController>();
		GameObject feet = new GameObject("feet");
		feet.AddComponent<airChecker>();
		Collider ground = new GameObject("ground") { layer = 12 }.AddComponent<SphereCollider>();
		Collider rock = new GameObject("rock").AddComponent<SphereCollider>();
		// One frame runs first so the sensor has finished its setup before trigger messages
		// arrive.
		Frames(1);
		// Leaving a collider on layer 12 sets inair and staying in it clears it. Leaving the rock,
		// which is on the default layer 0, must leave inair false.
		feet.SendMessage("OnTriggerExit", ground);
		Assert.True(pc.inair);
		feet.SendMessage("OnTriggerStay", ground);
		Assert.False(pc.inair);
		feet.SendMessage("OnTriggerExit", rock);
		Assert.False(pc.inair);
	}

	[Fact]
	public void StatFlashFadesAndReplaysOncePerCount()
	{
		Image flash = new GameObject("flash").AddComponent<Image>();
		flash.gameObject.AddComponent<fadeStats>().sas = 1;
		// With sas set to 1 the flash replays once. On the first pass the alpha is back at 1 one
		// frame after fading out over 1 second; on the second pass it is not.
		for (int replays = 1; replays >= 0; replays--) {
			Frames(10, 0.1f);
			Assert.True(flash.color.a <= 0f);
			Frames(1, 0.1f);
			Assert.Equal(replays == 1, flash.color.a == 1f);
		}
	}

	[Fact]
	public void LevelModeHidesSurvivalOnlyObjects()
	{
		// GAMEMODE 0 must hide the object, and 1 must keep it active.
		foreach (int mode in new[] { 0, 1 }) {
			PlayerPrefs.SetInt("GAMEMODE", mode);
			iDontNeed survivalOnly = new GameObject("survivalOnly").AddComponent<iDontNeed>();
			survivalOnly.gm = Scenes.Game();
			Frames(1);
			Assert.Equal(mode == 1, survivalOnly.gameObject.activeSelf);
			// Reloading the scene clears the first pass's objects before the next mode is tried.
			Application.LoadLevel("game");
		}
	}

	[Fact]
	public void CurrencyDisplayMirrorsTheSavedCurrency()
	{
		PlayerPrefs.SetInt("xpCurrency", 750);
		imurroryou mirror = new GameObject("mirror").AddComponent<imurroryou>();
		mirror.gameObject.AddComponent<Text>();
		mirror.gm = Scenes.Game();
		// Two frames pass before the text is read, and the saved 750 must appear as the string
		// "750".
		Frames(2);
		Assert.Equal("750", mirror.GetComponent<Text>().text);
	}

	[Fact]
	public void MarkerFollowsItsParentAtItsOwnHeight()
	{
		GameObject horse = new GameObject("horse");
		iAmYourMarck marker = new GameObject("marker").AddComponent<iAmYourMarck>();
		marker.transform.parent = horse.transform;
		// The marker sits 5 units up while the horse moves to (3,0,4) and turns to a yaw of 90.
		// After a frame the marker must stand at (3,5,4) with a yaw of 180.
		marker.transform.position = new Vector3(0f, 5f, 0f);
		horse.transform.position = new Vector3(3f, 0f, 4f);
		horse.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		Frames(1);
		Assert.Equal(new Vector3(3f, 5f, 4f), marker.transform.position);
		Assert.Equal(new Vector3(0f, 180f, 0f), marker.transform.eulerAngles);
	}

	[Fact]
	public void BillboardTurnsTowardTheMainCamera()
	{
		Camera cam = new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
		cam.transform.position = new Vector3(10f, 0f, 0f);
		lookatCam sign = new GameObject("sign").AddComponent<lookatCam>();
		Frames(1);
		// A camera on +X means a yaw of 90 degrees toward it; moving the camera to -Z must turn
		// the sign to 180.
		Assert.Equal(90f, sign.transform.eulerAngles.y, 3);
		cam.transform.position = new Vector3(0f, 0f, -10f);
		Frames(1);
		Assert.Equal(180f, sign.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void IconTurnsAFifthOfADegreeEachFrame()
	{
		IconRotater icon = new GameObject("icon").AddComponent<IconRotater>();
		// Ten frames at 0.2 degrees each must give 2 degrees on z.
		Frames(10);
		Assert.Equal(2f, icon.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void IdleClipStartsOnlyWhenNoIdleClipPlays()
	{
		Animation anim = new GameObject("pony").AddComponent<Animation>();
		anim.gameObject.AddComponent<panpam>().nameAnim = new[] { "idle0", "brrrr" };
		// "run" is not in nameAnim, so within one frame one of the two listed clips must take
		// over. "kopito" must still be playing five frames later.
		anim.Play("run");
		Frames(1);
		Assert.True(anim.IsPlaying("idle0") || anim.IsPlaying("brrrr"));
		anim.Play("kopito");
		Frames(5);
		Assert.True(anim.IsPlaying("kopito"));
	}

	[Fact]
	public void RenderColourSetsTheSharedOrThisRenderersMaterial()
	{
		Material common = new Material();
		Renderer[] renderers = new[] { new GameObject("a").AddComponent<Renderer>(), new GameObject("b").AddComponent<Renderer>() };
		RenderColor[] tints = renderers.Select(r => r.gameObject.AddComponent<RenderColor>()).ToArray();
		renderers[0].sharedMaterial = new Material();
		renderers[1].sharedMaterial = common;
		// The first tint is left as created and must colour its renderer's shared material. The
		// second writes its renderer's own material, so the common material it was given must stay
		// white.
		tints[1].useSharedMaterial = false;
		Frames(1);
		Color red = new Color(1f, 0f, 0f);
		tints[0].color = red;
		tints[1].color = red;
		Assert.Equal(red, renderers[0].sharedMaterial.color);
		Assert.Equal(red, renderers[1].material.color);
		Assert.Equal(new Color(1f, 1f, 1f), common.color);
	}

	[Fact]
	public void SingletonFindsTheScenesSoundHolderOrMakesOne()
	{
		// With no holder in the scene, reading Instance must create a GameObject named
		// "Singleton".
		Assert.NotNull(Singleton.Instance);
		Assert.NotNull(GameObject.Find("Singleton"));
		// After a reload, a Singleton component placed on a new object must be the one Instance
		// returns.
		Application.LoadLevel("game");
		Singleton placed = new GameObject("sounds").AddComponent<Singleton>();
		Assert.Same(placed, Singleton.Instance);
	}
}
