// Stand-in for the Unity engine's audio: AudioClip (named, with a length and optional samples), AudioSource
// (what plays, printed when it starts, over when the clip's length has passed), AudioListener.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float Duzina = 1;
		public float[] Uzorci;
		public int frequency = 44100, channels = 1;
		public float length { get { return Uzorci != null ? Uzorci.Length / (float)(frequency * channels) : Duzina; } }
		public int samples { get { return Uzorci != null ? Uzorci.Length / channels : (int)(Duzina * frequency); } }
		public static AudioClip Create(string ime, int duzina, int kanali, int frekvencija, bool stream)
		{
			return new AudioClip { name = ime, Uzorci = new float[duzina * kanali], channels = kanali, frequency = frekvencija };
		}
		public bool GetData(float[] u, int od)
		{
			if (Uzorci == null) return false;
			for (int i = 0; i < u.Length; i++) u[i] = Uzorci.Length == 0 ? 0 : Uzorci[(od + i) % Uzorci.Length];
			return true;
		}
		public bool SetData(float[] u, int od)
		{
			if (Uzorci == null) return false;
			for (int i = 0; i < u.Length && i + od < Uzorci.Length; i++) Uzorci[od + i] = u[i];
			return true;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, time;
		public bool loop, mute, playOnAwake = true;
		bool igra;
		static List<AudioSource> sve = new List<AudioSource>();
		public static bool Tiho;

		public bool isPlaying { get { return igra; } }
		public void Play()
		{
			if (clip == null) return;
			igra = true; time = 0;
			if (!sve.Contains(this)) sve.Add(this);
			if (!Tiho) Motor.Ispisi("sound: " + clip.name + " (" + name + (pitch != 1 ? ", pitch " + pitch : "") + ")");
		}
		public void PlayDelayed(float t) { Play(); }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
		public void PlayOneShot(AudioClip c, float v) { if (c != null && !Tiho) Motor.Ispisi("sound: " + c.name + " (" + name + ")"); }
		public void Stop() { igra = false; time = 0; }
		public void Pause() { igra = false; }
		public void UnPause() { if (clip != null) igra = true; }

		internal static void KorakSvih(float dt)
		{
			sve.RemoveAll(a => a.unisten);
			foreach (AudioSource a in sve.Where(a => a.igra).ToArray())
			{
				a.time += dt * a.pitch;
				if (a.time < a.clip.length) continue;
				if (a.loop) a.time %= a.clip.length; else { a.igra = false; a.time = 0; }
			}
		}
		public static IEnumerable<AudioSource> Sviraju() { sve.RemoveAll(a => a.unisten); return sve.Where(a => a.igra && !a.mute && a.gameObject.activeInHierarchy); }
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
		public static bool pause;
	}
}
