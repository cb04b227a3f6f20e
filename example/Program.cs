using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Scenes.Load(args.Length > 0 ? args[0] : "TitleScreen");
		string line;
		while ((line = Console.ReadLine()) != null) {
			List<KeyCode> keys = new List<KeyCode>();
			int count = 1;
			bool known = true;
			foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
				if (word.StartsWith("x") && int.TryParse(word.Substring(1), out int n)) {
					count = n;
				} else if (Enum.IsDefined(typeof(KeyCode), word)) {
					keys.Add(Enum.Parse<KeyCode>(word));
				} else {
					Console.WriteLine("unknown key: " + word);
					known = false;
				}
			}
			if (known) {
				Scenes.Hold(count, keys.ToArray());
				Console.WriteLine(Status());
			}
		}
	}

	static string Status() {
		Samus samus = UnityEngine.Object.FindObjectOfType<Samus>();
		if (samus == null) {
			return Application.loadedLevelName;
		}
		CameraFollow camera = UnityEngine.Object.FindObjectOfType<CameraFollow>();
		AudioSource music = camera.GetComponent<AudioSource>();
		return string.Format("{0} samus {1} health {2} weapon {3} missiles {4} facing {5} frozen {6} camera {7} music {8}",
			Application.loadedLevelName, samus.transform.position, samus.health, samus.currentWeapon, samus.currentMissiles,
			samus.face, samus.characterFrozen, camera.transform.position, music.isPlaying ? music.lastPlayed.name : "none");
	}
}
