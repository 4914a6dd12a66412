// Scene 9 (Smash): zombies tapped for kills, the end by five misses (best score kept and sent), the let-through zombie.
using System.Linq;
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SmashTest : Pomoc
	{
		void Otvori() { Pokreni(); OtvoriIzListe(9); Igra.Korak(); Komande("tap StartDugme"); }

		static bool Dostupan(GameObject g)
		{
			RaycastHit h;
			return g.transform.position.y < 4.5f && Physics.Raycast(Camera.main.ScreenPointToRay(Igra.Tacka(g)), out h) && h.collider.gameObject == g;
		}

		// plays up to s seconds: taps every zombie on screen a finger reaches, never a let-through one; stops at the end
		// or, with doPropustenog, when a let-through one can be tapped; returns the taps
		static int Igraj(float s, bool doPropustenog = false)
		{
			int tapova = 0;
			for (float kraj = Time.time + s; Time.time < kraj && !glavnaKontrola.KrajIgre; )
			{
				kretanjeZombija[] vidi = Object.FindObjectsOfType<kretanjeZombija>().Where(k => Dostupan(k.gameObject)).ToArray();
				if (doPropustenog && vidi.Any(k => k.Propusti)) break;
				kretanjeZombija z = vidi.FirstOrDefault(k => !k.Propusti);
				if (z == null) { Igra.Korak(); continue; }
				Komande("tap " + z.name);
				Igra.Korak();
				tapova++;
			}
			return tapova;
		}

		[Fact]
		public void AGameEndedByMissesCountsTheKillsAndKeepsTheBest()
		{
			Otvori();
			int n = Igraj(20);
			Assert.True(n > 20);	// the first wave drops at most twenty
			Igra.Cekaj(15);
			Assert.Null(GameObject.Find("Srce4"));
			Assert.Equal(n.ToString(), Nadji("TrenutniScore").GetComponent<TextMesh>().text);
			Assert.Equal(n, PlayerPrefs.GetInt("Score"));
			Assert.True(Ispisano("GP Publish Score id:6 Score:" + n));

			Komande("tap RestartDugme", "wait 15");
			Assert.Equal("0", Nadji("TrenutniScore").GetComponent<TextMesh>().text);
			Assert.Equal(n.ToString(), Nadji("NajboljiScore").GetComponent<TextMesh>().text);
			Assert.Equal(n, PlayerPrefs.GetInt("Score"));
			Komande("tap QuitDugme");
			Assert.Equal(1, Application.loadedLevel);
			BezGresaka();
		}

		[Fact]
		public void TappingALetThroughZombieEndsTheGame()
		{
			Otvori();
			int n = Igraj(30, true);
			Komande("tap " + Object.FindObjectsOfType<kretanjeZombija>().First(k => k.Propusti && Dostupan(k.gameObject)).name, "wait 1");
			Assert.True(Ispisano("[vibrate]") && Ispisano("sound: propusten"));
			Assert.NotNull(Nadji("Srce4"));
			Assert.Equal((n + 1).ToString(), Nadji("TrenutniScore").GetComponent<TextMesh>().text);
			Assert.Equal(n + 1, PlayerPrefs.GetInt("Score"));
			BezGresaka();
		}

		// a wave whose own zombies are all out drops none till one is free again, then goes on from its own
		[Fact]
		public void AWaveWithAllItsZombiesOutWaitsForAFreeOne()
		{
			Otvori();
			Transform bazen = Nadji("Zombiji").transform;
			Nadji("PustajZombije").GetComponent<PustajZombije>().timer = 12;   // the second wave: zombies 15-24
			for (int i = 15; i < 25; i++) bazen.GetChild(i).gameObject.SetActive(true);
			Igra.Cekaj(1);
			for (int i = 15; i < 25; i++) bazen.GetChild(i).gameObject.SetActive(false);
			Igra.Cekaj(1);
			Assert.Contains(Enumerable.Range(15, 10), i => bazen.GetChild(i).gameObject.activeSelf);
			BezGresaka();
		}

		[Fact]
		public void ASpeedUpZombieStartsSlowAgainWhenReused()
		{
			Otvori();
			GameObject z = Nadji("Zombiji").transform.GetChild(25).gameObject;
			z.transform.position = new Vector3(0, -1, -5);
			z.SetActive(true);
			Igra.Korak();
			Assert.Equal(-5f, z.GetComponent<kretanjeZombija>().brzinaZombija);
			z.SetActive(false);
			z.SetActive(true);
			Assert.Equal(-3f, z.GetComponent<kretanjeZombija>().brzinaZombija);
		}
	}
}
