// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn; each control is recorded
// as a line in Engine.GuiLines, and queued clicks and choices answer Buttons and SelectionGrids.
using System;
using System.Linq;

namespace UnityEngine {
	public class GUIStyleState {
		public Color textColor = Color.white;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle() { }
		public GUIStyle(GUIStyle other) {
			fontSize = other.fontSize;
			normal = new GUIStyleState { textColor = other.normal.textColor };
		}
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle box = new GUIStyle();
		public GUIStyle window = new GUIStyle();
	}

	public sealed class GUILayoutOption {
		internal GUILayoutOption() { }
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		static GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin = defaultSkin;

		internal static void Reset() {
			currentSkin = defaultSkin = new GUISkin();
			depth = 0;
		}

		/// <summary>Setting null goes back to the default skin, as in Unity.</summary>
		public static GUISkin skin { get { return currentSkin; } set { currentSkin = value ?? defaultSkin; } }
		public static int depth { get; set; }

		internal static void Record(string kind, string text) { Engine.GuiLines.Add("[" + kind + "] " + text); }

		/// <summary>Records the title, runs the window function at once and returns the rect unchanged.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
			Record("Window", text);
			func(id);
			return clientRect;
		}
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return Window(id, clientRect, func, text); }

		public static void Label(Rect position, string text) { Record("Label", text); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", text); }
		public static void Label(Rect position, Texture image) { Record("Label", "[Image]"); }

		public static void Box(Rect position, string text) { Record("Box", text); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", text); }

		/// <summary>
		/// Unity returns true on a mouse click. Here it returns true when the host queued a click
		/// whose text is part of this button's text. Only the first such button in the frame gets
		/// it, because Engine.Click clears the queue.
		/// </summary>
		public static bool Button(Rect position, string text) {
			Record("Button", text);
			return Engine.Click(text);
		}
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }

		/// <summary>Returns the current selection unless a queued choice matches a cell.</summary>
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) {
			selected = Engine.Choose(texts, selected);
			Record("Grid", string.Join(" | ", texts.Select((text, index) => index == selected ? ">" + text + "<" : text)));
			return selected;
		}
		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style) { return SelectionGrid(position, selected, texts, xCount); }
	}

	/// <summary>Layout is not computed; controls are only recorded.</summary>
	public static class GUILayout {
		public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(default(Rect), text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Label(default(Rect), text); }
		public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Label(default(Rect), image); }

		public static void Box(string text, params GUILayoutOption[] options) { GUI.Box(default(Rect), text); }

		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(default(Rect), text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(default(Rect), text); }

		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	/// <summary>A real pixel array, bottom row first, as in Unity.</summary>
	public class Texture2D : Texture {
		Color[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }

		/// <summary>Copies the block of blockWidth x blockHeight pixels whose lower left corner is (x, y).</summary>
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) {
			Color[] block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
		/// <summary>
		/// Empty here, while Unity uploads the pixels to the GPU. In both, GetPixels already sees
		/// what SetPixels wrote.
		/// </summary>
		public void Apply() { }
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		/// <summary>
		/// This is the same as rect here. In Unity it differs for a sprite packed into an atlas.
		/// </summary>
		public Rect textureRect { get { return rect; } }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, rect = rect };
		}
	}
}
