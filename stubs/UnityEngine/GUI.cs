// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine): nothing is drawn; each call is
// recorded as a line of the frame's listing, and text is measured by a plain approximation.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Engine.drawing.Add ("button " + position + " \"" + text + "\"" + style.Background ());
			return false;
		}

		public static void Label (Rect position, string text, GUIStyle style) => Engine.drawing.Add ("label " + position + " \"" + text + "\"");

		public static void DrawTexture (Rect position, Texture2D image) => Engine.drawing.Add ("texture " + position + " " + image?.Describe ());
	}

	public static class GUILayout
	{
		public static void BeginArea (Rect screenRect, GUIStyle style) => Engine.drawing.Add ("area " + screenRect + style.Background ());

		public static void EndArea ()
		{
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIContent
	{
		public string text;

		public GUIContent (string text) => this.text = text ?? "";
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public GUIStyleState hover = new GUIStyleState ();
		public float fixedWidth, fixedHeight;
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public Vector2 contentOffset;

		// A glyph is taken as half the font size wide and a line as 1.2 times it high.
		private float CharWidth => fontSize * 0.5f;
		private float LineHeight => fontSize * 1.2f;

		public Vector2 CalcSize (GUIContent content)
		{
			string[] lines = content.text.Split ('\n');
			return new Vector2 (lines.Max (l => l.Length) * CharWidth, lines.Length * LineHeight);
		}

		/// <summary>The height of the text, wrapped at word breaks to the width when wordWrap is set.</summary>
		public float CalcHeight (GUIContent content, float width)
		{
			if (!wordWrap || CharWidth == 0)
				return CalcSize (content).y;
			int perLine = Math.Max (1, (int)(width / CharWidth)), lines = 0;
			foreach (string paragraph in content.text.Split ('\n')) {
				int used = -1;
				lines++;
				foreach (string word in paragraph.Split (' ')) {
					if (used >= 0 && used + 1 + word.Length > perLine) {
						lines++;
						used = -1;
					}
					used += 1 + word.Length;
				}
			}
			return lines * LineHeight;
		}

		internal string Background () => normal.background == null ? "" : " bg " + normal.background.Describe ();
	}
}
