// Stand-in for the Unity engine (UnityEngine): the value types and enums that the scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);

		/// <summary>
		/// Drops trailing zeros, unlike Unity, whose Vector3 prints a fixed number of decimals.
		/// </summary>
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMin => x;
		public float yMin => y;
		public float xMax => x + width;
		public float yMax => y + height;

		public bool Contains (Vector2 point) => point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black => new Color (0, 0, 0);
		public static Color white => new Color (1, 1, 1);
		public static Color clear => new Color (0, 0, 0, 0);

		/// <summary>
		/// Prints lowercase rgba with trailing zeros dropped, unlike Unity's Color, which prints
		/// RGBA with three fixed decimals.
		/// </summary>
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "rgba({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Mathf
	{
		public static float Abs (float f) => Math.Abs (f);
		public static float Sin (float f) => (float)Math.Sin (f);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public enum TextureFormat { ARGB32 }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
