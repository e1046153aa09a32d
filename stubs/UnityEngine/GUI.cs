// Stand-in for Unity's immediate-mode GUI (engine not here): controls answer the host's Engine.ClickGui in the next OnGUI pass
// (a control's text trimmed; a number moves the slider).
namespace UnityEngine
{
	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle(), button = new GUIStyle(), toggle = new GUIStyle(), horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
	}

	public static class GUI
	{
		/// <summary>
		/// Controls react only to an Engine.clicks entry equal to their trimmed text, which is then
		/// consumed, not to the mouse over the rect as in Unity.
		/// </summary>
		static bool Clicked(string text) => Engine.clicks.Remove(text.Trim());
		public static bool Button(Rect r, string text) => Clicked(text);
		public static bool Button(Rect r, string text, GUIStyle style) => Clicked(text);
		public static bool Toggle(Rect r, bool value, string text) => Clicked(text) ? !value : value;
		public static bool Toggle(Rect r, bool value, string text, GUIStyle style) => Toggle(r, value, text);
		public static void Box(Rect r, string text) { }
		public static void Box(Rect r, string text, GUIStyle style) { }
		public static float HorizontalSlider(Rect r, float value, float left, float right)
		{
			foreach (var c in Engine.clicks)
				if (float.TryParse(c, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var v)) { Engine.clicks.Remove(c); value = v; break; }
			return Mathf.Clamp(value, left, right);
		}
		public static float HorizontalSlider(Rect r, float value, float left, float right, GUIStyle slider, GUIStyle thumb) => HorizontalSlider(r, value, left, right);
	}
}
