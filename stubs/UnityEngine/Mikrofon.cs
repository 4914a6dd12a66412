// Stand-in for the microphone device (UnityEngine.Microphone): the host names a WAV file (16-bit PCM) as the
// one device; recording fills the clip from that file as time passes, then silence. With no file named, there
// is no device. Starting and ending a recording print.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Microphone
	{
		public static List<string> Uredjaji = new List<string>();
		public static string Wav;
		class Snimanje { public AudioClip klip; public float pocetak; public bool petlja; }
		static Dictionary<string, Snimanje> snima = new Dictionary<string, Snimanje>();

		public static string[] devices { get { return Uredjaji.ToArray(); } }
		public static AudioClip Start(string uredjaj, bool petlja, int sekundi, int frekvencija)
		{
			AudioClip c = AudioClip.Create("Mikrofon", sekundi * frekvencija, 1, frekvencija, false);
			float[] izvor = Citaj(Wav, frekvencija);
			Array.Copy(izvor, c.Uzorci, Math.Min(izvor.Length, c.Uzorci.Length));
			snima[uredjaj ?? ""] = new Snimanje { klip = c, pocetak = Time.realtimeSinceStartup, petlja = petlja };
			Motor.Ispisi("microphone: on (" + uredjaj + ")");
			return c;
		}
		public static void End(string uredjaj) { if (snima.Remove(uredjaj ?? "")) Motor.Ispisi("microphone: off (" + uredjaj + ")"); }
		public static bool IsRecording(string uredjaj) { return snima.ContainsKey(uredjaj ?? ""); }
		// samples written so far; the rest of the clip still holds what is to come, which no caller reads ahead
		public static int GetPosition(string uredjaj)
		{
			Snimanje s;
			if (!snima.TryGetValue(uredjaj ?? "", out s)) return 0;
			int n = (int)((Time.realtimeSinceStartup - s.pocetak) * s.klip.frequency), d = s.klip.samples;
			return s.petlja ? n % d : Math.Min(n, d);
		}

		// a RIFF/WAVE file of 16-bit PCM, mixed to mono and resampled to the rate asked for
		static float[] Citaj(string putanja, int frekvencija)
		{
			if (putanja == null || !File.Exists(putanja)) return new float[0];
			using (BinaryReader r = new BinaryReader(File.OpenRead(putanja)))
			{
				r.ReadBytes(12);
				int kanali = 1, brzina = 44100;
				while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
				{
					string id = new string(r.ReadChars(4));
					int duzina = r.ReadInt32();
					if (id == "fmt ")
					{
						byte[] f = r.ReadBytes(duzina);
						kanali = BitConverter.ToInt16(f, 2); brzina = BitConverter.ToInt32(f, 4);
					}
					else if (id == "data")
					{
						int n = duzina / 2 / kanali;
						float[] mono = new float[n];
						for (int i = 0; i < n; i++)
						{
							float z = 0;
							for (int k = 0; k < kanali; k++) z += r.ReadInt16() / 32768f;
							mono[i] = z / kanali;
						}
						float[] izlaz = new float[(int)((long)n * frekvencija / brzina)];
						for (int i = 0; i < izlaz.Length; i++) izlaz[i] = mono[Math.Min(n - 1, (int)((long)i * brzina / frekvencija))];
						return izlaz;
					}
					else r.ReadBytes(duzina + (duzina & 1));
				}
			}
			return new float[0];
		}
	}
}
