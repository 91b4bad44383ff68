/*
 * Holds a popup's own UI elements, draws them only while shown (UIManager's OnGUI calls Draw each
 * frame), and sends touches to them. show turns off UIManager's touch handling. dismiss starts a
 * coroutine that waits ten end-of-frame yields, hides the popup and turns touch back on. It then
 * either clears the elements and calls onCloseListener or destroys the game object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PopupManager : TouchController {

	/// <summary>
	/// Set in Awake, so getInstance returns null until a popup has awoken and the latest one
	/// afterwards.
	/// </summary>
	private static PopupManager instance;
	public event EventHandler onCloseListener;

	private List<UIElement> UIElements;
	private List<UIElement> TouchedUIElements;

	private bool shown;
	private bool dismissing;

	public static PopupManager getInstance() {
		return instance;
	}
	
	void Awake() {
		instance = this;
		UIElements = new List<UIElement>();
		TouchedUIElements = new List<UIElement>();
	}

	public void Draw() {
		if (shown) {
			foreach (UIElement element in UIElements)
			element.Draw ();
		}
	}

	void OnGUI() {
	}

	public void AddElement(UIElement element) {
		UIElements.Add(element);
	}

	public void RemoveElement(UIElement element) {
		UIElements.Remove(element);
	}

	public string getResourcePath() {
		return UIManager.getInstance().getResourcePath();
	}

	public GUISkin getDefaultSkin() {
		return UIManager.getInstance().getDefaultSkin();
	}
	
	override public void TouchBegin() {
		foreach (UIElement element in UIElements) {
			if (Contains(element.getPosition())) {
				// Elements hit at touch begin get the move and release callbacks until TouchEnded
				// clears this list.
				TouchedUIElements.Add(element);
				element.onClick();
			}
		}
	}

	override public void TouchMoved() {
		foreach (UIElement element in TouchedUIElements) {
			element.onMove();
		}
	}

	override public void TouchEnded() {
		foreach (UIElement element in TouchedUIElements) {
			element.onRelease();
		}
		TouchedUIElements.Clear();
	}

	override public void BackPressed() {
		dismiss ();
	}
	
	public void show() {
		shown = true;
		UIManager.getInstance().DisableTouchControl();
	}

	public void dismiss() {
		// A popup that is hidden or already being dismissed is not dismissed again.
		if (shown && !dismissing) {
			// Set before the coroutine starts, so back presses during the ten-frame wait are
			// ignored.
			dismissing = true;
			StartCoroutine(dismissPopup());
		}
	}

	IEnumerator dismissPopup() {
		// The popup keeps drawing for these ten frames before it is hidden.
		for (int i = 0; i < 10; i++) {
			yield return new WaitForEndOfFrame();
		}
		shown = false;
		dismissing = false;
		UIManager.getInstance().EnabledTouchControl();
		if (onCloseListener != null) {
			// With a listener the object is kept and only its elements are dropped; without one
			// the whole game object goes.
			UIElements.Clear();
			onCloseListener();
		} else {
			Destroy(this.gameObject);
		}
	}
}
