// Stands in for the Unity engine, which is not rebuilt here: cameras, sprites and sound, which draw and play nothing.
namespace UnityEngine {
	public class Camera : Component {
		public static Camera main {
			get {
				foreach (Camera c in FindObjectsOfType<Camera>()) {
					if (c.tag == "MainCamera") {
						return c;
					}
				}
				return null;
			}
		}
	}

	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class AudioClip : Object {
		internal float length;

		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool playOnAwake = true;
		public AudioClip lastPlayed;
		bool playing;
		float endTime;

		public bool isPlaying {
			get { return playing && (loop || Time.time < endTime); }
		}

		public void Play() {
			if (clip == null) {
				return;
			}
			playing = true;
			lastPlayed = clip;
			endTime = Time.time + clip.length;
		}

		public void PlayOneShot(AudioClip oneShot) {
			playing = true;
			lastPlayed = oneShot;
			float end = Time.time + (oneShot == null ? 0 : oneShot.length);
			if (!isPlaying || end > endTime) {
				endTime = end;
			}
		}

		public void Stop() {
			playing = false;
		}
	}
}
