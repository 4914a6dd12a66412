// The kitchen (J6), the bathroom (J7) and the bedroom (J8), played in the house scene, and the rules they rest on.
using System;
using System.Linq;
using System.Reflection;
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test plays in the house scene and checks meters and point totals through the labels and
	/// the level controller.
	/// </summary>
	public class KuhinjaKupatiloTest : Pomoc
	{
		static string Tekst(string ime) { return Nadji(ime).GetComponent<TextMesh>().text; }
		/// <summary>
		/// Poeni is a private field of LevelKontroler and is read by reflection, so tests can
		/// compare point totals before and after an action.
		/// </summary>
		static int Poeni() { return (int)typeof(LevelKontroler).GetField("Poeni", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Nadji("LevelKontroler").GetComponent<LevelKontroler>()); }
		/// <summary>
		/// FindGameObjectsWithTag returns only active objects, so foam that was removed or hidden
		/// no longer counts.
		/// </summary>
		static int Pena() { return GameObject.FindGameObjectsWithTag("penatag").Length; }
		// a game past the tutorial, launched again with this meter saved; a launch starts the bath meter at 25 less a
		// point for every 3 minutes away, so a dirty pet was last seen an hour ago
		void Kasnije(string energija, int vrednost, bool satRanije = false)
		{
			Pokreni();
			// The first launch only skips the tutorial; the meter value is saved after it, so the
			// relaunch reads that value.
			Komande("tap DugmmeSkip");
			PlayerPrefs.SetInt(energija, vrednost);
			// Only the bedroom's time moves back an hour, stored as DateTime.ToBinary text like
			// the other saved times.
			if (satRanije) PlayerPrefs.SetString("StaroVremeSpavacaSoba", DateTime.Now.AddHours(-1).ToBinary().ToString());
			Pokreni();
			Komande("wait 6");
		}

		[Fact]
		public void KitchenPepperIsEatenAndTurnsThePetRed()
		{
			// A fixed seed makes the first slot hold the same food on every run, the one the drag
			// below names.
			Igra.Pokreni(Prefs, seme: 10);
			Igra.Cekaj(1);
			Komande("tap DugmmeSkip", "wait 2", "tap DugmeKuhinja");
			float x = Nadji("PrviSlot").transform.position.x;
			Komande("wait 1");
			// Within one second the first slot must have slid left by more than 0.1.
			Assert.True(Nadji("PrviSlot").transform.position.x < x - 0.1f);
			int poeni = Poeni();
			Komande("drag HranaPrviSlot777 UstaTacka", "wait 1.5");
			Assert.Null(GameObject.Find("HranaPrviSlot777"));
			Assert.True(Ispisano("sound: zvuk2 ("));
			// The pet material's green channel must drop below 0.9 after the pepper.
			Assert.True(Nadji("KontrolaMacke").GetComponent<KontrolaMacke>().MackaMat.color.g < 0.9f);
			Komande("wait 3");
			Assert.Equal("61%", Tekst("energijaKuhinjaText"));
			// Eating adds 15 points, and the kitchen meter reads 61% afterwards.
			Assert.Equal(poeni + 15, Poeni());
			Assert.True(Ispisano("sound: zvuk24 (") && Ispisano("sound: zvuk1 ("));
			Assert.True(Nadji("PrviSlot").transform.Find("EfekatHrane").gameObject.activeSelf);
			BezGresaka();
		}

		[Fact]
		public void AFullPetRefusesFoodAndItGoesBack()
		{
			Kasnije("EnergijaKuhinja", 100);
			Komande("tap DugmeKuhinja", "wait 1");
			GameObject hrana = Nadji("DrugiSlot").GetComponentsInChildren<BoxCollider>().First().gameObject;
			int poeni = Poeni();
			Komande("drag " + hrana.name + " UstaTacka", "wait 2");
			// Refused food returns to its rest position on the plate, to within 0.01.
			Assert.True(hrana.activeInHierarchy && Vector3.Distance(hrana.transform.localPosition, new Vector3(0, 0.489f, -0.5f)) < 0.01f);
			Assert.True(Ispisano("sound: zvuk23 (") && Ispisano("MackaAnimacija=12"));
			Assert.Equal(poeni, Poeni());
			Assert.Equal("100%", Tekst("energijaKuhinjaText"));
			BezGresaka();
		}

		[Fact]
		public void DirtyPetUsesTheToiletThenIsWashedAndTheFliesGo()
		{
			Kasnije("EnergijaKupatilo", 5, true);
			Assert.True(Nadji("Muve").activeSelf);
			// With the bath meter at 5, the first tap on the sponge starts the toilet scene
			// instead of washing.
			Komande("tap DugmeKupatilo", "wait 1", "tap Sundjer");
			Assert.True(Ispisano("MackaAnimacija=44") && Ispisano("sound: zvuk38 (") && Ispisano("MackaAnimacija=43"));
			Komande("wait 5", "drag Vrata Slavina");
			Assert.True(Nadji("Vrata").transform.position.x > 0);
			Komande("tap Slavina");
			Assert.True(Ispisano("sound: zvuk44 (") && Ispisano("sound: zvuk19 ("));
			// Points and the bath meter are recorded before washing so the gain can be measured.
			int poeni = Poeni(), kupatilo = int.Parse(Tekst("energijaKupatiloText").TrimEnd('%'));
			Komande("drag Sundjer StomakKol 1");
			Assert.True(Pena() > 3 && Ispisano("OnTriggerEnter:Sundjer"));
			Komande("drag Tus LevaRukaKol 2", "wait 1");
			// Showering the left arm removes every foam object, which completes the bath: 15
			// points are added, the flies go and the meter rises.
			Assert.Equal(0, Pena());
			Assert.Equal(poeni + 15, Poeni());
			Assert.Null(GameObject.Find("Muve"));
			Assert.True(int.Parse(Tekst("energijaKupatiloText").TrimEnd('%')) > kupatilo);
			BezGresaka();
		}

		// leaving the bathroom while the pet uses the toilet: the door opens and the white flash goes
		[Fact]
		public void LeavingTheBathroomMidToiletLeavesNothingBehind()
		{
			Kasnije("EnergijaKupatilo", 5, true);
			Animator vrata = Nadji("KontrolaMacke").GetComponent<KontrolaMacke>().VrataAnim;
			Komande("tap DugmeKupatilo", "wait 1", "tap DugmeSobaIgra");
			Assert.False(Kupatilo.Piski);
			// Leaving mid-toilet sets the door's VrataOtvorena parameter to true.
			Assert.Equal(true, vrata.Parametri["VrataOtvorena"]);
			// A second visit left after 4.2 s also leaves the white flash inactive.
			Komande("tap DugmeKupatilo", "wait 4.2", "tap DugmeSobaIgra");
			Assert.False(Kupatilo.Piski);
			Assert.Null(GameObject.Find("BeloSve"));
			BezGresaka();
		}

		// the water takes only the foam it reaches; foam left means the bath is not done
		[Fact]
		public void FoamTheWaterMissesStaysAndTheBathIsNotDone()
		{
			Pokreni();
			Komande("tap DugmmeSkip", "wait 2", "tap DugmeKupatilo", "wait 1", "drag Sundjer DesnaRukaKol 1");
			int pena = Pena(), poeni = Poeni();
			// The shower is dragged to a fixed screen point and reaches only part of the foam, so
			// no points are added and no finished message is printed.
			Komande("drag Tus 264 480 1", "wait 1");
			Assert.InRange(Pena(), 1, pena - 1);
			Assert.Equal(poeni, Poeni());
			Assert.False(Ispisano("Zavrsio Tusiranje1"));
			BezGresaka();
		}

		[Fact]
		public void PetSleepsInTheDarkAndWakesAtFullSleep()
		{
			Pokreni();
			Komande("tap DugmmeSkip", "wait 2", "tap DugmeSpavacaSoba", "wait 1", "tap DuggmeSpavanje", "wait 3");
			Assert.True(KontrolaMacke.DaliSpava && Nadji("ZatamniSpavanje").activeSelf && Nadji("ZZZ").activeSelf);
			Assert.True(Ispisano("sound: zvuk12 (") && Ispisano("MackaAnimacija=42"));
			// After 35 s of sleep the meter is full, the ZZZ is gone and the stop of sound loop 12
			// is printed.
			Komande("wait 35");
			Assert.Equal("100%", Tekst("energijaSpavacaSobaText"));
			Assert.Null(GameObject.Find("ZZZ"));
			Assert.True(Ispisano("zaustavlja loop: 12"));
			// Tapping the sleep button again wakes the pet, removes the dark overlay and turns the
			// light back on.
			Komande("tap DuggmeSpavanje");
			Assert.False(KontrolaMacke.DaliSpava);
			Assert.Null(GameObject.Find("ZatamniSpavanje"));
			Nadji("SijalicaOn");
			BezGresaka();
		}

		[Fact]
		public void AHungryPetWillNotSleep()
		{
			// With the kitchen meter at 5, the pet refuses to sleep and shows a hungry bubble with
			// text.
			Kasnije("EnergijaKuhinja", 5);
			Komande("tap DugmeSpavacaSoba", "wait 1", "tap DuggmeSpavanje", "wait 1");
			Assert.False(KontrolaMacke.DaliSpava);
			Assert.True(Ispisano("MackaAnimacija=14"));
			Assert.NotEqual("", Nadji("OblacicGladnaMacka").GetComponentInChildren<TextMesh>().text);
			Assert.Null(GameObject.Find("ZZZ"));
			BezGresaka();
		}
	}
}
