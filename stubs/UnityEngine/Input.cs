// Stand-in for Unity's Input (UnityEngine), the touch screen's side: the host sets this frame's
// touches, keys and tilt; the mouse follows the first touch, as it does on Android.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None,
		Return,
		Escape,
		RightArrow,
		LeftArrow,
		A,
		D
	}

	public static class Input
	{
		public static readonly List<Touch> touches = new List<Touch> ();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		public static Vector3 acceleration;
		static Vector3 lastMouse;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches [index]; }

		public static Vector3 mousePosition {
			get {
				if (touches.Count > 0)
					lastMouse = touches [0].position;
				return lastMouse;
			}
		}

		static bool Ends { get { return touches [0].phase == TouchPhase.Ended || touches [0].phase == TouchPhase.Canceled; } }
		public static bool GetMouseButtonDown (int button) { return button == 0 && touches.Count > 0 && touches [0].phase == TouchPhase.Began; }
		public static bool GetMouseButton (int button) { return button == 0 && touches.Count > 0 && !Ends; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && touches.Count > 0 && Ends; }

		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return keysUp.Contains (key); }
		public static bool GetKeyDown (string name) { return GetKeyDown ((KeyCode)Enum.Parse (typeof(KeyCode), name, true)); }

		// A key counts as held in the frame it goes down.
		public static float GetAxis (string axisName)
		{
			if (axisName != "Horizontal")
				return 0;
			return (GetKeyDown (KeyCode.RightArrow) || GetKeyDown (KeyCode.D) ? 1 : 0) - (GetKeyDown (KeyCode.LeftArrow) || GetKeyDown (KeyCode.A) ? 1 : 0);
		}
	}
}
