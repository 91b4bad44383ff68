/*
 * Draws a loaded image stretched over its rectangle with GUI.DrawTexture, skipping the draw while
 * enable is false. It keeps the same four position fields and parent-or-screen helpers as Button,
 * plus helpers that line its edges up with a sibling element. Images load from Resources under
 * UIManager's resource path: setNormalImage also resizes and recentres the element, while
 * updateNormalImage only swaps the picture. Size it before aligning, since the alignment helpers
 * read the current width and height.
 */
using UnityEngine;
using System;

public class UITexture : UIElement
{
	
	private float _left;
	private float _top;
	private float _width;
	private float _height;
	private UIElement parent;

	public GUIStyle style;
	/// <summary>
	/// While false, Draw does nothing but position and listeners stay intact.
	/// </summary>
	private bool _enabled = true;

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
	
	/// <summary>
	/// Also pins style.fixedWidth; DrawTexture draws from position, not the style, so this only
	/// matters to code reading the style.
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
	
	public UITexture ()
	{
		position = new Rect ();
		style = new GUIStyle ();
	}
	
	public void leftTo (UIElement element)
	{
		_left = element.getPosition ().xMin - _width;
	}

	public void rightTo (UIElement element)
	{
		_left = element.getPosition ().xMin + element.getPosition ().width;
	}

	public void rightAlignedTo (UIElement element)
	{
		// Lines up right edges: element spanning x 100 to 300 with this width 50 gives left 250.
		_left = element.getPosition ().xMin + element.getPosition ().width - width;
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
	
	public void leftAligned ()
	{
		
		if (hasParent ()) {
			_left = parent.getPosition ().xMin;
		} else {
			_left = 0;
		}
	}


	public void leftAlignedTo (UIElement element)
	{
		// Lines up left edges; width is not used.
		_left = element.getPosition ().xMin;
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
			// Parent at y 0 with height 600 and this height 80 give top 520.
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
	
	public void setRightMarginPercent (float percent)
	{
		_left = _left - Screen.width * percent / 100f;
	}
	
	/// <summary>
	/// Moves left by margin pixels; after rightAligned it leaves that gap to the right edge.
	/// </summary>
	public void setRightMargin (float margin)
	{
		_left = _left - margin;
	}
	
	public void setTopMarginPercent (float percent)
	{
		_top = _top + Screen.height * percent / 100f;
	}

	
	public void setWidthAuto ()
	{
		// Keeps aspect ratio: height 120 with a 300 by 200 image gives width 180; needs
		// normalImage loaded first.
		width = height / normalImage.height * normalImage.width;
	}
	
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
	
	public void setNormalImage (string imgName)
	{
		normalImage = Resources.Load (UIManager.getInstance ().getResourcePath () + imgName) as Texture2D;
		// Sizes to the image's pixel size; a missing resource leaves normalImage null and this
		// line throws.
		width = normalImage.width;
		height = normalImage.height;
		// Re-centres, discarding earlier placement, so call before the other placement helpers.
		if (hasParent ()) {
			_top = parent.getPosition ().y + parent.getPosition ().height / 2 - _height / 2;
			_left = parent.getPosition ().x + parent.getPosition ().width / 2 - _width / 2;
		} else {
			_top = Screen.height / 2 - _height / 2;
			_left = Screen.width / 2 - _width / 2;
		}
	}
	public void updateNormalImage (string imgName)
	{
		// Keeps the current size and position; the new image is stretched to fit them.
		normalImage = Resources.Load (UIManager.getInstance ().getResourcePath () + imgName) as Texture2D;
	}
	
	
	public void setHoverImage (string imgName)
	{
		hoverImage = Resources.Load (UIManager.getInstance ().getResourcePath () + imgName) as Texture2D;
	}
	
	public void Draw ()
	{
		if(_enabled){
		// Default scale mode stretches the image to fill position, ignoring its aspect ratio.
		GUI.DrawTexture (position, normalImage);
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

	public bool enable{
		get{ return _enabled; }
		set { _enabled = value;}
	}
}
