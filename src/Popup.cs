/*
 * Draws a styled panel over a full-screen tint and registers itself with a PopupManager as soon as
 * it is constructed. The constructor creates a GameObject named PopupManager with that component
 * when no object of that name exists, then adds this popup to the manager. Placement helpers match
 * Layout's, measuring against a parent when set and the screen otherwise. The tint starts fully
 * transparent and is recoloured with setScreentTint; the panel itself is coloured through
 * setBackgroundColor.
 */
using UnityEngine;
public class Popup : UIElement
{

	
	private float _left;
	private float _top;
	private float _width;
	private float _height;
	private UIElement parent;
	private Color backgroundColor;

	public GUIStyle style;

	/// <summary>
	/// Outer GUILayout area behind the panel, spanning the whole screen.
	/// </summary>
	private Rect tintPosition;
	public GUIStyle tintStyle;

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
		}
	}
	
	public float height {
		get { return _height; }
		set {
			_height = value;
		}
	}

	public Popup ()
	{
		position = new Rect ();
		style = new GUIStyle ();
		tintStyle = new GUIStyle ();

		// Found by name, so once any object called PopupManager exists, later popups reuse it
		// instead of creating another.
		if (GameObject.Find ("PopupManager") == null) {
			GameObject go = new GameObject ("PopupManager");
			go.AddComponent<PopupManager> ();
		}
		PopupManager.getInstance ().AddElement (this);

		// Alpha 0 keeps the default tint invisible, so nothing is dimmed until setScreentTint is
		// called.
		tintStyle.normal.background = TextureHelper.MakeTex (1, 1, new Color (1f, 1f, 1f, 0f));
		// Draw takes the screen size again, so the tint still covers the screen after a resolution
		// or orientation change.
		tintPosition = new Rect (0, 0, Screen.width, Screen.height);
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
			// Parent's Height when set: 50 percent of a 400-high parent gives 200; screen height
			// otherwise.
			height = parent.Height * percent / 100f;
		} else {
			height = Screen.height * percent / 100f;
		}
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
	
	public void setTopMarginPercent (float percent)
	{
		_top = _top + Screen.height * percent / 100f;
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

	public void setWidthAuto ()
	{
	}
	
	public void setHoverBackgroundColor (Color color)
	{
		style.hover.background = TextureHelper.MakeTex (1, 1, color);
	}
	
	public void setBackgroundColor (Color color)
	{
		style.normal.background = TextureHelper.MakeTex (1, 1, color);
	}

	public void setScreentTint (Color color)
	{
		// Each call builds a fresh 1x1 texture that the style stretches over the screen.
		tintStyle.normal.background = TextureHelper.MakeTex (1, 1, color);
	}

	public void Draw ()
	{
		tintPosition = new Rect (0, 0, Screen.width, Screen.height);
		GUILayout.BeginArea (tintPosition, tintStyle);
		// Nested areas use coordinates relative to the enclosing area; since the tint starts at
		// 0,0, position still reads as screen coordinates.
		GUILayout.BeginArea (position, style);
		// Areas close innermost first; the Begin and End calls must stay balanced or GUILayout
		// reports an error.
		GUILayout.EndArea ();
		GUILayout.EndArea ();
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
}
