// The house's music room, piano, rock-paper-scissors, settings and its screens, and the rate dialogs (J11-J15).
using System.Linq;
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SobeTest : Pomoc
	{
		// a first launch with the tutorial skipped and its "try" screen closed: the living room
		void Kuca() { Pokreni(); Komande("tap DugmmeSkip", "wait 1.5", "tap TryColl"); }
		// a later launch is a new app process: the once-a-process rate check starts over
		void Ponovo() { glavniEkran.PrviPutVolume = true; Pokreni(); }
		static string Tekst(string ime) { return Nadji(ime).GetComponent<TextMesh>().text; }
		static int Macka() { return Nadji("Macka").GetComponent<Animator>().GetInteger("MackaAnimacija"); }
		static bool Pritisnuta(int nota) { return Nadji("Nota" + nota).transform.Find("Pritisnuta").gameObject.activeSelf; }
		static void Prst(int id, string nota, TouchPhase faza)
		{
			Input.Dodiri.RemoveAll(t => t.fingerId == id);
			Input.Dodiri.Add(new Touch { fingerId = id, position = Igra.Tacka(Nadji(nota)), phase = faza });
		}

		[Fact]
		public void MusicRoomPlaysTheChosenSongThenTheNextAndThePetDances()
		{
			Kuca();
			Komande("tap PlayMusicDugme", "wait 1");
			Assert.Equal("We Wish You a Merry Christmas", Tekst("ImePesme"));
			Komande("tap DugggmePesmaAktivna", "drag DugmePesma1 DugmePesma4", "tap DugmePesma6");
			Assert.Equal("Up on the Housetop", Tekst("ImePesme"));
			Assert.False(Ispisano("sound: pesma1") || Ispisano("sound: pesma4"));
			Assert.InRange(Macka(), 100, 102);
			// after the sixth song the second comes, as after entering
			Komande("wait 61");
			Assert.Equal("We Wish You a Merry Christmas", Tekst("ImePesme"));
			Assert.Equal(2, Motor.Zapis.Count(z => z.StartsWith("sound: pesma2")));
			Komande("tap DugmeBackCarols", "wait 1");
			Assert.Null(GameObject.Find("MuzickaSoba"));
			Nadji("DugmeSobaIgra");
			BezGresaka();
		}

		[Fact]
		public void PianoPlaysTouchedAndSlidKeysWithSeveralFingers()
		{
			Kuca();
			Komande("tap PoklonDugme", "wait 4", "tap Nota3", "drag Nota1 Nota2");
			Assert.True(Ispisano("sound: nota3") && Ispisano("sound: nota1") && Ispisano("sound: nota2"));
			Prst(0, "Nota5", TouchPhase.Began);
			Prst(1, "Nota8", TouchPhase.Began);
			Igra.Korak();
			Assert.True(Pritisnuta(5) && Pritisnuta(8) && !Pritisnuta(3));
			// a finger moving on its key does not strike it again; sliding onto another key does
			Prst(0, "Nota5", TouchPhase.Moved);
			Prst(1, "Nota7", TouchPhase.Moved);
			Igra.Korak();
			Assert.Equal(1, Motor.Zapis.Count(z => z.StartsWith("sound: nota5")));
			Assert.True(Ispisano("sound: nota7") && Pritisnuta(7) && !Pritisnuta(8));
			Prst(0, "Nota5", TouchPhase.Ended);
			Prst(1, "Nota7", TouchPhase.Ended);
			Igra.Korak();
			Igra.Korak();
			Assert.False(Pritisnuta(5) || Pritisnuta(7));
			Komande("tap CloseSviranjeDuggme", "wait 1");
			Assert.Null(GameObject.Find("SviranjeSoba"));
			Nadji("DugmeSobaIgra");
			BezGresaka();
		}

		[Fact]
		public void RockPaperScissorsRoundShowsBothPicksAndTheResult()
		{
			Kuca();
			Komande("tap PoljubacDugme", "wait 1", "drag PapirDugme KamenDugme", "wait 1");
			Assert.Null(GameObject.Find("IgracIkonica0"));
			Komande("tap PapirDugme", "wait 2.6");
			Nadji("IgracIkonica0");
			Assert.Null(GameObject.Find("PapirDugme"));
			Assert.True(Ispisano("sound: zvuk34") && Ispisano("MackaAnimacija=51"));
			Assert.InRange(Macka(), 55, 57);
			// back in the living room the pet listens again after a touch
			Komande("wait 1", "tap DugmeBackPKM", "wait 1", "tap GlavaKol", "wait 4");
			Nadji("DugmeSobaIgra");
			Nadji("Slushanje");
			BezGresaka();
		}

		// paper 1 beats rock 2, rock beats scissors 3, scissors beat paper: a win is sound 35 with 56, a loss 36 with 55, a draw 37 with 57
		[Fact]
		public void RockPaperScissorsResultFollowsThePicks()
		{
			Kuca();
			Komande("tap PoljubacDugme", "wait 1");
			var parovi = new System.Collections.Generic.HashSet<int>();
			for (int krug = 0; parovi.Count < 9 && krug < 60; krug++)
			{
				int igrac = krug % 3 + 1;
				Komande("tap " + new[] { "PapirDugme", "KamenDugme", "MakazeDugme" }[igrac - 1], "wait 2.6");
				int macka = Enumerable.Range(1, 3).Single(i => GameObject.Find("MackaIkonica" + (i - 1)) != null);
				Assert.Equal(macka == igrac ? 57 : macka == igrac % 3 + 1 ? 56 : 55, Macka());
				Assert.EndsWith("pusta zvuk: " + (macka == igrac ? 37 : macka == igrac % 3 + 1 ? 35 : 36), Motor.Zapis.Last(z => z.StartsWith("Log: pusta zvuk")));
				parovi.Add(igrac * 10 + macka);
				Komande("wait 1");
			}
			Assert.Equal(9, parovi.Count);
			BezGresaka();
		}

		[Fact]
		public void SettingsButtonsAndTheirScreens()
		{
			Kuca();
			Komande("tap DugmeSettings", "tap DugmmeSound", "drag DugmmeHead DugmmeGift", "tap DugmmeHead");
			Assert.Equal(0, AudioListener.volume);
			Assert.Equal(3, PlayerPrefs.GetInt("ZvukUkjucen"));
			Assert.Equal(1, PlayerPrefs.GetInt("KeepOnScreen"));
			Assert.True(Ispisano("native: PodesiChatHead(\"UpaliHead\")") && !Ispisano("OtvoriMajice"));
			Komande("tap DugmmeGift", "tap DugmmeMoreGames", "tap DugmmeRestore", "tap DugmmeShareContact");
			foreach (string d in new[] { "1FaceLike", "2FollowUs", "3Share", "4MailUS", "5RateUS" }) Komande("tap " + d);
			Komande("tap ContactDuugmmeClose", "tap DugmmeCredits");
			Assert.Equal("Credits", Tekst("Naslov"));
			Komande("tap CreditsDuugmmeClose", "tap GoogleSignInDuggme", "tap GoogleSignOutDuggme");
			foreach (string n in new[] { "OtvoriMajice()", "MoreGamesLink(", "FaceLike(", "FollowUS(", "Share(", "MailUS(", "RateUS(", "play games: signed in", "play games: signed out", "Log: RestoreDugme" })
				Assert.True(Ispisano(n), n);
			Nadji("GoogleSignInDuggme");
			// the buy screen: Komunikacija.Start marks the game bought on every launch, so only a save without the mark shows Buy
			PlayerPrefs.DeleteKey("kupljeno");
			Komande("tap DuugmmeClose", "tap DugmeSettings", "tap DugmmeBuy");
			Nadji("BuyEkran");
			Komande("tap BuyEkranDuuggmmeClose", "wait 0.5", "tap DugmmeSound");
			Assert.Equal(1, AudioListener.volume);
			BezGresaka();
		}

		[Fact]
		public void HowToPlayShortcutsOpenTheMiniGamesTheMusicRoomAndThePiano()
		{
			Kuca();
			Komande("wait 2", "tap DugmeSettings", "tap DuggmmeHowToPlay", "tap CetrvtiDeoPlayGames");
			Nadji("MiniDuugmmeClose");
			Komande("tap MiniDuugmmeClose", "tap DugmeSettings", "tap DuggmmeHowToPlay", "tap PetiDeoPlayGames", "wait 0.5");
			Nadji("DugmeBackCarols");
			Komande("tap DugmeBackCarols", "wait 1", "tap DugmeSettings", "tap DuggmmeHowToPlay", "tap SestiDeoPiano", "wait 4");
			Nadji("CloseSviranjeDuggme");
			Komande("tap CloseSviranjeDuggme", "wait 1", "tap DugmeSettings", "tap DuggmmeHowToPlay", "tap HowToPlayDuugmmeClose");
			Nadji("DuggmmeJezik");
			BezGresaka();
		}

		[Fact]
		public void RateDialogOnTheFourthLaunchHappyThenYesOpensTheRating()
		{
			Pokreni();
			Ponovo();
			Ponovo();
			Assert.Null(GameObject.Find("RateEkran"));
			Ponovo();
			Komande("drag Happy Sad");
			Nadji("RateEkran");
			Komande("tap Happy", "tap Yes");
			Assert.True(Ispisano("native: RateLink(\"ratelink\")"));
			Assert.Null(GameObject.Find("Rate2Ekran"));
			BezGresaka();
		}

		// the sad and plain faces close without asking for a rating; the happy face's "not now" closes too
		[Fact]
		public void RateFacesOtherThanHappyAndNoCloseWithoutTheLink()
		{
			foreach (string[] taps in new[] { new[] { "tap Sad" }, new[] { "tap Normal" }, new[] { "tap Happy", "tap No" } })
			{
				System.IO.File.WriteAllText(Prefs, "");
				Pokreni(); Ponovo(); Ponovo(); Ponovo();
				Komande(taps);
				Assert.Null(GameObject.Find("RateEkran"));
				Assert.Null(GameObject.Find("Rate2Ekran"));
				Assert.False(Ispisano("RateLink"));
			}
			BezGresaka();
		}

		// a device without a microphone: the shell says so, and a later launch shows the pump screen, whose tap leads to the living room
		[Fact]
		public void PumpScreenOnALaterLaunchWithoutAMicrophone()
		{
			Pokreni();
			Assert.Equal(1, PlayerPrefs.GetInt("volumeEkran"));
			Assert.Null(GameObject.Find("PumpEkranGame"));
			Ponovo();
			Assert.Equal("No microphone? No problem! Tap here and let's play!", Tekst("PumpTekst"));
			Komande("tap PumpColl");
			Assert.Null(GameObject.Find("PumpEkranGame"));
			Nadji("GameRoom");
			BezGresaka();
		}
	}
}
