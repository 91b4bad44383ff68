/*
 * Contract for elements held by UIManager or PopupManager: a drawable rectangle, tested through
 * getPosition at touch begin, that then gets click, move and release calls.
 */
using System;
using UnityEngine;

public delegate void EventHandler();

public interface UIElement {
	event EventHandler onClickListener;
	event EventHandler onMoveListener;
	event EventHandler onReleaseListener;

	void Draw ();

	float Left		{
		get ;
		set ;
	}

	float Top		{
		get ;
		set ;
	}

	float Width		{
		get ;
		set ;
	}

	float Height	{
		get ;
		set ;
	}

	bool hasParent();
	UIElement getParent();
	
	Rect getPosition();

	void onClick();
	
	void onMove();
	
	void onRelease();
}
