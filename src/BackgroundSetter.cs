/*
 * On start, sizes and places two GUITextures from the current screen size and assigns their
 * images. The values are set only once, so a later resolution change is not picked up.
 */
using UnityEngine;

public class BackgroundSetter : MonoBehaviour {

	public GUITexture background;
	public GUITexture ringBackground;

	public Texture2D backgroundImage;
	public Texture2D ringBackgroundImage;

	// Use this for initialization
	void Start () {
		// Both width and height are Screen.height, giving a square. On a 1080x1920 screen the rect
		// is (-540, -960, 1920, 1920).
		background.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.height, Screen.height);
		background.texture = backgroundImage;

		// On a 1080x1920 screen this gives x -540, y -(1920*0.25885418)/2 = -248.5, width 1080 and
		// height 1920*0.3890625 = 747.
		ringBackground.pixelInset = new Rect(-Screen.width/2, -(Screen.height * 0.25885418f)/2, Screen.width, Screen.height * 0.3890625f);
		ringBackground.texture = ringBackgroundImage;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
