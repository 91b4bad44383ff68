/*
 * Holds an inspector-editable list of ring variants, each pairing a name with three materials and
 * two images.
 */
using UnityEngine;

public class RingTypes : MonoBehaviour
{
	[System.Serializable]
	public class ringType
	{
		public string 	name;
		public Material intMat;
		public Material extMat;
		public Material ledMat;
		public Texture2D logo;
		public Texture2D arImage;
	}

	public ringType[] types;
}
