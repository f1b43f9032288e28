// Stands in for Unity 4's immediate-mode GUI: each call is recorded as a numbered control of the frame.
using System;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public int fontSize;
		public TextAnchor alignment;
		public bool richText = true;
		public Font font;
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), button = new GUIStyle(), label = new GUIStyle(), textField = new GUIStyle();
	}

	public static class GUIUtility
	{
		public static int hotControl { get => Engine.hot; set => Engine.hot = value; }
	}

	public static class GUI
	{
		static GUISkin current;
		public static GUISkin skin { get => current ?? Engine.skin; set => current = value; }
		public static int depth;

		static string Name(Texture t) => t ? t.name : "";
		/// <summary>
		/// The style argument is ignored here, while Unity draws the control with the given style.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style = null) => Engine.Pressed(Engine.Draw("button", text, position));
		public static bool Button(Rect position, Texture image, GUIStyle style = null) => Engine.Pressed(Engine.Draw("button", Name(image), position));
		public static void Label(Rect position, string text, GUIStyle style = null) => Engine.Draw("label", text, position);
		public static void Label(Rect position, Texture image, GUIStyle style = null) => Engine.Draw("label", Name(image), position);
		public static void Box(Rect position, string text, GUIStyle style = null) => Engine.Draw("box", text, position);
		public static void Box(Rect position, Texture image, GUIStyle style = null) => Engine.Draw("box", Name(image), position);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true) => Engine.Draw("texture", Name(image), position);
		public static string TextField(Rect position, string text, int maxLength = int.MaxValue)
		{
			if (Engine.typed != null)
			{
				text = Engine.typed;
				Engine.typed = null;
			}
			if (text != null && text.Length > maxLength) text = text.Substring(0, maxLength);
			Engine.Draw("textfield", text, position);
			return text;
		}
	}

	public static class GUILayout
	{
		internal static Rect? area;
		public static void BeginArea(Rect screenRect) => area = screenRect;
		public static void EndArea() => area = null;
	}
}
