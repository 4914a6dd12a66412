using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// issue 5: rooms (J1), tutorial (J2), needs meters and levels (J3), Escape (J20)
	public class KucaPoslovi5Test : Pomoc
	{
		static readonly string[] Vremena = { "SpavacaSoba", "SobaIgra", "SobaDress", "Kuhinja", "Kupatilo" };
		static string T(string ime) { return Nadji(ime).GetComponent<TextMesh>().text; }
		static string[] Metri() { return new[] { "energijaSpavacaSobaText", "energijaSobazaIgranjeText", "energijaSobaDressText", "energijaKuhinjaText", "energijaKupatiloText" }.Select(T).ToArray(); }
		static string Soba() { return string.Join(",", Nadji("Glavni").GetComponent<glavniEkran>().SobePozadine.Where(s => s.activeSelf).Select(s => s.name)); }
		// the player is away: the saved times (DateTime.ToBinary) move back
		static void Posle(int minuta)
		{
			foreach (string k in Vremena)
				PlayerPrefs.SetString("StaroVreme" + k, DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("StaroVreme" + k))).AddMinutes(-minuta).ToBinary().ToString());
		}
		// a launch after the tutorial was skipped (85/25/40/45/65), minuta away
		void PosleTutorijala(int minuta)
		{
			Pokreni();
			Komande("tap DugmmeSkip");
			Posle(minuta);
			Pokreni();
			Komande("wait 5", "tap PumpColl");   // a later launch with no microphone opens on the pump screen
		}

		[Fact]
		public void J1_ButtonsMoveBetweenRoomsAndBack()
		{
			PosleTutorijala(0);
			Komande("drag DugmeKuhinja DugmeKupatilo");   // pressed on one button, let go on another: nothing
			Assert.Equal("GameRoom", Soba());
			foreach (var p in new[] { ("DugmeKuhinja", "Kuhinja"), ("DugmeKupatilo", "Kupatilo"), ("DugmeSpavacaSoba", "SpavanjeRoom"), ("DugmeDressUp", "DressUpSoba") })
			{
				Komande("tap " + p.Item1);
				Assert.Equal(p.Item2, Soba());
			}
			Assert.Null(GameObject.Find("Dugmici"));
			Komande("tap CloseDuggme", "wait 5");
			Assert.Equal("GameRoom", Soba());
			Komande("tap DugmeSettings");
			Nadji("SettingsCeo");
			Komande("tap DuugmmeClose", "wait 5", "tap PlayMusicDugme", "wait 1");
			Assert.Null(GameObject.Find("SettingsCeo"));
			Assert.Equal("SobaMuzika", Soba());
			Komande("key Escape");
			Assert.Equal("GameRoom", Soba());
			Assert.False(Motor.Ugasen);
			BezGresaka();
		}

		// Escape on the wardrobe and on settings goes back to the living room and the app runs on; Escape there quits
		[Fact]
		public void EscapeGoesBackFromTheWardrobeAndSettingsAndQuitsFromTheLivingRoom()
		{
			PosleTutorijala(0);
			foreach (string ekran in new[] { "DugmeDressUp", "DugmeSettings" })
			{
				Komande("tap " + ekran, "wait 1", "key Escape", "wait 1");
				Assert.Equal("GameRoom", Soba());
				Assert.Null(GameObject.Find("DressUp") ?? GameObject.Find("SettingsCeo"));
				Assert.False(Motor.Ugasen);
			}
			Komande("key Escape");
			Assert.True(Motor.Ugasen);
			BezGresaka();
		}

		[Fact]
		public void J2_TutorialLeadsThroughTheRoomsUntilSkip()
		{
			Pokreni();
			Assert.Equal("I'm hungry! Tap the kitchen.", T("Tutorijal0Tekst"));
			Nadji("Ruka2");
			Komande("tap DugmeKuhinja", "wait 1");
			Assert.Equal("Drag the food to my mouth!", T("Tutorijal1Tekst"));
			string hrana = Nadji("DrugiSlot").GetComponentsInChildren<Collider>().Single().name;
			Komande("drag " + hrana + " 400 700", "wait 2");   // let go far from the mouth: back on its plate, the hint stays
			Nadji(hrana);
			Assert.Null(GameObject.Find("DugmeKupatilo"));
			Komande("drag " + hrana + " UstaTacka", "wait 4");
			Assert.Equal("I'm dirty! Tap the bathroom.", T("Tutorijal2Tekst"));
			Nadji("Ruka0");
			Komande("tap DugmeKupatilo", "wait 1");
			Assert.Equal("Kupatilo", Soba());
			Assert.Equal("Scrub me with the sponge, then rinse me in the shower!", T("Tutorijal3Tekst"));
			Komande("tap DugmmeSkip", "wait 2");
			Assert.Equal(new[] { "85%", "25%", "40%", "45%", "65%" }, Metri());
			Assert.True(PlayerPrefs.HasKey("tutorijal"));
			Assert.Equal("GameRoom", Soba());
			Assert.Null(GameObject.Find("DugmmeSkip"));
			Nadji("DugmeSpavacaSoba");
			BezGresaka();
		}

		[Fact]
		public void J3_MetersFallAwayRiseWithCareAndThePotionRefillsSleep()
		{
			PosleTutorijala(60);   // sleep -1 a minute, play -1 in 4, food -1 in 2, bath -1 in 3; dress-up stays
			Assert.Equal(new[] { "25%", "10%", "40%", "15%", "45%" }, Metri());
			Assert.Equal(0.75f, Nadji("Dugmici").GetComponent<KontrolaEnergija>().spavacaSobaCutof.GetFloat("_Cutoff"), 3);
			Komande("drag StomakKol StomakKol 4");   // holding the belly
			Assert.Equal("13%", T("energijaSobazaIgranjeText"));   // +1 a 2-s step
			Komande("tap DugmePotion", "wait 3", "tap DugmePotion", "wait 61");   // the second tap: no potion left
			Assert.Equal(1, Motor.Zapis.Count(z => z == "sound: zvuk48 (ZvuciSve)"));
			Assert.Equal(0, PlayerPrefs.GetInt("BrojPotions"));
			Assert.Equal("99%", T("energijaSpavacaSobaText"));   // full, then a minute awake
			BezGresaka();
		}

		[Fact]
		public void J20_EscapeSavesSchedulesAndQuits()
		{
			PosleTutorijala(0);
			DateTime pre = DateTime.Now;
			Komande("key Escape");
			Assert.True(Motor.Ugasen);
			foreach (string k in Vremena) Assert.InRange(DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("StaroVreme" + k))), pre, DateTime.Now);
			Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
			Assert.Equal(25, PlayerPrefs.GetInt("EnergijaSobaIgra"));
			Assert.True(PlayerPrefs.HasKey("TrenutniPoeni"));   // the XP, as the app's objects go
			string igra = Motor.Zapis.Single(z => z.StartsWith("native: NotifSobaZaIgru("));
			Assert.Contains(new[] { "I'm bored! Come and play with me!", "Let's play a game together!", "Meow! I miss playing with you!" }, t => igra.Contains("(\"" + t + "\", \""));
			if (DateTime.Now.Hour >= 5 && DateTime.Now.Hour < 17) Assert.EndsWith(", \"15001\")", igra);   // 25 * 10 min, unless it would ring at night
			Assert.True(Ispisano("native: NotifzaNekolikoDana(\"I miss you! Come back and see me!\")"));
			BezGresaka();
		}

		// left asleep: the wake-up notification; the next start adds a point of sleep a 18 s away and as much XP, and
		// the new level shows its dialog with the two things it unlocks until its close button
		[Fact]
		public void SleepingAwayGivesXpAndANewLevel()
		{
			PosleTutorijala(60);
			Komande("tap DugmeSpavacaSoba", "tap DuggmeSpavanje", "wait 5");
			Assert.Equal("28%", T("energijaSpavacaSobaText"));   // 25, +1 a 2-s step asleep
			Komande("key Escape");
			Assert.True(Ispisano("native: NotifSpavacaSobaDaUstane(\"I slept so well! Come and wake me up!\""));
			Assert.Equal("da", PlayerPrefs.GetString("OstavljenDaSpava"));
			Posle(30);
			Pokreni();
			Komande("wait 4");
			Assert.Equal("100%", T("energijaSpavacaSobaText"));
			Assert.Equal("2", T("LevelCongradTxt"));
			Assert.Equal("2", T("Level"));
			Material[] dobici = Nadji("LevelKontroler").GetComponent<LevelKontroler>().Dobici;
			Assert.Equal(new[] { "ZakljucaniDelovi/Outfit3", "ZakljucaniDelovi/Naocare4" }, dobici.Select(m => m.mainTexture.name));
			Komande("tap CloseBtn", "wait 1");
			Assert.Null(GameObject.Find("NoviLevelEkran"));
			Assert.Equal(2, PlayerPrefs.GetInt("TrenutniLevel"));
			BezGresaka();
		}
	}
}
