/*
 * Builds a width-by-height ARGB32 texture without mipmaps, fills every pixel with one colour and
 * uploads it with Apply.
 */
using UnityEngine;

public static class TextureHelper
{
	public static Texture2D MakeTex (int width, int height, Color col)
	{
		Color[] pix = new Color[width * height];
		
		for (int i = 0; i < pix.Length; ++i) {
			pix [i] = col;
		}
		
		Texture2D result = new Texture2D (width, height,TextureFormat.ARGB32,false);
		result.SetPixels (pix);
		result.Apply ();
		
		return result;
	}
}
