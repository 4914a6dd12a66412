// The mini-games Flappy (2), Food Drop (3), Watch Out (4) and what every mini-game shares: the pause screen,
// the end screen with its leaderboard and ad, the best score sent to Play Games, and the AchCounter.
using System.IO;
using System.Linq;
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MiniIgreTest : Pomoc
	{
		static readonly Vector3 Levo = new Vector3(100, 400, 0), Desno = new Vector3(380, 400, 0);

		// boots, then opens a mini-game as the mini-games list does
		void Otvori(int scena)
		{
			Pokreni();
			OtvoriIzListe(scena);
			Igra.Korak();
		}
		static string Tekst(string ime) { return Nadji(ime).GetComponent<TextMesh>().text; }

		[Fact]
		public void FlappyScoresAPostAndEndsInTheWater()
		{
			Otvori(2);
			Transform ptica = Nadji("Ptica").transform;
			Igra.Tapni(Desno);
			for (int i = 0; i < 300 && Tekst("Broj") != "1"; i++)
			{
				float gde = Enumerable.Range(0, 10).Select(b => Nadji("Bandera" + b).transform.position).Where(b => b.x > ptica.position.x - 0.6f).OrderBy(b => b.x).First().y;
				if (ptica.position.y < gde - 0.5f && ptica.GetComponent<Rigidbody>().velocity.y < 0) Igra.Tapni(Desno);
				else Igra.Korak();
			}
			Assert.Equal("1", Tekst("Broj"));
			Assert.False(Nadji("Bandera0").transform.Find("Bombona").gameObject.activeSelf);
			Igra.Cekaj(4);
			Assert.Equal("1", Tekst("ScoreText"));
			Assert.Equal(1, PlayerPrefs.GetInt("HighScoreFlappy"));
			BezGresaka();
		}

		[Fact]
		public void FoodDropCountsDownScoresAGoodFruitAndEndsOnASpoiledOne()
		{
			Otvori(3);
			Igra.Tapni(Desno);
			Assert.Equal("3", Tekst("Odbrojavanje"));
			Igra.Cekaj(3);
			Igra.Pritisni(Desno);
			for (int i = 0; i < 600 && GameObject.Find("KrajEkran") == null; i++)
			{
				// the monkey goes under the lowest good fruit until it has eaten one, then under a spoiled one
				Transform vocka = Nadji(ImpactVocke.Score < 1 ? "OkVocke2" : "PokvareneVocke2").transform.Cast<Transform>()
					.Where(v => v.gameObject.activeSelf).OrderBy(v => v.position.y).FirstOrDefault();
				Igra.Pomeri(vocka == null ? Input.mousePosition : Camera.main.WorldToScreenPoint(vocka.position));
			}
			Igra.Pusti(Input.mousePosition);
			Assert.True(Ispisano("majmun pojeo nesto drugo"));
			Assert.Equal("1", Tekst("ScoreText"));
			Assert.Equal(1, PlayerPrefs.GetInt("HighScoreVocke"));
			BezGresaka();
		}

		// time on the pause screen does not count toward the drops' speed-up: after a long pause they still come every 1.5 s
		[Fact]
		public void FoodDropAfterALongPauseDropsAtTheStartPace()
		{
			Otvori(3);
			Igra.Tapni(Desno);
			Komande("wait 3.5", "key Escape", "wait 30", "key Escape");
			Transform ok = Nadji("OkVocke2").transform, pokvarene = Nadji("PokvareneVocke2").transform;
			int baceno = 0, bilo = ok.childCount + pokvarene.childCount;
			for (int i = 0; i < 90; i++)
			{
				Igra.Korak();
				if (ok.childCount + pokvarene.childCount > bilo) baceno++;
				bilo = ok.childCount + pokvarene.childCount;
			}
			Assert.InRange(baceno, 1, 3);
			BezGresaka();
		}

		[Fact]
		public void WatchOutHintsThenJumpsScoreAndChangeTheColoursAndAHitEnds()
		{
			Otvori(4);
			for (int i = 0; i < 4; i++) Igra.Tapni(Desno);
			Assert.True(PlayerPrefs.HasKey("tutWatch"));
			Igra.Cekaj(0.9f);
			for (int i = 0; i < 5; i++)
			{
				// the small one jumps over the big one; the next round comes 0.5 s after the jump
				Igra.Tapni(GameObject.Find("MaliLevo") != null ? Levo : Desno);
				Igra.Cekaj(2.25f);
			}
			Assert.Equal("5", Tekst("Brojka"));
			Assert.Equal(Color.yellow, Nadji("Belo").GetComponent<SpriteRenderer>().color);
			Igra.Cekaj(3.5f);
			Assert.Equal("5", Tekst("HighScoreText"));
			Assert.Equal(5, PlayerPrefs.GetInt("HighScoreWatch"));
			Assert.True(Ispisano("native: Reklame(\"KrajMiniIgrice2\")"));
			BezGresaka();
		}

		[Fact]
		public void PauseScreenResumesRestartsAndQuitsToTheMiniGamesPanel()
		{
			Otvori(2);
			Igra.Tapni(Desno);
			Komande("tap PauzaDugme");
			float y = Nadji("Ptica").transform.position.y;
			Igra.Cekaj(1);
			Assert.Equal(y, Nadji("Ptica").transform.position.y);
			Assert.Equal(0, Time.timeScale);
			Komande("tap Resume", "wait 0.2");
			Assert.Equal(1, Time.timeScale);
			Assert.NotEqual(y, Nadji("Ptica").transform.position.y);
			Komande("key Escape");   // Escape pauses, and on the pause screen resumes
			Assert.Equal(0, Time.timeScale);
			Komande("key Escape", "wait 0.2");
			Assert.Equal(1, Time.timeScale);
			Komande("tap PauzaDugme", "tap Restart");
			Assert.Equal(2, Application.loadedLevel);
			Assert.Equal(0, Nadji("Ptica").transform.position.x);
			kontrolaEkrana.izIgrica = false;
			Komande("tap PauzaDugme", "tap Quit");
			Assert.Equal(1, Application.loadedLevel);
			Assert.True(kontrolaEkrana.izIgrica);
			BezGresaka();
		}

		[Fact]
		public void EndScreenShowsTheLeaderboardRestartsAndQuitsWithAnAdEveryThirdFlappyEnd()
		{
			Otvori(2);
			Komande("tap 240 400", "wait 2");
			Komande("tap LeaderBoardSve", "wait 2");
			Assert.True(Ispisano("play games: leaderboard LEADERBOARD_ID_1"));
			Assert.False(Ispisano("native: Reklame"));
			Komande("tap Restart", "tap 240 400", "wait 3");
			Assert.True(Ispisano("play games: score 0 to LEADERBOARD_ID_1"));
			Assert.True(Ispisano("native: Reklame(\"KrajMiniIgrice0\")"));
			Komande("tap Quit");
			Assert.Equal(1, Application.loadedLevel);
			BezGresaka();
		}

		[Fact]
		public void AchCounterUnlocksAGamesAchievementOnItsTenthPlay()
		{
			File.WriteAllText(Prefs, "LogovanSaGoogle\ts\taaa\nAchFlappy\ti\t8\n");
			Otvori(2);
			Komande("tap 240 400", "tap PauzaDugme", "tap Restart");
			Assert.False(Ispisano("play games: achievement"));
			Komande("tap 240 400");
			Assert.True(Ispisano("play games: achievement ACHIEVEMENT_ID_1 100"));
			Assert.Equal(10, PlayerPrefs.GetInt("AchFlappy"));
			Assert.Equal(0, PlayerPrefs.GetInt("AchFood"));
			BezGresaka();
		}
	}
}
