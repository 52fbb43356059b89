// A stand-in for Unity's engine: the immediate-mode GUI. It records what each frame draws for host/ to print and click,
// and measures text with a plain metric: a character 0.6 x fontSize wide, a line 1.2 x fontSize high.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture background;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
		public Font font;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool wordWrap, richText = true;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle() { }
		internal GUIStyle Copy() { GUIStyle s = (GUIStyle)MemberwiseClone(); s.normal = new GUIStyleState { textColor = normal.textColor, background = normal.background }; return s; }

		float size { get { return fontSize == 0 ? 13 : fontSize; } }
		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = (content.text ?? string.Empty).Split('\n');
			int longest = 0;
			foreach (string line in lines) longest = Math.Max(longest, line.Length);
			return new Vector2(longest * 0.6f * size, lines.Length * 1.2f * size);
		}
		public float CalcHeight(GUIContent content, float width)
		{
			if (size <= 0) return size;
			int lines = 0;
			foreach (string paragraph in (content.text ?? string.Empty).Split('\n'))
			{
				float used = 0;
				lines++;
				foreach (string word in paragraph.Split(' '))
				{
					float w = (word.Length + (used > 0 ? 1 : 0)) * 0.6f * size;
					if (used > 0 && used + w > width) { lines++; used = word.Length * 0.6f * size; }
					else used += w;
				}
			}
			return lines * 1.2f * size;
		}
	}

	public static class GUI
	{
		// What one frame drew: a button, label or texture, its text or texture name, its style's name and its rect (origin top-left).
		public class Drawn
		{
			public string kind, text, style;
			public Rect rect;
		}
		public static readonly List<Drawn> drawn = new List<Drawn>();

		static void Record(string kind, Rect rect, string text, GUIStyle style)
		{
			drawn.Add(new Drawn { kind = kind, rect = rect, text = text ?? string.Empty, style = style == null ? string.Empty : style.name });
		}
		// A button is clicked when the mouse is released over it after it was pressed over it.
		static bool Released(Rect rect)
		{
			Vector3 m = Input.mousePosition, p = Input.pressedAt;
			return Input.GetMouseButtonUp(0) && rect.Contains(new Vector2(m.x, Screen.height - m.y)) && rect.Contains(new Vector2(p.x, Screen.height - p.y));
		}

		public static bool Button(Rect rect, string text, GUIStyle style) { Record("button", rect, text, style); return Released(rect); }
		public static bool Button(Rect rect, string text) { return Button(rect, text, null); }
		public static bool Button(Rect rect, Texture image, GUIStyle style) { return Button(rect, image == null ? string.Empty : image.name, style); }
		public static void Label(Rect rect, string text, GUIStyle style) { Record("label", rect, text, style); }
		public static void Label(Rect rect, string text) { Label(rect, text, null); }
		public static void Label(Rect rect, Texture image, GUIStyle style) { Record("texture", rect, image == null ? string.Empty : image.name, style); }
		public static void Label(Rect rect, Texture image) { Label(rect, image, null); }
		public static void DrawTexture(Rect rect, Texture image) { Label(rect, image, null); }
	}
}
