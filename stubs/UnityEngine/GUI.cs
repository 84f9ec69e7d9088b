// Stand-in for the Unity engine: immediate-mode GUI. Nothing is drawn; a text field takes what the host typed.
namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		internal static string sTextField;

		public static Color color = Color.white;
		public static GUISkin skin;

		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }

		public static bool Button(Rect position, string text)
		{
			return false;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			return clientRect;
		}

		/// <summary>Returns the text with what the host typed since the last frame, cut to maxLength.</summary>
		public static string TextField(Rect position, string text, int maxLength)
		{
			text += Input.sTyped;
			Input.sTyped = "";
			if (maxLength > 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
			sTextField = text;
			return text;
		}
	}
}
