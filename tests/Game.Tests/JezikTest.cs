// Changing language: the settings' language button and the J key relabel the open scene, and every language's
// files hold every node the scenes' label scripts read.
using System.Globalization;
using ArabicSupport;
using Domacin;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class JezikTest : Pomoc
	{
		static readonly string[] Jezici = { "Engleski", "Francuski", "Spanski", "Ruski", "Nemacki", "Portugalski", "Arapski", "Holandski", "Srpski", "Hrvatski",
			"Malezijski", "Turski", "Italijanski", "Indonezanski", "Vietnamski", "Grcki", "Danski", "Tajlandski", "Poljski" };
		static TextMesh T(string ime) { return Nadji(ime).GetComponent<TextMesh>(); }
		static void Jezik(int puta) { for (int i = 0; i < puta; i++) Komande("tap DuggmmeJezik"); }

		// the settings' language button steps through the languages: labels, name, flag and the saved choice follow,
		// Arabic is shaped, Greek's name is smaller, Thai takes the Thai font; J steps too, and a mini-game follows
		[Fact]
		public void LanguageButtonAndJRelabelTheHouseAndTheMiniGames()
		{
			Pokreni();
			Komande("tap DugmmeSkip", "wait 3", "tap TryColl", "wait 1", "tap DugmeSettings", "wait 1");
			Assert.Equal("Settings", T("Naslov").text);
			Jezik(1);
			Assert.Equal("Paramètres", T("Naslov").text);
			Assert.Equal("Français", T("ImeJezika").text);
			Assert.Equal("Francuski", PlayerPrefs.GetString("jezik"));
			Assert.True(Nadji("Zastava1").activeSelf);
			Assert.Null(GameObject.Find("Zastava0"));
			Jezik(5);
			Assert.Equal(ArabicFixer.Fix("العربية"), T("ImeJezika").text);
			Assert.Equal(ArabicFixer.Fix("الإعدادات"), T("Naslov").text);
			Jezik(9);
			Assert.Equal(0.8f, T("ImeJezika").transform.localScale.x);
			Jezik(2);
			Assert.Equal("ภาษาไทย", T("ImeJezika").text);
			foreach (string ime in new[] { "Naslov", "ImeJezika" })
			{
				Assert.Equal("taiFont", T(ime).font.name);
				Assert.Equal("taiMaterijal", T(ime).GetComponent<Renderer>().material.name);
			}
			Komande("key J", "key J");   // J starts from the first language: English, then French
			Assert.Equal("Paramètres", T("Naslov").text);
			Assert.Equal("ObicanFont", T("Naslov").font.name);
			Komande("tap DuugmmeClose", "wait 1", "tap MoreGamesDugme", "wait 1", "tap FoodIgra", "wait 1");
			Assert.Equal(3, Application.loadedLevel);
			Assert.Equal("Touche pour commencer !", T("UputstvoTekst").text);
			BezGresaka();
		}

		// each language through the scripts that read it: the house's labels and notifications, each mini-game's labels;
		// a missing file or node throws, an empty label fails; a device whose numbers take a decimal comma keeps each label's scale
		[Fact]
		public void EveryLanguageFillsEveryLabel()
		{
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			Pokreni();
			foreach (string j in Jezici)
			{
				PlayerPrefs.SetString("jezik", j);
				for (int s = 1; s <= 9; s++)
				{
					Application.LoadLevel(s);
					Igra.Korak();
					foreach (MonoBehaviour m in Object.FindObjectsOfType<MonoBehaviour>())
						if (m.GetType().GetField("Tekstovi")?.GetValue(m) is TextMesh[] t)
							foreach (TextMesh x in t)
							{
								Assert.False(string.IsNullOrEmpty(x.text), j + ": " + x.name + " of " + m.GetType().Name);
								Assert.InRange(x.transform.localScale.x, 0.5f, 1);
							}
					if (s == 1) Komande("apppause on");
				}
			}
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			BezGresaka();
		}
	}
}
