// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that Tenniscraft uses,
// doing the small work that the game and the player in Player.cs need.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture2D {
		public string name;
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource {
		public AudioClip clip;

		public void Play () {
			Console.WriteLine (clip.name);
		}
	}

	public class MonoBehaviour {
		public AudioSource audio = new AudioSource ();
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
	}

	public static class Mathf {
		public static float Round (float f) { return (float)Math.Round (f); }
		public static float Floor (float f) { return (float)Math.Floor (f); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static float value { get { return (float)random.NextDouble (); } }
	}

	// The host sets what is held in the current frame, keys and buttons by name.
	public static class Input {
		public static bool anyKeyDown;
		public static string[] held = { };

		public static bool GetKey (string name) { return Array.IndexOf (held, name) >= 0; }
		public static bool GetButton (string name) { return GetKey (name); }

		// Vertical is driven by the up and down keys.
		public static float GetAxis (string name) {
			if (name != "Vertical")
				return 0;
			return (GetKey ("up") ? 1 : 0) - (GetKey ("down") ? 1 : 0);
		}
	}

	public static class Application {
		public static bool quitRequested;
		public static void Quit () { quitRequested = true; }
	}

	// Records what is drawn; the host clears it before each frame's OnGUI.
	public static class GUI {
		public static List<(Texture2D image, Rect position)> drawn = new List<(Texture2D image, Rect position)> ();
		public static void DrawTexture (Rect position, Texture2D image) { drawn.Add ((image, position)); }
	}
}
