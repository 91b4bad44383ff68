/*
 * Places and draws a text string with GUI.Label, using the same four position fields and
 * parent-or-screen placement helpers as Button. A label flagged by setSceenLoadingUI appears only
 * while UIManager reports loading; an unflagged one draws on every Draw call. MeasureHeight and
 * MeasureSize ask the style how much room the current text needs, so set the text, and for
 * MeasureHeight the width, before calling them.
 */
using UnityEngine;
using System;

public class Label : UIElement
{


	
	private float _left;
	private float _top;
	private float _width;
	private float _height;
	private UIElement parent;

	public GUIStyle style;
	/// <summary>
	/// Off by default; once set it cannot be cleared through this class.
	/// </summary>
	private bool sceenLoading = false;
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

	public Rect position {
		get { return new Rect (_left, _top, _width, _height); }
		set {
			_left = value.xMin;
			_top = value.yMin;
			_width = value.width;
			_height = value.height;
		}
	}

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

	public Label ()
	{
		position = new Rect ();
		style = new GUIStyle ();
	}

	public float MeasureHeight ()
	{
		// Height the style needs to lay out mText at the current width, useful for sizing the
		// label before aligning it.
		return style.CalcHeight (new GUIContent (mText), width);
	}

	public Vector2 MeasureSize ()
	{
		return style.CalcSize (new GUIContent (mText));
	}

	public void leftTo (UIElement element)
	{
		_left = element.getPosition ().xMin - _width;
	}

	public void rightTo (UIElement element)
	{
		_left = element.getPosition ().xMin + element.getPosition ().width;
	}

	public void bottomTo (UIElement element)
	{
		// Stacks below element: element at y 50 with height 30 gives top 80.
		_top = element.getPosition ().yMax;
	}

	public void centerHorizontal ()
	{
		if (hasParent ()) {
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
			// On an 800-pixel screen a 40-pixel label gets top 400 - 20 = 380.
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
		height = Screen.height * percent / 100f;
	}

	public void setWidthScreenPercent (float percent)
	{
		width = Screen.width * percent / 100f;
	}

	public void setLeftMarginPercent (float percent)
	{
		_left = _left + Screen.width * percent / 100f;
	}

	/// <summary>
	/// Takes an int, unlike the float margin setters; adds pixels to the current left, so repeated
	/// calls accumulate.
	/// </summary>
	public void setLeftMargin (int margin)
	{
		_left = _left + margin;
	}

	public void setRightMarginPercent (float percent)
	{
		_left = _left - Screen.width * percent / 100f;
	}

	public void setRightMargin (float margin)
	{
		_left = _left - margin;
	}

	public void setTopMarginPercent (float percent)
	{
		_top = _top + Screen.height * percent / 100f;
	}

	public void setTopMargin (float margin)
	{
		_top = _top + margin;
	}

	public void setBottomMarginPercent (float percent)
	{
		// Subtracts, moving the label up: 5 percent of a 1000-pixel screen moves it 50 pixels.
		_top = _top - Screen.height * percent / 100f;
	}

	/// <summary>
	/// Only a Layout can be a parent here; the helpers then measure against its rectangle.
	/// </summary>
	public void setParent (Layout _parent)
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

	public void setSceenLoadingUI ()
	{
		sceenLoading = true;
	}

	public void Draw ()
	{
		// Reads as (flagged and loading) or unflagged, since && binds tighter than ||.
		if (sceenLoading && UIManager.getInstance ().loading || !sceenLoading) {
			GUI.Label (position, mText, style);
		}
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
