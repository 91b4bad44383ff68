/*
 * A rectangular container whose style background, typically a one-pixel colour texture, is painted
 * as an empty GUILayout area. Other elements take a Layout as parent and centre or align inside
 * its rectangle, so a layout must be sized and placed before its children run their placement
 * helpers. Unlike Button, its width and height setters leave the style alone, and drawing can be
 * switched off through enable or limited to loading screens.
 */
using UnityEngine;

public class Layout : UIElement
{
	
	private float _left;
	private float _top;
	private float _width;
	private float _height;
	private UIElement parent;
	private Color backgroundColor;

	public GUIStyle style;

	private bool sceenLoading = false;
	private bool _enabled = true;

	public event EventHandler onClickListener;
	public event EventHandler onMoveListener;
	public event EventHandler onReleaseListener;

	public Layout ()
	{
		position = new Rect ();
		style = new GUIStyle ();
	}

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

	/// <summary>
	/// Plain store: BeginArea takes its size from position, so the style needs no fixed width.
	/// </summary>
	public float width {
		get { return _width; }
		set {
			_width = value;
		}
	}

	public float height {
		get { return _height; }
		set {
			_height = value;
		}
	}

	public void setRect (Rect rect)
	{
		position = rect;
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
			_top = Screen.height / 2 - _height / 2;
		}
	}

	public void setHeightPercent (float percent)
	{
		if (hasParent ()) {
			// Measured against the parent's Height when one is set: 25 percent of a 600-high
			// parent gives 150.
			height = parent.Height * percent / 100f;
		} else {
			height = Screen.height * percent / 100f;
		}
	}

	public void setWidthScreenPercent (float percent)
	{
		// Always screen-based, even with a parent, unlike setHeightPercent.
		width = Screen.width * percent / 100f;
	}

	public void setLeftMarginPercent (float percent)
	{
		_left = _left + Screen.width * percent / 100f;
	}

	public void setRightMarginPercent (float percent)
	{
		_left = _left - Screen.width * percent / 100f;
	}

	public void setTopMarginPercent (float percent)
	{
		_top = _top + Screen.height * percent / 100f;
	}

	public void setTopMargin (float margin)
	{
		_top = _top + margin;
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

	public void between (UIElement topE, UIElement bottomE)
	{
		// Fills the gap between two elements: a top one ending at y 100 and a bottom one starting
		// at 500 give top 100 and height 400; if they overlap, height goes negative.
		Height = bottomE.getPosition ().yMin - topE.getPosition ().yMax;
		Top = topE.getPosition ().yMax;
	}

	public void setWidthAuto ()
	{
	}

	public void setHoverBackgroundColor (Color color)
	{
		// The style stretches a 1x1 texture across the area for a flat colour; each call makes a
		// new texture.
		style.hover.background = TextureHelper.MakeTex (1, 1, color);
	}

	public void setBackgroundColor (Color color)
	{
		style.normal.background = TextureHelper.MakeTex (1, 1, color);
	}

	public void setSceenLoadingUI ()
	{
		sceenLoading = true;
	}

	public void Draw ()
	{
		if (_enabled) {
			if (sceenLoading && UIManager.getInstance ().loading || !sceenLoading) {
				// Opening and closing the area with nothing inside just paints the style
				// background over position; must run inside OnGUI.
				GUILayout.BeginArea (position, style);
				GUILayout.EndArea ();
			}
		}
	}

	public void setParent (UIElement _parent)
	{
		parent = _parent;
	}

	public bool hasParent ()
	{
		return parent != null;
	}

	public UIElement getParent ()
	{
		return parent;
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

	public bool enable {
		get{ return _enabled; }
		set{ _enabled = value; }
	}
}
