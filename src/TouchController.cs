/*
 * Base for scene controllers that turn the first touch into begin, move and end callbacks and
 * forward the Escape key, the Android back button, to BackPressed. Each Update reads touch 0, and
 * clicked makes TouchBegin fire once per press and gates the move and end calls. LoadScene sets
 * loading, waits ten end-of-frame yields, then starts loading the named level asynchronously.
 */
using UnityEngine;
using System.Collections;

public abstract class TouchController : MonoBehaviour
{
	public Vector2 touchPoint = new Vector2();
	public Vector2 deltaTouch = new Vector2();
	public bool clicked;
	public TouchPhase touchPhase = TouchPhase.Canceled;

	public bool loading;
	string levelName;


	public abstract void TouchBegin ();

	public abstract void TouchMoved ();

	public abstract void TouchEnded ();

	public abstract void BackPressed ();

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			BackPressed ();
		}
		CheckTouch ();
	}

	void CheckTouch ()
	{

		if (Input.touchCount > 0) {
			touchPoint = Input.touches [0].position;
			touchPhase = Input.touches [0].phase;
		}
		if (Input.touchCount == 0 && clicked) {
			clicked = false;
		}
		if (touchPhase == TouchPhase.Began && !clicked) {
			TouchBegin ();
			clicked = true;
		}

		if (touchPhase == TouchPhase.Moved && clicked) {
			TouchMoved ();
		}

		if ((touchPhase == TouchPhase.Ended || touchPhase == TouchPhase.Canceled) && clicked) {
			TouchEnded ();
			clicked = false;
		}
	}

	public bool Contains (Rect rect)
	{
		// Touch positions start at the bottom-left, GUI rectangles at the top-left, so y is
		// flipped.
		if (rect.Contains (new Vector2 (touchPoint.x, Screen.height - touchPoint.y))) {
			return true;
		}
		return false;
	}

	public void LoadScene (string name)
	{
		loading = true;
		levelName = name;
		StartCoroutine (LoadScene ());
	}

	IEnumerator LoadScene ()
	{
		int i = 0;
		while (i < 10) {
			yield return new WaitForEndOfFrame ();
			i++;
		}
		Application.LoadLevelAsync (levelName);
	}
}
