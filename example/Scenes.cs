// The two scenes, built the way their scene files would build them: the objects, their components
// and the fields that the scene sets. Materials and fonts are plain named assets; textures are the
// blank placeholders under Resources/android/xxhdpi/.
using UnityEngine;

/// <summary>
/// Holds the builders that Program registers for "main" and "ar". Engine calls them when a pending
/// LoadLevel is run at the start of a frame, after it has destroyed the previous scene's root
/// objects.
/// </summary>
public static class Scenes
{
	/// <summary>The marker target of the loaded "ar" scene, whose status the camera reports.</summary>
	public static CylinderTargetAbstractBehaviour marker;

	/// <summary>
	/// AddComponent sends Awake at once, so each component here wakes before the fields set below
	/// it are assigned. They are all in place before its Start, which only runs on the next Frame.
	/// </summary>
	public static void MainScene ()
	{
		new GameObject ("Main Camera").AddComponent<Camera> ();
		new GameObject ("UIManager").AddComponent<UIManager> ();
		new GameObject ("Set60Fps").AddComponent<Set60Fps> ();

		GameObject ring = new GameObject ("ring");
		ring.AddComponent<Rotate> ();
		// Built with the default visible flag, so these LEDs keep their renderers on and get no
		// collider.
		GameObject led1 = Part ("led1", ring), led2 = Part ("led2", ring);
		led1.AddComponent<ColorChanger> ();
		led2.AddComponent<ColorChangerVertex> ();

		RingTypes ringTypes = new GameObject ("RingTypes").AddComponent<RingTypes> ();
		// The variant number and name make up the texture names: Variant (1, "titanium") loads
		// "syvenex_logo_main_0001_titanium" and "show_ar_0001_titanium" from android/xxhdpi/.
		ringTypes.types = new[] { Variant (0, "cobalt"), Variant (1, "titanium"), Variant (2, "gold") };

		MainUI mainUI = new GameObject ("MainUI").AddComponent<MainUI> ();
		mainUI.ubuntu = new Font { name = "Ubuntu" };
		mainUI.syvenex = new Font { name = "Syvenex" };
		// These parts exist only as children of ring; MainUI reaches them through these fields
		// alone.
		mainUI.intRing = Part ("intRing", ring);
		mainUI.intRing2 = Part ("intRing2", ring);
		mainUI.extRing = Part ("extRing", ring);
		mainUI.led1 = led1;
		mainUI.led2 = led2;
		mainUI.ringTypes = ringTypes;

		BackgroundSetter background = new GameObject ("BackgroundSetter").AddComponent<BackgroundSetter> ();
		background.background = new GameObject ("background").AddComponent<GUITexture> ();
		background.ringBackground = new GameObject ("ringBackground").AddComponent<GUITexture> ();
		background.backgroundImage = Load ("background");
		background.ringBackgroundImage = Load ("ring_background");
	}

