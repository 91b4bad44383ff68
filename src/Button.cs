/*
 * Lays out and draws one clickable image or text button through GUI.Button. Its position lives in
 * four float fields that the placement helpers overwrite one at a time. Each helper measures
 * against the parent's rectangle when a parent is set and against the screen otherwise. Centring
 * and right or bottom alignment read the current width and height, so size the button first, then
 * align, then apply margins. The on methods only forward to subscribed listeners.
 */
using UnityEngine;
using System;

public class Button : UIElement
{
	
	private float _left;
	private float _top;
	private float _width;
	private float _height;
	private UIElement parent;

	public GUIStyle style;
	private string mText;

	public event EventHandler onClickListener;
	public event EventHandler onMoveListener;
	public event EventHandler onReleaseListener;


	public float Left {
		get { return _left; } 
		set { _left = value; }
	}

	public float Top {
		get { return _top; } 
		set { _top = value; }
	}

	public float Width {
		get { return _width; } 
		set { _width = value; }
	}

	public float Height {
		get { return _height; } 
		set { _height = value; }
	}

	/// <summary>
	/// Builds a new Rect on each read; assigning it sets all four fields but, unlike width and
	/// height, leaves the style's fixed size unchanged.
	/// </summary>
	public Rect position {
		get { return new Rect (_left, _top, _width, _height); }
		set {
			_left = value.xMin;
			_top = value.yMin;
			_width = value.width;
			_height = value.height;
		}
	}

	/// <summary>
	/// Lowercase width also pins style.fixedWidth so the style draws at this size; capitalized
	/// Width only stores the number.
	/// </summary>
	public float width {
		get { return _width; }
		set {
			_width = value;
			style.fixedWidth = _width;
		}
	}

	public float height {
		get { return _height; }
		set {
			_height = value;
			style.fixedHeight = _height;
		}
	}

	public Texture2D normalImage {
		get { return style.normal.background; }
		set { style.normal.background = value; }
	}

	public Texture2D hoverImage {
		get { return style.hover.background; }
		set { style.hover.background = value; }
	}

	public Button ()
	{
		position = new Rect ();
		style = new GUIStyle ();
	}

	public Vector2 MeasureSize ()
	{
		return style.CalcSize (new GUIContent (mText));
	}

	public void leftTo (UIElement element)
	{
		// Sits just left of element: element at x 200 and this width 80 give left 120.
		_left = element.getPosition ().xMin - _width;
	}

	public void rightTo (UIElement element)
	{
		_left = element.getPosition ().xMin + element.getPosition ().width;
	}

	public void centerHorizontal ()
	{

		if (hasParent ()) {
			// Parent at x 100 with width 400 and this width 100 give left 100 + 200 - 50 = 250.
			_left = parent.getPosition ().x + parent.getPosition ().width / 2 - _width / 2;
		} else {
			_left = Screen.width / 2 - _width / 2;
		}
	}

	public void centerVertical ()
	{

		if (hasParent ()) {
			_top = parent.getPosition ().y + parent.getPosition ().height / 2 - _height / 2;
		} else {
			_top = Screen.height / 2 - _height / 2;
		}
	}

	public void leftAligned ()
	{

		if (hasParent ()) {
			_left = parent.getPosition ().xMin;
		} else {
			_left = 0;
		}
	}

	public void rightAligned ()
	{

		if (hasParent ()) {
			_left = parent.getPosition ().xMin + parent.getPosition ().width - _width;
		} else {
			_left = Screen.width - _width;
		}
	}

	public void topAligned ()
	{

		if (hasParent ()) {
			_top = parent.getPosition ().yMin;
		} else {
			_top = 0;
		}
	}

	public void bottomAligned ()
	{
		if (hasParent ()) {
			_top = parent.getPosition ().yMin + parent.getPosition ().height - height;
		} else {
			_top = Screen.height - height;
		}
	}

	public void setHeightScreenPercent (float percent)
	{
		// Percent runs 0 to 100: 10 on a 1080-pixel screen gives height 108.
		height = Screen.height * percent / 100f;
	}

	public void setWidthScreenPercent (float percent)
	{
		width = Screen.width * percent / 100f;

	}

	public void setLeftMarginPercent (float percent)
	{
		// Margins shift the current left rather than set it, so repeated calls add up; apply them
		// after an alignment call.
		_left = _left + Screen.width * percent / 100f;
	}

	public void setRightMarginPercent (float percent)
	{
		_left = _left - Screen.width * percent / 100f;
	}

	public void setRightMargin (float margin)
	{
		_left = _left - margin;
	}

	public void setLeftMargin (float margin)
	{
		_left = _left + margin;
	}

	public void setTopMarginPercent (float percent)
	{
		_top = _top + Screen.height * percent / 100f;
	}

	public void setBottomMarginPercent (float percent)
	{
		_top = _top - Screen.height * percent / 100f;
	}

	public void setWidthAuto ()
	{
		// Keeps the image's aspect ratio: height 100 with a 200 by 50 image gives width 400. Needs
		// normalImage and height set first.
		width = height / normalImage.height * normalImage.width;
	}

	public void setParent (Layout _parent)
	{
		parent = _parent;
	}

	public void setParent (UIElement _parent)
	{
		parent = _parent;
	}

	public UIElement getParent ()
	{
		return parent;
	}

	public bool hasParent ()
	{
		return parent != null;
	}

	public void setNormalImage (string imgName)
	{
		// The path is UIManager's resource prefix plus imgName; a missing or non-texture resource
		// yields null and the next line throws.
		normalImage = Resources.Load (UIManager.getInstance ().getResourcePath () + imgName) as Texture2D;
		width = normalImage.width;
		height = normalImage.height;
		// Re-centres on parent or screen, discarding any earlier placement, so call this before
		// the alignment helpers.
		if (hasParent ()) {
			_top = parent.getPosition ().y + parent.getPosition ().height / 2 - _height / 2;
			_left = parent.getPosition ().x + parent.getPosition ().width / 2 - _width / 2;
		} else {
			_top = Screen.height / 2 - _height / 2;
			_left = Screen.width / 2 - _width / 2;
		}
	}

	public void setHoverImage (string imgName)
	{
		hoverImage = Resources.Load (UIManager.getInstance ().getResourcePath () + imgName) as Texture2D;
	}

	public void Draw ()
	{
		// Only valid inside OnGUI; the click result of GUI.Button is discarded, so onClick must be
		// triggered by outside touch handling.
		GUI.Button (position, mText, style);
	}


	public Rect getPosition ()
	{
		return position;
	}

	public void onClick ()
	{
		if (onClickListener != null) {
			onClickListener ();
		} 
	}

	public void onMove ()
	{
		if (onMoveListener != null) {
			onMoveListener ();
		} 
	}

	public void onRelease ()
	{
		if (onReleaseListener != null) {
			onReleaseListener ();
		} 
	}

	public void setText (string text)
	{
		mText = text;
	}
}
