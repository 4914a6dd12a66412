/*
 * Plays scene 5 by steering the pet with taps toward a free gap, or into a spike, on the wall it
 * is flying to. It then checks the score, the colours, the kept best and how the spike holder
 * fills a wall. Bodlje reads a wall's spike colliders, where an enabled collider marks a live
 * spike.
 */
using System.Linq;
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SpikesTest : Pomoc
	{
		static readonly Vector3 Sredina = new Vector3(240, 400, 0);

		void Otvori() { Pokreni(); OtvoriIzListe(5); Igra.Korak(); }

		static Collider[] Bodlje(string zid) { return Nadji(zid).GetComponentsInChildren<Collider>(); }
		static int Progres() { return int.Parse(Nadji("ProgressTxt").GetComponent<TextMesh>().text); }

		// taps to hold the pet about the height of a free place (or of a spike) on the wall it flies to
		static void Leti(GameObject macka, bool uBodlju)
		{
			Rigidbody telo = macka.GetComponent<Rigidbody>();
			// A positive x velocity means the pet is heading right, so the right wall is the
			// target.
			Collider[] zid = Bodlje(telo.velocity.x > 0 ? "PreprekeDesno" : "PreprekeLevo");
			float cilj = uBodlju ? zid.First(c => c.enabled).transform.position.y : Slobodno(zid);
			// Tapping only while the pet is more than half a unit below the target keeps it
			// hovering around that height.
			if (macka.transform.position.y < cilj - 0.5f) Igra.Tapni(Sredina); else Igra.Korak();
		}
		// the middle of the longest run of free places
		static float Slobodno(Collider[] zid)
		{
			int najbolji = 0, duzina = 0;
			for (int i = 0, n = 0; i < zid.Length; i++)
			{
				// n counts the consecutive free places ending at i, and a live spike resets it to
				// zero.
				n = zid[i].enabled ? 0 : n + 1;
				if (n > duzina) { duzina = n; najbolji = i; }
			}
			// najbolji is the last index of the run, so its first is najbolji - duzina + 1. For
			// example, free places 3 to 5 give duzina 3 and najbolji 5, and the result is the
			// average of the heights of places 5 and 3.
			return (zid[najbolji].transform.position.y + zid[najbolji - duzina + 1].transform.position.y) / 2;
		}

		[Fact]
		public void BouncesScoreASpikeEndsItTheBestIsKept()
		{
			Otvori();
			GameObject macka = Nadji("Macka");
			Igra.Tapni(Sredina);
			Assert.Null(GameObject.Find("Objashnjenje"));
			Collider[] bodlje = Bodlje("PreprekeLevo").Concat(Bodlje("PreprekeDesno")).ToArray();
			for (int i = 0; i < 400 && Progres() < 5; i++) Leti(macka, false);
			Assert.Equal(5, Progres());
			// After five bounces, two to four spikes are live across both walls.
			Assert.InRange(bodlje.Count(c => c.enabled), 2, 4);
			Assert.False(KontrolaRibe.KrajIgre);
			GameObject kamera = Nadji("Main Camera");
			Assert.NotEqual(kamera.GetComponent<menjanjePozadineKamere>().boja[0], kamera.GetComponent<Camera>().backgroundColor);
			Assert.NotEqual(Color.white, Nadji("Dole").GetComponent<Renderer>().material.color);
			for (int i = 0; i < 200 && !KontrolaRibe.KrajIgre; i++) Leti(macka, true);
			Assert.True(KontrolaRibe.KrajIgre);
			// The pet stops against a wall, not in the middle.
			Assert.InRange(Mathf.Abs(macka.transform.position.x), 1.6f, 2.1f);
			Assert.Equal("5", Nadji("Score").GetComponent<TextMesh>().text);
			Assert.Equal("5", Nadji("HighScore").GetComponent<TextMesh>().text);
			Assert.Equal(5, PlayerPrefs.GetInt("score"));
			Assert.True(Ispisano("ScorezaCatSpikes je:  5"));

			// again: a worse run shows the kept best
			Komande("wait 1", "tap Restart", "wait 0.5", "tap 240 400", "wait 2");
			Assert.True(KontrolaRibe.KrajIgre);
			Assert.Equal("1", Nadji("Score").GetComponent<TextMesh>().text);
			Assert.Equal("5", Nadji("HighScore").GetComponent<TextMesh>().text);
			Assert.Equal(5, PlayerPrefs.GetInt("score"));
			Komande("tap Quit", "wait 0.5");
			Assert.Equal(1, Application.loadedLevel);
			BezGresaka();
		}

		[Fact]
		public void TheHolderShowsThatManySpikesAtRandomOnOneWall()
		{
			Otvori();
			GameObject drzac = Nadji("Prepreke");
			// Each message sets how many spikes one wall shows.
			drzac.SendMessage("kolikoPreprekaDesno", 3);
			drzac.SendMessage("kolikoPreprekaLevo", 8);
			Assert.Equal(3, Bodlje("PreprekeDesno").Count(c => c.enabled && c.GetComponent<Renderer>().enabled));
			Assert.Equal(8, Bodlje("PreprekeLevo").Count(c => c.enabled && c.GetComponent<Renderer>().enabled));
			string[] mesta = new string[6];
			for (int i = 0; i < mesta.Length; i++)
			{
				drzac.SendMessage("kolikoPreprekaDesno", 2);
				Assert.Equal(2, Bodlje("PreprekeDesno").Count(c => c.enabled && c.GetComponent<Renderer>().enabled));
				// Places outside the chosen set are hidden as well as disabled.
				Assert.Equal(2, Bodlje("PreprekeDesno").Count(c => c.GetComponent<Renderer>().enabled));
				mesta[i] = string.Join(",", Bodlje("PreprekeDesno").Where(c => c.enabled).Select(c => c.name));
			}
			// Six draws of two places do not all match, so the chosen places vary from draw to
			// draw.
			Assert.True(mesta.Distinct().Count() > 1);
			// Refilling the right wall leaves the left wall's eight untouched.
			Assert.Equal(8, Bodlje("PreprekeLevo").Count(c => c.enabled));
		}
	}
}
