/*
 * Maps a screen density scale factor to an Android density bucket by exact float equality; any
 * other value, such as 2.625 or 1.33, falls back to HDPI.
 */
using UnityEngine;

public class AndroidDensity
{
	public static AndroidDensityEnum getAndroidDensity (float value)
	{
		if (value == 0.75f) {
			return AndroidDensityEnum.LDPI;
		} else if (value == 1f) {
			return AndroidDensityEnum.MDPI;
		} else if (value == 1.5f) {
			return AndroidDensityEnum.HDPI;
		} else if (value == 2f) {
			return AndroidDensityEnum.XHDPI;
		} else if (value == 3f) {
			return AndroidDensityEnum.XXHDPI;
		} else if (value == 4f) {
			return AndroidDensityEnum.XXXHDPI;
		} else {
			return AndroidDensityEnum.HDPI;
		}
	}


}
