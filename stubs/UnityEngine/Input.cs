// A stand-in for Unity's engine: Input, whose state host/ sets for each frame, and Time, a frame of 1/60 s scaled by timeScale.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Space, Escape, A, D, P, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, KeypadEnter }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		// Set by host/ before each frame: the keys held, the mouse button held, the pointer, the touches and the wheel.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool mouseHeld;
		public static float scroll;
		static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		static bool mouseBefore, mouseNow;
		internal static Vector3 pressedAt;

		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
		/// <summary>
		/// Only button 0 is tracked; Unity also reports right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseNow; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseNow && !mouseBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseNow && mouseBefore; }
		/// <summary>
		/// Other axes read 0 here; Unity's configured axes follow their input.
		/// </summary>
		public static float GetAxis(string axis) { return axis == "Mouse ScrollWheel" ? scroll : 0; }

		internal static void Advance()
		{
			mouseBefore = mouseNow;
			mouseNow = mouseHeld;
			if (mouseNow && !mouseBefore) pressedAt = mousePosition;
		}
		internal static void EndFrame()
		{
			heldBefore.Clear();
			heldBefore.UnionWith(held);
			scroll = 0;
		}
		internal static void Reset()
		{
			held.Clear();
			heldBefore.Clear();
			mouseHeld = mouseBefore = mouseNow = false;
			scroll = 0;
			mousePosition = new Vector3(-1, -1, 0);
			touches = new Touch[0];
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		internal static void Advance()
		{
			// A fixed step, where Unity measures each real frame.
			deltaTime = timeScale / 60f;
			time += deltaTime;
			realtimeSinceStartup += 1 / 60f;
		}
		internal static void Reset() { timeScale = 1; deltaTime = 0; time = 0; realtimeSinceStartup = 0; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, where Unity reports the real screen size.
		/// </summary>
		public static int width = 1280, height = 800;
	}
}
