// The house's extras: the video chest and the potion (J16), the buy screen (J17), video recording (J18), the
// mini-games list (J19).
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class NagradeTest : Pomoc
	{
		static string Tekst(string ime) { return Nadji(ime).GetComponent<TextMesh>().text; }
		void UKucu() { Pokreni(); Komande("tap DugmmeSkip", "wait 1.5", "tap TryColl"); }

		// a later launch: the ad is ready, the chest shows; the video gives a potion; a potion refills sleep, none left drinks nothing;
		// the chest's last check answers in the bedroom
		[Fact]
		public void VideoChestGivesAPotionThatRefillsSleep()
		{
			Pokreni();
			Komande("tap DugmmeSkip");
			Pokreni();
			Komande("wait 1.5", "tap KovcegDuggme", "tap WatchDuggme", "wait 0.2");
			Assert.True(Ispisano("native: PustiVideoReklame"));
			Assert.Equal(2, PlayerPrefs.GetInt("BrojPotions"));
			Komande("tap OKDuggme", "tap DugmeSpavacaSoba");
			Assert.Equal("2", Tekst("potionsText"));
			Assert.NotEqual("100%", Tekst("energijaSpavacaSobaText"));
			Komande("tap DugmePotion", "tap DugmePotion", "tap DugmePotion", "wait 3");
			Assert.Equal(2, Motor.Zapis.Count(z => z == "Log: pusta zvuk: 48"));
			Assert.Equal("0", Tekst("potionsText"));
			Assert.Equal("100%", Tekst("energijaSpavacaSobaText"));
			BezGresaka();
		}

		// Komunikacija.Start marks the game bought at every launch: only a save without the mark shows the buy screen
		[Fact]
		public void BuyScreenOnlyLogsThePurchaseAndCloses()
		{
			UKucu();
			Komande("unset kupljeno", "tap KlupkoDugme", "wait 0.5");
			Nadji("BuyEkran");
			Komande("drag BuyDuuggmme BuyEkranDuuggmmeClose", "tap colBuyEkran", "wait 0.5");
			Assert.False(Ispisano("pokrece kupovinu"));
			Komande("tap BuyDuuggmme", "wait 0.5");
			Assert.True(Ispisano("Log: pokrece kupovinu"));
			Assert.False(PlayerPrefs.HasKey("kupljeno"));
			Komande("tap BuyEkranDuuggmmeClose", "wait 0.5");
			Assert.Null(GameObject.Find("BuyEkran"));
			BezGresaka();
		}

		// the record button records (its icon blinks red), a press let go off it does nothing, the second tap stops and shares
		[Fact]
		public void RecordButtonRecordsStopsAndShares()
		{
			UKucu();
			SpriteRenderer ikonica = Nadji("IkonicaKamera").GetComponent<SpriteRenderer>();
			Komande("tap DugmmeSnimanje");
			Assert.True(Everyplay.IsRecording());
			Assert.Equal(Color.red, ikonica.color);
			Komande("wait 0.6");
			Assert.Equal(Color.black, ikonica.color);
			Komande("drag DugmmeSnimanje DugmmePlay");
			Assert.True(Everyplay.IsRecording());
			Komande("tap DugmmeSnimanje", "tap DugmmePlay");
			Assert.False(Everyplay.IsRecording());
			Assert.True(Ispisano("everyplay: metadata MyTalkingDog="));
			Assert.True(Ispisano("everyplay: sharing"));
			Assert.True(Ispisano("everyplay: show"));
			BezGresaka();
		}

		// a drag scrolls the list and opens nothing; other games and T-shirts are native calls; a game button loads its scene
		[Fact]
		public void MiniGamesListScrollsOpensOthersAndLoadsAGame()
		{
			UKucu();
			Komande("tap MoreGamesDugme", "wait 0.5", "drag FlappyIgra 240 800");   // 96 px up: 1.2 units
			Assert.Equal(1.36f, Nadji("HolderSlider").transform.localPosition.y, 3);
			Komande("tap TalkingPigIgra", "tap Majice", "tap MiniDuugmmeClose");
			Assert.Equal(1, Application.loadedLevel);
			Assert.True(Ispisano("native: OtvoriIgricu(\"TalkingPig\")"));
			Assert.True(Ispisano("native: OtvoriMajice()"));
			Assert.Null(GameObject.Find("MiniGames"));
			Komande("tap MoreGamesDugme", "wait 0.5", "tap XOIgra");
			Assert.True(Ispisano("native: UcitajReklame(\"TicTac\")"));
			Assert.True(Ispisano("native: FlurryLog(\"PocetakIgrice:8IksOks\")"));
			Assert.Equal(8, Application.loadedLevel);
			BezGresaka();
		}
	}
}
