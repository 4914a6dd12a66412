using System;
using System.IO;
using System.Linq;
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MackaTest : Pomoc, IDisposable
	{
		readonly string wav = Path.GetTempFileName();
		public new void Dispose() { File.Delete(wav); base.Dispose(); }

		// what the game printed while these commands ran
		static string Posle(params string[] komande)
		{
			int n = Motor.Zapis.Count;
			Komande(komande);
			return string.Join("\n", Motor.Zapis.Skip(n));
		}

		// the microphone's input: 0.3 s of quiet, a voiced second (200 Hz with harmonics, swelling), 1.5 s of quiet
		void Wav(bool govor)
		{
			const int f = 16000;
			short[] u = new short[f * 28 / 10];
			for (int i = f * 3 / 10, j = 0; govor && j < f; i++, j++)
			{
				double t = j / (double)f, s = Math.Sin(2 * Math.PI * 200 * t) + Math.Sin(4 * Math.PI * 200 * t) / 2 + Math.Sin(6 * Math.PI * 200 * t) / 3;
				u[i] = (short)(s * (0.6 + 0.4 * Math.Sin(2 * Math.PI * 4 * t)) * 0.3 * short.MaxValue);
			}
			using (BinaryWriter w = new BinaryWriter(File.Create(wav)))
			{
				w.Write("RIFF".ToCharArray()); w.Write(36 + 2 * u.Length); w.Write("WAVEfmt ".ToCharArray());
				w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(f); w.Write(2 * f); w.Write((short)2); w.Write((short)16);
				w.Write("data".ToCharArray()); w.Write(2 * u.Length);
				foreach (short s in u) w.Write(s);
			}
		}

		[Fact]
		public void TouchingThePet()
		{
			Pokreni();
			Komande("tap DugmmeSkip", "wait 1");
			string glava = Posle("tap GlavaKol", "wait 0.5", "tap GlavaKol", "wait 0.5", "tap GlavaKol", "wait 0.5");
			Assert.Contains("MackaAnimacija=27", glava);
			Assert.Contains("sound: zvuk20", glava);
			Assert.DoesNotContain("MackaAnimacija=24", glava);
			string ljuta = Posle("tap GlavaKol", "wait 1");   // the fourth hit: angry
			Assert.Contains("MackaAnimacija=24", ljuta);
			Assert.Contains("sound: zvuk9", ljuta);
			Assert.Contains("MackaAnimacija=30", Posle("tap NogaKol", "wait 1"));
			Assert.Matches("MackaAnimacija=2[12]", Posle("tap StomakKol", "wait 1"));
			Assert.Contains("sound: zvuk18", Posle("tap TVDugence"));
			Assert.False(Motor.SviObjekti().First(o => o.name == "TvEkran").activeSelf);
			string svajp = Posle("wait 1", "drag 100 300 400 300", "wait 1");
			Assert.Contains("MackaAnimacija=45", svajp);
			Assert.Contains("sound: zvuk28", svajp);
			string mazi = Posle("drag StomakKol StomakKol 1.5");   // held on the belly: it purrs
			Assert.Contains("MackaAnimacija=19", mazi);
			Assert.Contains("sound: zvuk10", mazi);
			BezGresaka();
		}

		// it hears the speech, records it and says it back for its length in a higher voice, moving its mouth
		[Fact]
		public void ThePetRepeatsWhatItHears()
		{
			Wav(true);
			Pokreni(mikrofon: wav);
			Komande("tap DugmmeSkip");
			AudioSource glas = Nadji("MicControl").GetComponent<AudioSource>();
			for (int i = 0; i < 300 && !glas.isPlaying; i++) Igra.Korak();
			Assert.Contains("MackaAnimacija=2", string.Join("\n", Motor.Zapis));   // it listened
			Assert.Equal("Snimak", glas.clip.name);
			Assert.InRange(glas.clip.length, 1.4f, 1.9f);   // the voiced second and the quiet that ended it
			Assert.True(glas.pitch > 1);
			GameObject slusanje = Nadji("Slushanje");
			Animator macka = Nadji("Macka").GetComponent<Animator>();
			float pocetak = Time.time, usta = 0;
			while (glas.isPlaying) { Igra.Korak(); usta = Math.Max(usta, macka.GetFloat("PricanjeFloat")); }
			Assert.InRange(Time.time - pocetak, glas.clip.length / glas.pitch - 0.1f, glas.clip.length / glas.pitch + 0.1f);
			Assert.True(usta > 0.5f);
			Igra.Korak();
			Assert.False(slusanje.activeSelf);
			Assert.Equal(0, macka.GetFloat("PricanjeFloat"));
			Igra.Cekaj(2);
			Assert.True(slusanje.activeSelf);   // listening again
			BezGresaka();
		}

		// touched while it records: it drops the recording and says nothing back
		[Fact]
		public void TouchingStopsTheRecording()
		{
			Wav(true);
			Pokreni(mikrofon: wav);
			Komande("tap DugmmeSkip");
			Animator macka = Nadji("Macka").GetComponent<Animator>();
			for (int i = 0; i < 300 && macka.GetInteger("MackaAnimacija") != 2; i++) Igra.Korak();
			Assert.DoesNotContain("sound: Snimak", Posle("tap GlavaKol", "wait 2"));
			Assert.False(Microphone.IsRecording(Microphone.devices[0]));
			BezGresaka();
		}

		// a hungry pet that hears nothing nags for food
		[Fact]
		public void SilenceMakesAHungryPetNag()
		{
			Wav(false);
			Pokreni();
			Komande("tap DugmmeSkip");
			PlayerPrefs.SetInt("EnergijaKuhinja", 5);
			Pokreni(mikrofon: wav);
			string s = Posle("wait 7");
			Assert.Contains("smaranje gladna", s);
			Assert.Contains("MackaAnimacija=14", s);
			Assert.Contains("sound: zvuk15", s);
			Assert.DoesNotContain("Snimak", s);
			BezGresaka();
		}
	}
}
