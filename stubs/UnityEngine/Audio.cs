// Stand-in for the Unity engine: audio clips and sources. Nothing is heard; a source only keeps time.
using System;
using System.IO;

namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get; internal set; } = 1;

		/// <summary>Duration of a WAV file (data size / byte rate); 1 second for any other file.</summary>
		internal static float WavLength(string file) {
			byte[] bytes = File.ReadAllBytes(file);
			if (bytes.Length < 12 || System.Text.Encoding.ASCII.GetString(bytes, 8, 4) != "WAVE") return 1;
			int byteRate = 0;
			for (int offset = 12; offset + 8 <= bytes.Length; ) {
				string chunk = System.Text.Encoding.ASCII.GetString(bytes, offset, 4);
				int size = BitConverter.ToInt32(bytes, offset + 4);
				if (chunk == "fmt ") byteRate = BitConverter.ToInt32(bytes, offset + 16);
				if (chunk == "data" && byteRate > 0) return (float)size / byteRate;
				offset += 8 + size + (size & 1);
			}
			return 1;
		}
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour {
		float playStart;
		bool playing;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public float maxDistance { get; set; } = 500;

		public void Play() {
			playing = true;
			playStart = Time.time;
		}

		public void Stop() { playing = false; }

		/// <summary>True after Play while looping, or until the clip's length of (scaled) time has passed.</summary>
		public bool isPlaying {
			get { return playing && !destroyed && clip != null && (loop || Time.time - playStart < clip.length); }
		}
	}

	public static class AudioListener {
		public static bool pause { get; set; }
	}
}
