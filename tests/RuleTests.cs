/*
 * Checks rules below the screens: density buckets and resource paths, touch dispatch in UIManager,
 * Layout geometry helpers, how PopupManager closes, the trackable handler's found and lost events,
 * and the turn-off and mask-out behaviours. Most tests build their objects directly and step
 * frames by hand; only the popup test starts the app first.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : AppTest
{
	/// <summary>
	/// 2.625 lies between the listed buckets and falls back to HDPI, like any other unlisted value.
	/// </summary>
	[Theory]
	[InlineData (0.75f, AndroidDensityEnum.LDPI)]
	[InlineData (1f, AndroidDensityEnum.MDPI)]
	[InlineData (1.5f, AndroidDensityEnum.HDPI)]
	[InlineData (2f, AndroidDensityEnum.XHDPI)]
	[InlineData (3f, AndroidDensityEnum.XXHDPI)]
	[InlineData (4f, AndroidDensityEnum.XXXHDPI)]
	[InlineData (2.625f, AndroidDensityEnum.HDPI)]
	public void DensityMapsToItsBucketAndAnyOtherToHdpi (float density, AndroidDensityEnum bucket)
	{
		Assert.Equal (bucket, AndroidDensity.getAndroidDensity (density));
	}

	[Fact]
	public void ResourcePathFollowsTheActivityDensity ()
	{
		// Engine.Density is what the activity's getDensity returns, so 2 picks xhdpi and 1.33
		// falls back to hdpi.
		Engine.Density = 2f;
		Assert.Equal ("android/xhdpi/", new GameObject ("ui").AddComponent<UIManager> ().getResourcePath ());
		Engine.Density = 1.33f;
		Assert.Equal ("android/hdpi/", new GameObject ("ui").AddComponent<UIManager> ().getResourcePath ());
	}

	[Fact]
	public void TouchesFlipYAndBeginOncePerTouch ()
	{
		UIManager manager = new GameObject ("ui").AddComponent<UIManager> ();
		var events = new List<string> ();
		var top = new Layout ();
		top.setRect (new Rect (0, 0, 100, 100));
		top.onClickListener += () => events.Add ("click");
		top.onMoveListener += () => events.Add ("move");
		top.onReleaseListener += () => events.Add ("release");
		manager.AddElement (top);

		// The tap at y 1870 reaches no listener, yet touches at (50, 50) land in the 100-square
		// rect; the two points differ only in y.
		Engine.Tap (50, 1870);
		Assert.Empty (events);
		Engine.Touch (TouchPhase.Began, 50, 50);
		// A second Began before any Ended gives no second click, so each touch clicks once.
		Engine.Touch (TouchPhase.Began, 50, 50);
		Engine.Touch (TouchPhase.Moved, 50, 50);
		Engine.Touch (TouchPhase.Ended, 50, 50);
		Assert.Equal (new[] { "click", "move", "release" }, events);
	}

	[Fact]
	public void LayoutHelpersCentreAlignOffsetAndFillBetween ()
	{
		var parent = new Layout ();
		parent.setRect (new Rect (100, 200, 400, 300));
		var button = new Button ();
		button.width = 100;
		button.height = 50;
		button.setParent (parent);
		button.centerHorizontal ();
		button.centerVertical ();
		// Centring in parent (100, 200, 400, 300) gives x = 100 + (400 - 100) / 2 = 250 and y =
		// 200 + (300 - 50) / 2 = 325.
		Assert.Equal (new Rect (250, 325, 100, 50), button.position);
		button.rightAligned ();
		button.bottomAligned ();
		// Right and bottom alignment give x = 100 + 400 - 100 = 400 and y = 200 + 300 - 50 = 450.
		Assert.Equal (new Rect (400, 450, 100, 50), button.position);
		button.setParent ((UIElement)null);
		button.centerHorizontal ();
		button.setRightMarginPercent (10);
		button.setBottomMarginPercent (5);
		// With no parent, centring uses the 1080-wide screen: x = (1080 - 100) / 2 = 490. The 10%
		// right margin moves x left by 108 to 382, and the 5% bottom margin moves y from 450 by 96
		// to 354.
		Assert.Equal (new Rect (382, 354, 100, 50), button.position);

		var below = new Layout ();
		below.setRect (new Rect (0, 900, 10, 10));
		var between = new Layout ();
		between.between (parent, below);
		// Fills the gap from the parent's bottom at 500 to below's top at 900, giving height 400
		// and width 0.
		Assert.Equal (new Rect (0, 500, 0, 400), between.position);
	}

	[Fact]
	public void DismissedPopupCallsItsCloseListenerOrElseIsDestroyed ()
	{
		Start (false);
		new Popup ();
		PopupManager popups = PopupManager.getInstance ();
		int closed = 0;
		popups.onCloseListener += () => closed++;
		popups.show ();
		// Two Back presses and a later BackPressed, each followed by frames to finish closing,
		// fire the close listener only once. With a listener set, the manager survives.
		Engine.Back ();
		Engine.Back ();
		Engine.Frames (11);
		popups.BackPressed ();
		Engine.Frames (11);
		Assert.Equal (1, closed);
		Assert.True (PopupManager.getInstance () != null);
		Assert.DoesNotContain ("area (0, 0, 1080, 1920) bg rgba(1, 1, 1, 0)", Listing);

		// Without a listener, dismiss destroys the manager after ten frames, so getInstance gives
		// null.
		Object.DestroyImmediate (popups.gameObject);
		new Popup ();
		PopupManager.getInstance ().show ();
		PopupManager.getInstance ().dismiss ();
		Engine.Frames (10);
		Assert.True (PopupManager.getInstance () == null);
	}

	[Fact]
	public void TrackedStatesCountAsFoundOthersAsLostWithPreEventsFirst ()
	{
		var target = new GameObject ("target");
		target.AddComponent<CylinderTargetBehaviour> ().TrackableName = "t";
		var handler = target.AddComponent<DefaultTrackableEventHandler> ();
		var child = new GameObject ("child");
		child.transform.parent = target.transform;
		Renderer renderer = child.AddComponent<MeshRenderer> ();
		Engine.Frame ();
		var events = new List<string> ();
		handler.markerFoundPre += go => events.Add ("foundPre " + renderer.enabled);
		handler.markerFound += go => events.Add ("found " + renderer.enabled);
		handler.markerLostPre += go => events.Add ("lostPre " + renderer.enabled);
		handler.markerLost += go => events.Add ("lost " + renderer.enabled);

		foreach (var status in new[] { TrackableBehaviour.Status.NOT_FOUND, TrackableBehaviour.Status.DETECTED, TrackableBehaviour.Status.UNKNOWN,
			TrackableBehaviour.Status.TRACKED, TrackableBehaviour.Status.UNDEFINED, TrackableBehaviour.Status.EXTENDED_TRACKED })
			handler.OnTrackableStateChanged (TrackableBehaviour.Status.UNKNOWN, status);

		// NOT_FOUND, UNKNOWN and UNDEFINED count as lost; DETECTED, TRACKED and EXTENDED_TRACKED
		// count as found. Each Pre event sees the renderer in its old state and the main event
		// sees it in its new one.
		string lost = "lostPre True,lost False,", found = "foundPre False,found True,";
		Assert.Equal (lost + found + lost + found + lost + found, string.Join (",", events) + ",");
	}

	[Fact]
	public void TurnOffAndMaskOutChangeNothingWhileTheARRuntimeIsOff ()
	{
		// With the runtime off, all three behaviours leave the mesh filter, the Text child and
		// both material slots as they were.
		QCARRuntimeUtilities.Enabled = false;
		GameObject target = Target (2);
		target.AddComponent<TurnOffBehaviour> ();
		target.AddComponent<TurnOffWordBehaviour> ();
		target.AddComponent<MaskOutBehaviour> ().maskMaterial = new Material { name = "mask" };
		Engine.Frame ();

		Assert.NotNull (target.GetComponent<MeshFilter> ());
		Assert.NotNull (target.transform.FindChild ("Text"));
		Assert.Equal (new[] { "m0", "m1" }, target.renderer.sharedMaterials.Select (m => m.name));
	}

	[Theory]
	[InlineData (1)]
	[InlineData (3)]
	public void MaskOutPutsTheMaskInEverySlot (int slots)
	{
		GameObject target = Target (slots);
		var mask = new Material { name = "mask" };
		target.AddComponent<MaskOutBehaviour> ().maskMaterial = mask;
		Engine.Frame ();

		// Every slot holds the very same mask instance, for one slot or three.
		Assert.Equal (Enumerable.Repeat (mask, slots), target.renderer.sharedMaterials);
	}

	/// <summary>
	/// Object with a renderer of slots materials named m0 upward, a mesh filter and a Text child.
	/// </summary>
	private static GameObject Target (int slots)
	{
		var target = new GameObject ("target");
		target.AddComponent<MeshRenderer> ().sharedMaterials = Enumerable.Range (0, slots).Select (i => new Material { name = "m" + i }).ToArray ();
		target.AddComponent<MeshFilter> ();
		new GameObject ("Text").transform.parent = target.transform;
		return target;
	}
}
