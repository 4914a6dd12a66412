/*
 * Drives the mini-game opened as list entry 8, a board of cells Polje0 to Polje8, by tapping cells
 * and then checking which objects are active, the win and draw totals saved in PlayerPrefs and the
 * score labels. Taps alternate between the two marks, so the order of taps decides each outcome.
 * The side that moves first is read from the screen, not assumed.
 */
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class IksOksTest : Pomoc
	{
		void Otvori() { Pokreni(); OtvoriIzListe(8); Igra.Cekaj(0.1f); }
		/// <summary>
		/// GameObject.Find returns only active objects, so this is false for a hidden object as
		/// well as a missing one.
		/// </summary>
		static bool Vidi(string ime) { return GameObject.Find(ime) != null; }
		static void Polja(params int[] p) { foreach (int i in p) Igra.Tapni("Polje" + i); }

		[Fact]
		public void TwoPlayersLineOfThreeWinsIsCountedSavedAndExitGoesHome()
		{
			Otvori();
			bool x = Vidi("TurnZnakX");
			string znak = x ? "X" : "O";
			// Whoever moves first takes 0, 1 and 2, the top row, while the other side takes 3 and
			// 4, so the fifth tap wins.
			Polja(0, 3, 1, 4, 2);
			Assert.True(Vidi(znak + "0") && Vidi("Linija0") && Vidi("PobedioText") && Vidi("Poruka" + (x ? "X" : "Y")));
			Assert.Equal(1, PlayerPrefs.GetInt(x ? "brojPobedaXMulti" : "brojPobedaOMulti"));
			Assert.Equal("1", Nadji("Pobede" + znak + "Multi").GetComponent<TextMesh>().text);
			Komande("wait 2.5", "tap ExitDugme", "wait 0.1");
			Assert.Equal(1, Application.loadedLevel);
			Assert.True(kontrolaEkrana.izIgrica);
			BezGresaka();
		}

		[Fact]
		public void FullBoardIsADrawAndTheBoardResets()
		{
			Otvori();
			// The first mover gets 0, 2, 3, 7 and 8, the other side 1, 4, 5 and 6; neither set
			// holds a full line, so the ninth tap ends in a draw.
			Polja(0, 1, 2, 4, 3, 5, 7, 6, 8);
			Assert.True(Vidi("NereshenoText") && !Vidi("PobedioText"));
			Assert.Equal(1, PlayerPrefs.GetInt("brojNeresenoMulti"));
			Igra.Cekaj(2.5f);
			Assert.False(Vidi("Poruka") || Vidi("X0") || Vidi("O0"));
			Polja(4);
			Assert.True(Vidi("X4") || Vidi("O4"));
			BezGresaka();
		}

		[Fact]
		public void OnePlayerGameTakesTheMiddleBlocksAndWins()
		{
			Otvori();
			Komande("tap 1PL", "tap Polje0", "wait 1");
			Assert.True(Vidi("X0") && Vidi("O4"));
			Komande("tap Polje1", "tap Polje5", "wait 1");
			Assert.True(Vidi("O2") && !Vidi("X5"));
			// With O already on 4 and 2, its answer at 6 completes the diagonal 2, 4, 6.
			Komande("tap Polje8", "wait 1");
			Assert.True(Vidi("O6") && Vidi("Linija7") && Vidi("PorukaY"));
			Assert.Equal(1, PlayerPrefs.GetInt("brojPobedaOSingle"));
			Assert.Equal(0, PlayerPrefs.GetInt("brojPobedaOMulti"));
			Assert.Equal("1", Nadji("PobedeOSingle").GetComponent<TextMesh>().text);
			BezGresaka();
		}

		[Fact]
		public void StatisticsShowBothModesAndEachResetZeroesItsOwn()
		{
			Otvori();
			PlayerPrefs.SetInt("brojPobedaOSingle", 3);
			bool x = Vidi("TurnZnakX");
			Polja(0, 3, 1, 4, 2);
			Komande("wait 2.5", "tap StatsDugme");
			Assert.Equal("3", Nadji("Statistika1PO").GetComponent<TextMesh>().text);
			Assert.Equal("1", Nadji(x ? "Statistika2PX" : "Statistika2PO").GetComponent<TextMesh>().text);
			// Only the two-player total is zeroed here; the single-player value set at the start
			// still reads 3.
			Komande("tap DugmeReset2Play");
			Assert.Equal("0", Nadji(x ? "Statistika2PX" : "Statistika2PO").GetComponent<TextMesh>().text);
			Assert.Equal(3, PlayerPrefs.GetInt("brojPobedaOSingle"));
			Komande("tap DugmeReset1Play", "tap CloseStats");
			Assert.Equal(0, PlayerPrefs.GetInt("brojPobedaOSingle"));
			Assert.False(Vidi("Statistika"));
			// the game counts on from the reset totals
			x = Vidi("TurnZnakX");
			Polja(0, 3, 1, 4, 2);
			Assert.Equal(1, PlayerPrefs.GetInt(x ? "brojPobedaXMulti" : "brojPobedaOMulti"));
			Assert.Equal(0, PlayerPrefs.GetInt(x ? "brojPobedaOMulti" : "brojPobedaXMulti"));
			BezGresaka();
		}
	}
}
