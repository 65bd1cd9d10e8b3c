// The start: a short player that does the engine's part. It makes one Tenniscraft with blank placeholder
// art, reads lines of "[frames] key key ..." from standard input, calls Update then OnGUI for each frame,
// and prints what the last frame drew. Clips print their names as they play.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Player {
	public static Tenniscraft Create () {
		Tenniscraft game = new Tenniscraft ();
		foreach (var field in typeof (Tenniscraft).GetFields ()) {
			if (field.FieldType == typeof (Texture2D))
				field.SetValue (game, new Texture2D { name = field.Name });
			if (field.FieldType == typeof (AudioClip))
				field.SetValue (game, new AudioClip { name = field.Name });
		}
		return game;
	}

	public static void Frame (Tenniscraft game, string[] keys, bool firstOfLine) {
		Input.held = keys;
		Input.anyKeyDown = firstOfLine && keys.Length > 0;
		game.Update ();
		GUI.drawn.Clear ();
		game.OnGUI ();
	}

	public static IEnumerable<string> Drawn () {
		return GUI.drawn.Select (d => d.image.name + " " + d.position.x + " " + d.position.y + " " + d.position.width + " " + d.position.height);
	}

	public static void Main () {
		Tenniscraft game = Create ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			int frames;
			if (words.Length > 0 && int.TryParse (words[0], out frames))
				words = words.Skip (1).ToArray ();
			else
				frames = 1;
			for (int i = 0; i < frames; i++) {
				Frame (game, words, i == 0);
				if (Application.quitRequested) {
					Console.WriteLine ("quit");
					return;
				}
			}
			foreach (string drawn in Drawn ())
				Console.WriteLine (drawn);
		}
	}
}
