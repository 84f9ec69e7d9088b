// Stand-in for the Unity engine: mouse and key state of the current frame, set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Vector3 sMousePosition, sMouseDelta;
		static bool[] sHeld = new bool[2], sDown = new bool[2], sUp = new bool[2];
		static List<KeyCode> sKeysDown = new List<KeyCode>();
		internal static string sTyped = "";

		public static Vector3 mousePosition { get { return sMousePosition; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static int touchCount { get { return 0; } }

		public static bool GetMouseButton(int button) { return sHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return sDown[button]; }
		public static bool GetMouseButtonUp(int button) { return sUp[button]; }
		public static bool GetKeyDown(KeyCode key) { return sKeysDown.Contains(key); }

		/// <summary>This frame's mouse move, scaled by Unity's default sensitivity of 0.1.</summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X") return sMouseDelta.x * 0.1f;
			if (axisName == "Mouse Y") return sMouseDelta.y * 0.1f;
			return 0f;
		}

		/// <summary>Host: the mouse for the next frame, at a screen point in pixels.</summary>
		public static void SetMouse(Vector3 position, int button, bool held)
		{
			sMouseDelta = position - sMousePosition;
			sMousePosition = position;
			if (held && !sHeld[button]) sDown[button] = true;
			if (!held && sHeld[button]) sUp[button] = true;
			sHeld[button] = held;
		}

		/// <summary>Host: a key pressed in the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			sKeysDown.Add(key);
		}

		/// <summary>Host: characters typed into the text field drawn in the next frame.</summary>
		public static void Type(string text)
		{
			sTyped += text;
		}

		internal static void EndFrame()
		{
			sMouseDelta = Vector3.zero;
			sDown = new bool[2];
			sUp = new bool[2];
			sKeysDown.Clear();
			sTyped = "";
		}
	}
}