	/// <summary>
	/// Every camera-side behaviour sits on the one ARCamera object. Target behaviours come from the
	/// factory in BehaviourComponentFactory.Instance rather than from AddComponent.
	/// </summary>
	public static void ARScene ()
	{
		GameObject camera = new GameObject ("ARCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<ComponentFactoryStarterBehaviour> ();
		camera.AddComponent<QCARBehaviour> ();
		camera.AddComponent<KeepAliveBehaviour> ();
		camera.AddComponent<DataSetLoadBehaviour> ();
		camera.AddComponent<WebCamBehaviour> ();
		camera.AddComponent<BGRenderingBehaviour> ();
		camera.AddComponent<SetBGCameraLayerBehaviour> ();
		camera.AddComponent<TextRecoBehaviour> ();
		camera.AddComponent<CloudRecoBehaviour> ();
		camera.AddComponent<UserDefinedTargetBuildingBehaviour> ();
		camera.AddComponent<SetFocus> ();
		camera.AddComponent<AndroidShare> ();
		Glow11.Glow11 glow = camera.AddComponent<Glow11.Glow11> ();
		IBehaviourComponentFactory factory = BehaviourComponentFactory.Instance;

		GameObject target = new GameObject ("RingTarget");
		target.AddComponent<MeshRenderer> ().material = new Material { name = "CylinderTarget" };
		target.AddComponent<MeshFilter> ();
		// Kept in the static field so that See can drive its status while this scene is loaded.
		marker = factory.AddCylinderTargetBehaviour (target);
		marker.TrackableName = "syvenex_marker";
		// ARUI receives this handler as its marker, not the target behaviour itself.
		DefaultTrackableEventHandler handler = target.AddComponent<DefaultTrackableEventHandler> ();
		factory.AddTurnOffBehaviour (target);

		GameObject ring = new GameObject ("ring");
		ring.transform.parent = target.transform;
		Animator animator = ring.AddComponent<Animator> ();
		// The ring starts in "Idle". The event below fires only after something plays "Assembly".
		animator.Play ("Idle");
		// Animator.Update sends "blinkLed" to every component on ring once the state's time passes
		// 1 second, which at 1/60 s per frame is about the 60th frame after Play ("Assembly").
		// AnimScript, added next, is among those components.
		animator.AddEvent ("Assembly", 1f, "blinkLed");
		AnimScript animScript = ring.AddComponent<AnimScript> ();
		GameObject occluder = Part ("fingerOccluder", target, false);
		// Replaces the renderer's default one-material array with two materials.
		occluder.renderer.sharedMaterials = new[] { new Material { name = "Skin" }, new Material { name = "Nail" } };
		factory.AddMaskOutBehaviour (occluder).maskMaterial = new Material { name = "DepthMask" };

		GameObject word = new GameObject ("WordTarget");
		word.AddComponent<MeshRenderer> ();
		new GameObject ("Text").transform.parent = word.transform;
		factory.AddWordBehaviour (word).TrackableName = "syvenex";
		word.AddComponent<TurnOffWordBehaviour> ();

		new GameObject ("UIManager").AddComponent<UIManager> ();
		ARUI arUI = new GameObject ("ARUI").AddComponent<ARUI> ();
		arUI.ubuntu = new Font { name = "Ubuntu" };
		arUI.marker = handler;
		arUI.animator = animator;
		arUI.animScript = animScript;
		arUI.glowScript = glow;
		// Made with visible false, so the AR ring parts start with their renderers and colliders
		// off.
		arUI.intRing = Part ("intRing", ring, false);
		arUI.extRing = Part ("extRing", ring, false);
		arUI.led1 = Part ("led1", ring, false);
		arUI.led2 = Part ("led2", ring, false);
	}

	/// <summary>The camera sees the marker, or loses it, for a frame.</summary>
	public static void See (bool found)
	{
		// Once "main" is loaded, RingTarget has been destroyed, so marker converts to false and
		// "found" only prints the message.
		if (marker)
			marker.SetStatus (found ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
		else
			Engine.Print ("no marker in this scene");
		// Handlers hear the status change inside SetStatus. The frame then lets Update and OnGUI
		// show the result in the listing.
		Engine.Frame ();
	}

	/// <summary>
	/// A part of the ring model: a mesh with a renderer. Under the AR target it also has a collider,
	/// and both stay off until the marker is found.
	/// </summary>
	private static GameObject Part (string name, GameObject parent, bool visible = true)
	{
		GameObject part = new GameObject (name);
		part.transform.parent = parent.transform;
		part.AddComponent<MeshRenderer> ().enabled = visible;
		part.AddComponent<MeshFilter> ().mesh.vertices = new[] { new Vector3 (0, 0, 0), new Vector3 (1, 0, 0), new Vector3 (0, 2, 0) };
		// Only hidden parts get a collider, so the parts in MainScene have none.
		if (!visible)
			part.AddComponent<Collider> ().enabled = false;
		return part;
	}

	private static RingTypes.ringType Variant (int number, string name)
	{
		return new RingTypes.ringType {
			name = name,
			intMat = new Material { name = name + "_inner" },
			extMat = new Material { name = name + "_outer" },
			ledMat = new Material { name = name + "_led" },
			logo = Load ("syvenex_logo_main_000" + number + "_" + name),
			arImage = Load ("show_ar_000" + number + "_" + name)
		};
	}

	/// <summary>
	/// The cast lets a null result through as null.
	/// </summary>
	private static Texture2D Load (string name) => (Texture2D)Resources.Load ("android/xxhdpi/" + name);
}
