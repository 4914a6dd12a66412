/*
 * Plays scene 7 against a code set through PlayerPrefs and reads each row's result back from the
 * log through Tacke. Each test runs Otvori first, and Red then enters one row by colour index.
 */
using System.Linq;
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MastermindTest : Pomoc
	{
		// opened from the house's list, the hidden code set as a friend's challenge (Plava Plava Zelena Zuta)
		void Otvori(bool prviPut)
		{
			Pokreni();
			if (!prviPut) PlayerPrefs.SetString("MasterPrvi", "aa");
			PlayerPrefs.SetInt("challenge", 1);
			// These are indices into Scena7.Boje, the same ones Red takes, so the hidden code is
			// 1,1,2,3.
			PlayerPrefs.SetInt("boja1", 1); PlayerPrefs.SetInt("boja2", 1); PlayerPrefs.SetInt("boja3", 2); PlayerPrefs.SetInt("boja4", 3);
			OtvoriIzListe(7);
			Igra.Cekaj(0.1f);
		}
		static void Red(params int[] boje)
		{
			foreach (int b in boje) Igra.Tapni(Scena7.Boje[b]);
			Igra.Tapni("DugmeOK");
		}
		/// <summary>
		/// Turns each feedback log line into "exact colourOnly", for example "1 2".
		/// </summary>
		static string[] Tacke() { return Motor.Zapis.Where(z => z.StartsWith("Log: pogodjenih")).Select(z => z.Replace("Log: pogodjenih i mesta i znaka : ", "").Replace("    a pogodjenih samo znaka : ", " ")).ToArray(); }

		[Fact]
		public void CodeFoundWinsAndCarriesTheScore()
		{
			Otvori(true);
			Komande("tap DugmeForw", "tap DugmeForw", "tap DugmeForw", "tap LeaderboardDugme", "tap PlayDugme", "tap Objasnjenje");
			Assert.True(Ispisano("play games: leaderboard LEADERBOARD_ID_6"));
			// Against 1,1,2,3 this row hits the second place exactly and has 2 and 1 elsewhere,
			// which gives "1 2".
			Red(2, 1, 1, 0);
			foreach (int b in new[] { 1, 1, 2, 3 }) Igra.Tapni(Scena7.Boje[b]);
			// OK is tapped about 10.5 s after the scene loads, so the timed score comes out the
			// same on every run.
			Igra.Cekaj(10.5f - Time.timeSinceLevelLoad);
			Igra.Tapni("DugmeOK");
			Igra.Cekaj(3);
			Assert.Equal(new[] { "1 2", "4 0" }, Tacke());
			// Three dots come from the first row (1+2) and four from the second (4+0).
			Assert.Equal(7, Nadji("Tackice").transform.childCount);
			Assert.Equal("200", Nadji("ScoreText").GetComponent<TextMesh>().text); // row 2: 100, 10 s: 10000/10^2
			Assert.True(Ispisano("Skor za Master je:  200"));
			Komande("tap Restart", "wait 0.1");
			Assert.Equal("200", Nadji("Skor").GetComponent<TextMesh>().text);
			BezGresaka();
		}

		[Fact]
		public void EightRowsLoseAndKeepTheBest()
		{
			Otvori(false);
			// The stored score beats the best, so the end should raise high to 150 and clear skor.
			PlayerPrefs.SetInt("skor", 150); PlayerPrefs.SetInt("high", 100);
			Komande("tap PlayDugme", "tap Objasnjenje");
			for (int i = 0; i < 8; i++) Red(0, 0, 0, 0);
			Igra.Cekaj(3);
			Assert.True(Nadji("KrajHolder2").activeSelf);
			Assert.Equal("150", Nadji("HighScoreText").GetComponent<TextMesh>().text);
			Assert.Equal(150, PlayerPrefs.GetInt("high"));
			Assert.Equal(0, PlayerPrefs.GetInt("skor"));
			Assert.True(Ispisano("GP Publish Score id:5 Score:150"));
			Komande("tap Quit", "wait 0.1");
			Assert.Equal(1, Application.loadedLevel);
			BezGresaka();
		}

		[Fact]
		public void DotsCountRepeatedColoursOnce()
		{
			Otvori(false);
			Komande("tap PlayDugme", "tap Objasnjenje");
			Red(1, 2, 1, 1); Red(3, 1, 1, 1); Red(2, 2, 2, 2); Red(1, 1, 1, 1); Red(3, 3, 2, 1);
			// Against 1,1,2,3, the row 2,2,2,2 matches only the third place and 1,1,1,1 only the
			// first two, so repeated colours add no extra dots.
			Assert.Equal(new[] { "1 2", "1 2", "1 0", "2 0", "1 2" }, Tacke());
			BezGresaka();
		}
	}
}
