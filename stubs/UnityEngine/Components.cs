// Stand-in for Unity's renderers, assets, audio, animation, immediate-mode GUI and Android bridge
// (UnityEngine): plain state that scripts set and read. Nothing is drawn or played; GUI keeps what
// OnGUI drew in the last frame, and the Android bridge prints each call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public sealed class Sprite : Object { }

	public sealed class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class TextMesh : Component
	{
		public string text;
	}

	public sealed class AudioClip : Object { }

	public enum AudioRolloffMode
	{
		Logarithmic,
		Linear,
		Custom
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip, lastOneShot;
		public bool loop, isPlaying, playOnAwake = true;
		public float pitch = 1, volume = 1;
		public AudioRolloffMode rolloffMode;
		public void Play () { isPlaying = true; }
		/// <summary>
		/// The delay is ignored and isPlaying turns true at once, unlike Unity, which starts the
		/// sound after the delay.
		/// </summary>
		public void PlayDelayed (float delay) { isPlaying = true; }
		public void PlayOneShot (AudioClip clip) { lastOneShot = clip; }
		public void Stop () { isPlaying = false; }
	}

	public sealed class AudioListener : Behaviour { }

	public sealed class AnimationState
	{
		public float speed = 1, length;
	}

	public sealed class Animation : Behaviour
	{
		public readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState> ();
		public bool isPlaying;
		public string playing;

		public void AddClip (string name, float length) { clips [name] = new AnimationState { length = length }; }
		public AnimationState this [string name] { get { return clips [name]; } }
		public bool Play () { return Play (clips.Keys.First ()); }

		/// <summary>
		/// Any name plays and returns true, and isPlaying never turns false, unlike Unity, which
		/// returns false for a missing clip and stops playing at the clip's end.
		/// </summary>
		public bool Play (string name)
		{
			isPlaying = true;
			playing = name;
			return true;
		}
	}

	public static class GUI
	{
		public sealed class Drawn
		{
			public Texture texture;
			public Rect rect;
			public float angle;
		}

		public static readonly List<Drawn> drawn = new List<Drawn> ();
		public static Color color = Color.white;
		public static int depth;

		public static void DrawTexture (Rect position, Texture image)
		{
			drawn.Add (new Drawn { texture = image, rect = position, angle = GUIUtility.angle });
		}
	}

	public static class GUIUtility
	{
		internal static float angle;
		/// <summary>
		/// The pivot is ignored and only the angle adds up, for GUI.drawn to record; Unity rotates
		/// the GUI matrix around the pivot.
		/// </summary>
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint) { GUIUtility.angle += angle; }
	}

	public class AndroidJavaObject
	{
		protected string javaName;

		public AndroidJavaObject (string className, params object[] args)
		{
			javaName = className;
			Console.WriteLine ("[android] new " + className);
		}

		protected AndroidJavaObject () { }

		public void Call (string methodName, params object[] args)
		{
			Console.WriteLine ("[android] " + javaName + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Call (methodName, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject { javaName = javaName + "." + methodName + "()" } : default(T);
		}
	}

	public sealed class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className)
		{
			javaName = className;
			Console.WriteLine ("[android] class " + className);
		}
	}
}
