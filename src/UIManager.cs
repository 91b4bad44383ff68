/*
 * Root UI controller. Awake records the singleton and builds a density-specific resource path from
 * the Android activity's density. Start replaces any GoogleAnalytics object with a new one that
 * persists across scenes. OnGUI draws its elements and then the popup's. Touch and back handling
 * match PopupManager's but are gated by touchEnabled, which a shown popup switches off.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDensityEnum {
	LDPI = 0,
	MDPI = 1,
	HDPI = 2,
	XHDPI = 3,
	XXHDPI = 4,
	XXXHDPI = 5
};

public class UIManager : TouchController {
	
	private static UIManager instance;
	public GUISkin defaultSkin;

	private List<UIElement> UIElements;
	private List<UIElement> TouchedUIElements;

	private string resourcePath;
	private float dpi;
	private Vector2 screenResolution;
	private AndroidDensityEnum androidDensity;
	/// <summary>
	/// Cleared by PopupManager.show and set again when its dismiss coroutine ends.
	/// </summary>
	private bool touchEnabled = true;

	public static UIManager getInstance() {
		return instance;
	}


	void Awake() {
		instance = this;
		UIElements = new List<UIElement>();
		TouchedUIElements = new List<UIElement>();
		SetDeviceParameters();
	}

	void Start() {
		// Removes the object that DontDestroyOnLoad kept from an earlier load, so returning to
		// this scene replaces it instead of adding another.
		if (GameObject.Find("GoogleAnalytics") != null) {
			DestroyImmediate(GameObject.Find("GoogleAnalytics"));
		}
		GameObject googleAnalytics = new GameObject("GoogleAnalytics");
		googleAnalytics.AddComponent<GoogleAnalytics>();
		DontDestroyOnLoad(googleAnalytics);
	}

	void OnGUI() {
		foreach (UIElement element in UIElements)
			element.Draw ();
		if (PopupManager.getInstance() != null) {
			// Drawn after the base elements so popup controls are laid over them.
			PopupManager.getInstance().Draw();
		}
	}

	public void AddElement(UIElement element) {
		UIElements.Add(element);
	}

	public void RemoveElement(UIElement element) {
		UIElements.Remove(element);
	}

	private void SetDeviceParameters() {
		screenResolution = new Vector2(Screen.width, Screen.height);

		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		float density = currentActivity.Call<float>("getDensity");
		androidDensity = AndroidDensity.getAndroidDensity(density);
		dpi = Screen.dpi;

		// For example, a density mapped to XHDPI gives "android/xhdpi/".
		resourcePath = "android/" + androidDensity.ToString ().ToLower () + "/";
	}

	public string getResourcePath() {
		return resourcePath;
	}


	public GUISkin getDefaultSkin() {
		return defaultSkin;
	}

	override public void TouchBegin() {
		if (touchEnabled) {
			foreach (UIElement element in UIElements) {
				if (Contains(element.getPosition())) {
					TouchedUIElements.Add(element);
					element.onClick();
				}
			}
		}
	}
	
	override public void TouchMoved() {
		if (touchEnabled) {
			foreach (UIElement element in TouchedUIElements) {
				element.onMove();
			}
		}
	}
	
	override public void TouchEnded() {
		if (touchEnabled) {
			foreach (UIElement element in TouchedUIElements) {
				element.onRelease();
			}
		}
		// Touched elements are cleared on every release, so a touch that opened a popup leaves
		// none behind for later releases.
		TouchedUIElements.Clear();
	}

	override public void BackPressed() {
		if (touchEnabled) {
			// Back in "ar" returns to "main", back in "main" quits, and any other level ignores
			// it.
			if (Application.loadedLevelName == "ar") {
				Application.LoadLevel("main");
			} else if (Application.loadedLevelName == "main") {
				Application.Quit();
			}
		}
	}

	public void DisableTouchControl() {
		touchEnabled = false;
	}
	
	public void EnabledTouchControl() {
		touchEnabled = true;
	}

}
