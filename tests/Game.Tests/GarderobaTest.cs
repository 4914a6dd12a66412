using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// J9 wardrobe and J10 decorating, as a level-6 player past the tutorial
	public class GarderobaTest : Pomoc
	{
		static string Desno(int n) { return string.Concat(Enumerable.Repeat(" StrelicaDesnoDuggme", n)); }
		static void Tapni(string dugmad) { foreach (string d in dugmad.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Komande("tap " + d); }
		static void Izgleda(string povrsina, string tekstura, float tiling)
		{
			Material m = Nadji(povrsina).GetComponent<Renderer>().sharedMaterial;
			Assert.Equal(tekstura, m.mainTexture.name);
			Assert.Equal(tiling, m.mainTextureScale.x);
		}

		// the screen opened by its taps (put: the room's button, then its Dress button): an item picked (izbor, NEW the first time
		// when novo) and applied is worn by the surface and saved; a locked one (zakljucano) shows its level and refuses with the
		// locked sound; close keeps the choice, and so does a restart
		void Uredi(string put, string izbor, string zakljucano, string nivo, string povrsina, string tekstura, float tiling, string kljuc, int broj, bool novo = false)
		{
			File.WriteAllText(Prefs, "TrenutniLevel\ti\t6\n");
			Pokreni();
			Komande("tap DugmmeSkip", "wait 2", "tap TryColl", "wait 6");
			Tapni(put);
			Komande("wait 1");
			Tapni(izbor);
			Assert.Equal(novo, GameObject.Find("NewStuff") != null);
			Tapni("OtkljucanoDuggme");
			Assert.Equal(broj, PlayerPrefs.GetInt(kljuc));
			Izgleda(povrsina, tekstura, tiling);
			Tapni(zakljucano + " ZakljucanoDuggme");
			Assert.Equal(nivo, Nadji("ZakljucanoDoLevel").GetComponent<TextMesh>().text);
			Assert.True(Ispisano("sound: zvuk43"));
			Tapni("CloseDuggme");
			Izgleda(povrsina, tekstura, tiling);
			Pokreni();
			Komande("wait 6");
			Tapni(put.Substring(0, put.LastIndexOf(' ') + 1));
			Izgleda(povrsina, tekstura, tiling);
			BezGresaka();
		}

		// glasses (NEW at the level that unlocks them), then fur worn and an outfit tried on: close puts the fur back
		[Fact]
		public void WardrobeWearsGlassesAndFur()
		{
			Uredi("DugmeDressUp", "NaocareDuggme" + Desno(4), Desno(1), "Level 11", "Naocare4", "Naocare4", 1, "naocare", 4, true);
			Komande("tap DugmeDressUp", "wait 1", "tap SkinDuggme", "tap OtkljucanoDuggme", "tap OutfitDuggme");
			Izgleda("Odelo", "Odela/Outfit1", 1);
			Komande("tap CloseDuggme");
			Izgleda("Odelo", "Odela/Textura1", 1);
			Assert.Equal(1, PlayerPrefs.GetInt("skin"));
			Nadji("Naocare4");
			BezGresaka();
		}

		[Fact]
		public void LivingRoomFloor() { Uredi("DugmeDress1", "PodDuggme" + Desno(4), Desno(1), "Level 13", "PodSobe", "SobeDressUp/PodoviPaterni/Patern5", 2, "SelektovanPod", 5, true); }

		[Fact]
		public void KitchenTablecloth() { Uredi("DugmeKuhinja DugmeDress4", "StoDuggme", "StrelicaLevoDuggme StrelicaLevoDuggme", "Level 32", "KuhinjaStoMat2", "KuhinjaStoljnjaci/Stoljnjak1", 2, "SelektovanStoKuhinja", 1); }

		// the bathroom's wall tiles three times the pattern's tiling
		[Fact]
		public void BathroomWall() { Uredi("DugmeKupatilo DugmeDress3", "ZidDuggme", "StrelicaLevoDuggme StrelicaLevoDuggme StrelicaLevoDuggme", "Level 35", "KupatiloZidMat", "SobeDressUp/ZidoviPaterni/PaternZid2", 9, "SelektovanZidKupatilo", 2); }

		[Fact]
		public void BedroomBedding() { Uredi("DugmeSpavacaSoba DugmeDress2", "StoDuggme", Desno(5), "Level 7", "SpavanjeRoomJastukMat", "Posteljine/Posteljina1", 2, "SelektovanaPosteljina", 1); }
	}
}
