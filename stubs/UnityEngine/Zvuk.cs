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
			// The stream flag is ignored, and the samples start as zeros.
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
		public bool loop, mute;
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
		public void Stop() { igra = false; time = 0; }
		public void Pause() { igra = false; }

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

	public enum FFTWindow { BlackmanHarris = 5 }

	public class AudioListener : Behaviour
	{
		static float jacina = 1;
		// the player hears the change: printed when it changes
		public static float volume { get { return jacina; } set { if (value != jacina) Motor.Ispisi("sound volume: " + value); jacina = value; } }

		// the magnitude spectrum of what plays now (sources whose clips carry samples), over 2 x n samples
		public static void GetSpectrumData(float[] spektar, int kanal, FFTWindow prozor)
		{
			// The channel and window arguments are not used: all playing sources are summed and
			// weighted by a Blackman-Harris window, unlike Unity, which reads the channel asked
			// for.
			int n = spektar.Length, m = 2 * n;
			double[] re = new double[m], im = new double[m];
			foreach (AudioSource a in AudioSource.Sviraju())
			{
				if (a.clip.Uzorci == null) continue;
				int od = (int)(a.time * a.clip.frequency) * a.clip.channels;
				for (int i = 0; i < m && od + i * a.clip.channels < a.clip.Uzorci.Length; i++)
				{
					double t = 2 * System.Math.PI * i / (m - 1);
					double w = 0.35875 - 0.48829 * System.Math.Cos(t) + 0.14128 * System.Math.Cos(2 * t) - 0.01168 * System.Math.Cos(3 * t);
					re[i] += a.clip.Uzorci[od + i * a.clip.channels] * a.volume * volume * w;
				}
			}
			Fft(re, im);
			for (int i = 0; i < n; i++) spektar[i] = (float)(System.Math.Sqrt(re[i] * re[i] + im[i] * im[i]) * 2 / m);
		}
		static void Fft(double[] re, double[] im)
		{
			int n = re.Length;
			for (int i = 1, j = 0; i < n; i++)
			{
				int b = n >> 1;
				for (; (j & b) != 0; b >>= 1) j ^= b;
				j ^= b;
				if (i < j) { double x = re[i]; re[i] = re[j]; re[j] = x; x = im[i]; im[i] = im[j]; im[j] = x; }
			}
			for (int d = 2; d <= n; d <<= 1)
			{
				double u = -2 * System.Math.PI / d;
				for (int i = 0; i < n; i += d)
					for (int k = 0; k < d / 2; k++)
					{
						double c = System.Math.Cos(u * k), s = System.Math.Sin(u * k);
						double xr = re[i + k + d / 2] * c - im[i + k + d / 2] * s, xi = re[i + k + d / 2] * s + im[i + k + d / 2] * c;
						re[i + k + d / 2] = re[i + k] - xr; im[i + k + d / 2] = im[i + k] - xi;
						re[i + k] += xr; im[i + k] += xi;
					}
			}
		}
	}
}
