using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ARScreenTests : AppTest
{
	/// <summary>
	/// Guide images drawn while no marker is in view: the hand marker and four guide frames.
	/// </summary>
	private static readonly string[] Guide = { "AR_hand_marker", "AR_guide_frame_0000_TL", "AR_guide_frame_0001_TR", "AR_guide_frame_0002_BL", "AR_guide_frame_0003_BR" };
	/// <summary>
	/// Half-transparent black area over the whole 1080 by 1920 screen, in the form the listing
	/// prints it.
	/// </summary>
	private const string Overlay = "area (0, 0, 1080, 1920) bg rgba(0, 0, 0, 0.5)";

	/// <summary>
	/// The true argument includes inactive children, so parts that are switched off are still
	/// checked.
	/// </summary>
	private static Renderer[] Renderers => GameObject.Find ("RingTarget").GetComponentsInChildren<Renderer> (true);
	private static Collider[] Colliders => GameObject.Find ("RingTarget").GetComponentsInChildren<Collider> (true);
	private static Animator Animator => Find<Animator> ("ring");
	private static float Glow => Find<Glow11.Glow11> ("ARCamera").settings.innerStrength;

	[Fact]
	public void ARStartDrawsTheGuideAndDressesTheRingInTheStoredVariant ()
	{
		// StartAR's right-arrow tap picked titanium, so each ring part must wear a titanium
		// material, and the glow starts at zero.
		StartAR ();

		foreach (string part in Guide.Append (Overlay).Append ("\"CLOSE\""))
			Assert.Contains (part, Listing);
		foreach (var (part, material) in new[] { ("intRing", "titanium_inner"), ("extRing", "titanium_outer"), ("led1", "titanium_led"), ("led2", "titanium_led") })
			Assert.Equal (material, GameObject.Find (part).renderer.material.name);
		Assert.Equal (0f, Glow);
	}

	[Fact]
	public void FoundMarkerHidesTheGuideShowsTheRingAndPlaysTheAssembly ()
	{
		StartAR ();

		// Reports the marker as found.
		Scenes.See (true);

		Assert.DoesNotContain (Overlay, Listing);
		Assert.DoesNotContain ("AR_hand_marker", Listing);
		Assert.All (Renderers, r => Assert.True (r.enabled));
		Assert.All (Colliders, c => Assert.True (c.enabled));
		Assert.Contains ("Trackable syvenex_marker found", Engine.Printed);
		Assert.Equal ("Assembly", Animator.currentState);
	}

	[Fact]
	public void AssemblyBlinksTheGlowTwiceThenEveryFiveSeconds ()
	{
		StartAR ();
		Scenes.See (true);

		List<float> glow = Record (700);

		// A blink starts at each index whose glow is above zero while the one before is zero; for
		// glow 0, 0, 0.4, 1.8 the blink starts at index 2.
		List<int> blinks = Enumerable.Range (1, glow.Count - 1).Where (i => glow [i] > 0 && glow [i - 1] == 0).ToList ();
		// Over 700 frames the first 55 have no glow, two blinks start before frame 200 and a third
		// comes later. The peak near the first blink is 1.8, and the glow has dropped back to zero
		// by the end.
		Assert.All (glow.Take (55), g => Assert.Equal (0f, g));
		Assert.Equal (2, blinks.Count (frame => frame < 200));
		Assert.Equal (3, blinks.Count);
		Assert.Equal (1.8f, glow.Take (blinks [0] + 10).Max (), 3);
		Assert.Equal (0f, glow.Last ());
	}

	[Fact]
	public void LostMarkerShowsTheGuideBeforeHidingTheRingAndStopsBlinking ()
	{
		StartAR ();
		Scenes.See (true);
		Engine.Frames (80);
		(string state, bool shown) whenLost = default;
		// Runs before the ring is hidden and captures the animator state and whether every
		// renderer is still on. The expected ("Idle", true) shows that the guide returns while the
		// ring is still visible.
		Find<DefaultTrackableEventHandler> ("RingTarget").markerLostPre += go => whenLost = (Animator.currentState, Renderers.All (r => r.enabled));

		Scenes.See (false);

		Assert.Equal (("Idle", true), whenLost);
		foreach (string part in Guide.Append (Overlay))
			Assert.Contains (part, Listing);
		Assert.All (Renderers, r => Assert.False (r.enabled));
		Assert.All (Colliders, c => Assert.False (c.enabled));
		Assert.Contains ("Trackable syvenex_marker lost", Engine.Printed);
		// Whatever value the glow holds right after the loss must stay frozen for 400 more frames.
		float glow = Glow;
		Assert.All (Record (400), g => Assert.Equal (glow, g));
	}

	/// <summary>
	/// Steps one frame at a time and reads Glow after each, so entry i is the strength after frame
	/// i + 1.
	/// </summary>
	private static List<float> Record (int frames)
	{
		var glow = new List<float> ();
		for (int i = 0; i < frames; i++) {
			Engine.Frame ();
			glow.Add (Glow);
		}
		return glow;
	}

	[Fact]
	public void CloseLoadsMainAfterTenFramesAndBackAtOnceWithTheStoredVariant ()
	{
		StartAR ();
		GameObject ringTypes = GameObject.Find ("RingTypes_go");

		// Tap on CLOSE. The level still reads ar after the tap and eight frames, and becomes main
		// on the next frame.
		Engine.Tap (540, 1800);
		Engine.Frames (8);
		Assert.Equal ("ar", Application.loadedLevelName);
		Engine.Frame ();
		Assert.Equal ("main", Application.loadedLevelName);
		Assert.Contains ("\"titanium\"", Listing);
		Assert.DoesNotContain ("\"YES\"", Listing);
		// The RingTypes_go carried from ar must now compare equal to null while a fresh one is
		// found, so main builds its own.
		Assert.True (ringTypes == null);
		Assert.NotNull (GameObject.Find ("RingTypes_go"));

		// Back to ar through the AR button and nine frames. Back then returns to main after a
		// single frame, without the close delay.
		Engine.Tap (150, 1300);
		Engine.Frames (9);
		Engine.Back ();
		Engine.Frame ();
		Assert.Equal ("main", Application.loadedLevelName);
	}

	[Fact]
	public void ARStartUpInstallsTheFactoryFocusesAndTurnsOffAndMasksTheTargets ()
	{
		StartAR ();

		// The installed factory must create each behaviour type, tried here on a plain object.
		IBehaviourComponentFactory factory = BehaviourComponentFactory.Instance;
		Assert.IsType<VuforiaBehaviourComponentFactory> (factory);
		var go = new GameObject ("factory");
		Assert.IsType<MaskOutBehaviour> (factory.AddMaskOutBehaviour (go));
		Assert.IsType<VirtualButtonBehaviour> (factory.AddVirtualButtonBehaviour (go));
		Assert.IsType<TurnOffBehaviour> (factory.AddTurnOffBehaviour (go));
		Assert.IsType<ImageTargetBehaviour> (factory.AddImageTargetBehaviour (go));
		Assert.IsType<MarkerBehaviour> (factory.AddMarkerBehaviour (go));
		Assert.IsType<MultiTargetBehaviour> (factory.AddMultiTargetBehaviour (go));
		Assert.IsType<CylinderTargetBehaviour> (factory.AddCylinderTargetBehaviour (go));
		Assert.IsType<WordBehaviour> (factory.AddWordBehaviour (go));

		// Continuous autofocus is requested exactly three times during AR start-up.
		Assert.Equal (3, Engine.Printed.Count (line => line == "camera focus mode FOCUS_MODE_CONTINUOUSAUTO"));
		// Start-up strips the ring target's mesh parts and the word target's Text child, and gives
		// every finger-occluder slot the DepthMask material.
		Assert.Null (Find<MeshRenderer> ("RingTarget"));
		Assert.Null (Find<MeshFilter> ("RingTarget"));
		Assert.Null (Find<MeshRenderer> ("WordTarget"));
		Assert.Null (GameObject.Find ("WordTarget").transform.FindChild ("Text"));
		Assert.All (Find<Renderer> ("fingerOccluder").sharedMaterials, m => Assert.Equal ("DepthMask", m.name));
	}

	[Fact]
	public void MainStartUpRotatesTintsAndPlacesTheBackgrounds ()
	{
		// A later start, so no download popup shows. After nine frames the ring's yaw is 10
		// degrees.
		Start (false);
		Engine.Frames (9);

		Assert.Equal (10f, GameObject.Find ("ring").transform.eulerAngles.y, 3);
		// led1 starts in one tint and led2 in three colours, and the next frame changes led1's
		// tint, so the LED colours change frame by frame.
		Color tint = Assert.Single (Find<MeshFilter> ("led1").mesh.colors.Distinct ());
		Assert.Equal (3, Find<MeshFilter> ("led2").mesh.colors.Distinct ().Count ());
		Engine.Frame ();
		Assert.NotEqual (tint, Find<MeshFilter> ("led1").mesh.colors [0]);
		// Main also sets the frame rate and places both background textures at fixed insets.
		Assert.Equal (60, Application.targetFrameRate);
		Assert.Contains ("guitexture background background inset (-540, -960, 1920, 1920)", Listing);
		Assert.Contains ("guitexture ringBackground ring_background inset (-540, -248.5, 1080, 747)", Listing);
	}
}
