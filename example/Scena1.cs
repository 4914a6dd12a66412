// Scene 1 (the house "glavna"): the controllers, the main buttons, the tutorial, the pet, the panels and dialogs.
// The rooms (glavniEkran's room numbers) are in Scena1Sobe.cs. Layout: the tap grid holds the room buttons at z 0
// low on the screen, the pet and the room's objects sit where the game's code moves them (z -1 to -2), the panels
// are in front (z -3) and the dialogs before them (z -4).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static partial class Scena1
	{
		static Camera hud;
		static TextMesh[] T;                         // xmlParser.Tekstovi, the localized labels, by its index
		static Dictionary<Type, object> jedini;      // the scene's one object of a type, wired to every field of that type
		static List<KeyValuePair<MonoBehaviour, object[]>> skripte;
		static glavniEkran g;
		static KontrolaMacke km;
		static Animator mackaAnim;
		static GameObject cela, macka, dugmiciGlavni;

		public static void Gradi()
		{
			T = new TextMesh[110];
			jedini = new Dictionary<Type, object>();
			skripte = new List<KeyValuePair<MonoBehaviour, object[]>>();
			Kamera("Main Camera", "MainCamera");
			hud = Kamera("HUDCamera");
			hud.depth = 1;
			jedini[typeof(Camera)] = hud;
			GameObject zv = Novi("ZvuciSve");
			ZvuciSve zvuci = Jedan(S<ZvuciSve>(zv));
			zvuci.Zvuci = new AudioSource[49];
			for (int i = 0; i < 49; i++) zvuci.Zvuci[i] = Izvor(zv, "zvuk" + i);
			foreach (int i in new[] { 6, 10, 12, 14, 15, 19 }) zvuci.Zvuci[i].loop = true;

			// the buttons (KontrolaEnergija) come before Glavni: on Escape the quit guard reads a screen's flag before glavniEkran closes the screen.
			// They wake off: the dress-up screens, open at load, switch them off as they open and on as they close (in their Start)
			GameObject dugmici = Novi("Dugmici", null, false);
			g = Jedan(S<glavniEkran>(Novi("Glavni")));
			km = Jedan(S<KontrolaMacke>(Novi("KontrolaMacke")));
			kontrolaEkrana ekrani = S<kontrolaEkrana>(Novi("KontrolaEkrana"), "ekrani", 12);
			LevelKontroler level = S<LevelKontroler>(Novi("LevelKontroler"));
			GameObject jezik = Novi("Jezik");
			Jedan(S<xmlParser>(jezik)).Tekstovi = T;
			S<PromenaJezika>(jezik);
			KontrolaEnergija energija = Jedan(S<KontrolaEnergija>(dugmici, "ikoniceSpavaca", 2, "ikoniceSobaZaIgru", 2, "ikoniceDressUpSoba", 2, "ikoniceKuhinja", 2, "ikoniceKupatilo", 2));
			// the meters' pace: a meter falls by one every so many seconds, and rises while eating, washing or sleeping
			energija.StepenSmanjivanjaEnergije = 60;
			energija.StepenSmanjivanjaEnergijeSobaIgra = 40;
			energija.StepenSmanjivanjaEnergijeKuhinja = 45;
			energija.StepenSmanjivanjaEnergijeKupatilo = 50;
			energija.StepenPovecanjaEnergije = energija.StepenPovecanjaEnergijeSobaIgra = energija.StepenPovecanjaEnergijeKuhinja = energija.StepenPovecanjaEnergijeKupatilo = 2;
			level.LevelTXT = Tekst("Level", dugmici);
			level.glavni = g;

			Dugmici(dugmici);
			Macka();
			energija.efekatPotion = Novi("EfekatPotion", macka, false);
			Sobe();
			Paneli(ekrani, level);

			foreach (var s in skripte) { Spoji(s.Key); Popuni(s.Key, s.Value); }
		}

		// the main buttons along the screen's edges (glavniEkran.PodesiDugmice sets their x): below the tap grid; the wardrobe,
		// decorating and piano switch them all off (DugmiciGlavni), KontrolaEnergija with them
		static void Dugmici(GameObject dugmici)
		{
			dugmiciGlavni = dugmici;
			g.DugmiciDole = Red(new[] { "DugmeSobaIgra", "DugmeKuhinja", "DugmeKupatilo", "DugmeSpavacaSoba", "DugmeDressUp" }, -2.4f, -5.3f, 1.2f, 0);
			g.DugmiciDoleIznad = Niz("DugmeIznad", 5, dugmiciGlavni);
			g.DugmiciLevo = Red(new[] { "PlayMusicDugme", "PoljubacDugme", "PoklonDugme", "KlupkoDugme", "IgraDugme", null, null, "MoreGamesDugme" }, -2.4f, -6f, 0, -0.7f);
			g.DugmiciDesno = Red(new[] { "DugmeSettings", null, "DugmmeSnimanje", "DugmePotion", "DugmmePlay" }, 2.4f, -6f, 0, -0.7f);
			g.zakljucanoKlupko = Novi("Zakljucano", g.DugmiciLevo[3]);
			g.zakljucanaIgra = Novi("Zakljucano", g.DugmiciLevo[4]);
			Animacija(g.DugmiciLevo[7], "minidugme");
			g.ikonicaKamera = Novi("IkonicaKamera", g.DugmiciDesno[2]);
			g.ikonicaKamera.AddComponent<SpriteRenderer>();
			g.NewItem = Novi("NewItem", dugmiciGlavni, false);
			L(88, g.NewItem);
			g.AktivnaStanja = Niz("AktivnoStanje", 13, dugmici, false, false);

			GameObject tut = Novi("Tutorijali");
			g.SobeTutorijali = Niz("Tutorijal", 14, tut, false, false);
			g.rukaPokazivac = Niz("Ruka", 6, tut, false, false);
			g.PetMe = Novi("PetMe", tut, false);
			g.dugmeSkipTutorijal = D("DugmmeSkip", tut, false);
			L(13, g.SobeTutorijali[0], "Pozdrav");
			L(14, g.SobeTutorijali[0]);
			L(15, g.rukaPokazivac[2]);
			L(16, g.SobeTutorijali[1]);
			L(18, g.SobeTutorijali[1], "Tutorijal1Savet");
			L(19, g.SobeTutorijali[3]);
			L(54, g.SobeTutorijali[4]);
			L(17, g.SobeTutorijali[2]);
			L(20, g.SobeTutorijali[8]);
		}

		// the pet: where it is petted (KontrolaMacke's raycast by name), its mouth, its looks and effects
		static void Macka()
		{
			cela = Novi("CelaMacka");
			cela.transform.position = new Vector3(0, .2f, 0);
			macka = Novi("Macka", cela);
			mackaAnim = macka.AddComponent<Animator>();
			Na("GlavaKol", macka, 0, 1.7f, -1);
			Na("StomakKol", macka, 0, 1, -1);
			Na("NogaKol", macka, -0.7f, 0.3f, -1);
			Na("LevaRukaKol", macka, -0.7f, 1, -1);
			Na("DesnaRukaKol", macka, 0.7f, 1, -1);
			GameObject telo = Na("TeloKupanje", macka, 0, 1, -0.5f);
			telo.GetComponent<BoxCollider>().isTrigger = true;
			S<MeshZaKupanje>(telo);
			km.UstaTacka = Novi("UstaTacka", macka);
			km.UstaTacka.transform.position = new Vector3(0, 1.3f, -1);
			km.CelaMacka = g.CelaMacka = cela.transform;
			g.MackaCela = macka.transform;
			km.MackaAnim = g.MackaAnim = mackaAnim;
			km.SenkaAnim = Novi("Senka", cela).AddComponent<Animator>();
			km.Muve = Slika(Novi("Muve", cela, false));
			S<Muve>(km.Muve);
			km.SlushanjeObjekat = Slika(Novi("Slushanje", macka, false));   // the listening object: it listens, records and plays back, or nags
			slusanjeIsmaranje sl = S<slusanjeIsmaranje>(km.SlushanjeObjekat);
			MicControlC mic = S<MicControlC>(Novi("MicControl"));
			mic.Slusanje = km.SlushanjeObjekat;
			mic.Glas = Izvor(mic.gameObject);
			sl.MikrofonSkripta = mic;
			sl.MackaAnimator = mackaAnim;
			sl.Muve = km.Muve;
			sl.Udaranje = km.gameObject;
			km.Leptir = g.Leptir = Novi("Leptir", macka, false);
			km.OblacicGladnaMacka = g.OblacicGladnaMacka = Novi("OblacicGladnaMacka", cela, false);
			L(62, g.OblacicGladnaMacka);
			sl.OblacicGladnaMacka = km.OblacicGladnaMacka;
			foreach (string e in new[] { "efekatPapricica", "PrdezEfekat", "BeloSve" }) Polja(km, e, Slika(Novi(e, macka, false)));
			km.MackaMat = Materijal("Macka");
			Novi("MackaTelo", macka).AddComponent<MeshRenderer>().sharedMaterial = km.MackaMat;
			km.DuzineAnimacije = new float[48];
			for (int i = 0; i < 48; i++) km.DuzineAnimacije[i] = 2;
			g.SpavanjeGame = sl.SpavanjeZ = Slika(Novi("ZZZ", macka, false));
			g.Poljubac = Novi("Poljubac", macka, false);
			g.poklonKutija = Novi("PoklonKutija", cela, false);
			g.naocare = Niz("Naocare", 10, macka, false, false);
			g.Odelo = Materijal("Odelo");
		}

		// the panels kontrolaEkrana switches (UpaliEkran(n) shows ekrani[n - 1]) and the dialogs
		static void Paneli(kontrolaEkrana ekrani, LevelKontroler level)
		{
			GameObject tr = Novi("TryEkranGame", null, false);
			S<TryEkran>(tr);
			L(89, tr);
			L(103, tr, "TryEkranGameTekst2");
			D("TryColl", tr);
			GameObject pump = Novi("PumpEkranGame", null, false);
			S<TryEkran>(pump);
			S<XMLPump>(pump).Tekstovi = new[] { Tekst("PumpTekst", pump) };
			D("PumpColl", pump);
			g.TryEkranGame = Ispred(tr, -4);
			g.PumpEkranGame = Ispred(pump, -4);

			GameObject set = Novi("SettingsCeo", null, false);
			settingsEkran se = S<settingsEkran>(set);
			settingsCeoEkran sc = S<settingsCeoEkran>(set);
			L(0, set, "Naslov");
			GameObject jez = DL("DuggmmeJezik", set, 1);
			sc.ImeJezika = Tekst("ImeJezika", jez);
			sc.IkoniceJezici = Niz("Zastava", 19, jez, false, false);
			DL("DuggmmeHowToPlay", set, 2);
			DL("DugmmeShareContact", set, 3);
			DL("DugmmeCredits", set, 4);
			DL("DugmmeMoreGames", set, 5);
			se.EkraniSettingsSaBuy = Novi("SaBuy", set);
			se.EkraniSettingsBezBuy = Novi("BezBuy", set, false);
			DL("DugmmeBuy", se.EkraniSettingsSaBuy, 6);
			DL("DugmmeRestore", set, 7);
			GameObject head = DL("DugmmeHead", set, 8);
			sc.CheckOn = Novi("CheckOn", head);
			sc.CheckOff = Novi("CheckOff", head, false);
			DL("DugmmeGift", set, 9);
			sc.SignInDugme = DL("GoogleSignInDuggme", set, 10);
			sc.SignOutDugme = DL("GoogleSignOutDuggme", set, 11, false);
			g.IkonicaOff = Novi("IkonicaOff", DL("DugmmeSound", set, 12), false);
			D("DuugmmeClose", set);

			GameObject how = Novi("HowToPlay", null, false);
			S<howtoplayEkran>(how);
			L(21, how, "Naslov");
			string[] delovi = { "PrviDeo", "DrugiDeo", "TreciDeo", "CetrvtiDeoPlayGames", "PetiDeoPlayGames", "SestiDeoPiano" };
			for (int i = 0; i < 6; i++)
			{
				GameObject deo = i < 3 ? Novi(delovi[i], how) : D(delovi[i], how);
				L(22 + 2 * i, deo, delovi[i] + "Naslov");
				L(23 + 2 * i, deo);
			}
			D("HowToPlayDuugmmeClose", how);

			GameObject share = Novi("ShareContact", null, false);
			S<shareContacrtEkran>(share);
			L(34, share, "Naslov");
			string[] linkovi = { "1FaceLike", "2FollowUs", "3Share", "4MailUS", "5RateUS" };
			for (int i = 0; i < 5; i++) DL(linkovi[i], share, 35 + i);
			D("ContactDuugmmeClose", share);

			GameObject credits = Novi("Credits", null, false);
			S<creditsEkran>(credits);
			L(44, credits, "Naslov");
			L(45, credits, "Tekst");
			D("CreditsDuugmmeClose", credits);

			GameObject rate = Novi("RateEkran", null, false);
			rateEkran re = S<rateEkran>(rate);
			L(40, rate, "Pitanje");
			foreach (string s in new[] { "Sad", "Normal", "Happy" }) D(s, rate);
			re.EkranRate2 = Novi("Rate2Ekran", null, false);
			S<rate2Ekran>(re.EkranRate2);
			L(41, re.EkranRate2, "Tekst");
			DL("Yes", re.EkranRate2, 42);
			DL("No", re.EkranRate2, 43);
			g.RateEkran = Ispred(rate, -4);
			Ispred(re.EkranRate2, -4);

			g.watchDijalog = Novi("WatchVideoDijalog", null, false);
			S<WatchVideoDijalog>(g.watchDijalog);
			L(91, g.watchDijalog, "Tekst");
			DL("WatchDuggme", g.watchDijalog, 92);
			D("WatchVideoCloseDuggme", g.watchDijalog);
			g.watchedDijalog = Novi("WatchedVideoDijalog", null, false);
			S<WatchedVideoDijalog>(g.watchedDijalog);
			L(93, g.watchedDijalog, "Tekst");
			DL("OKDuggme", g.watchedDijalog, 94);
			D("WatchVideoCloseDuggme", g.watchedDijalog);
			Ispred(g.watchDijalog, -4);
			Ispred(g.watchedDijalog, -4);

			GameObject buy = Novi("BuyEkran", null, false);
			S<buyEkran>(buy);
			L(104, buy, "Naslov");
			L(105, buy, "Tekst");
			DL("BuyDuuggmme", buy, 106);
			D("BuyEkranDuuggmmeClose", buy);
			GameObject blok = Novi("colBuyEkran", buy);   // behind its buttons, over the rest: the dialog takes every tap
			blok.transform.localPosition = new Vector3(0, 0, 0.5f);
			blok.AddComponent<BoxCollider>().size = new Vector3(7, 11, 0.1f);
			g.buyEkran = sc.buyEkran = Ispred(buy, -4.5f);

			GameObject novi = Novi("NoviLevelEkran", null, false);
			S<NoviLevel>(novi).DijalogAnim = novi.AddComponent<Animator>();
			L(81, novi, "Naslov");
			L(82, novi, "Tekst");
			L(109, novi, "Otkljucano");
			level.LevelCongradTxt = Tekst("LevelCongradTxt", novi);
			level.Dobici = new Material[2];   // the two things the level unlocks, as pictures
			for (int i = 0; i < 2; i++) Novi("Dobitak" + i, novi).AddComponent<MeshRenderer>().sharedMaterial = level.Dobici[i] = Materijal("Dobitak" + i);
			D("CloseBtn", novi);
			level.NoviLevelEkran = Ispred(novi, -4);

			Garderoba();
			Uredjenje(level);

			GameObject mini = Novi("MiniGames", null, false);
			miniGamesEkran me = S<miniGamesEkran>(mini);
			L(67, mini, "Naslov");
			L(68, mini, "NaslovSenka");
			D("MiniDuugmmeClose", mini);
			GameObject klizac = Novi("HolderSlider", mini);
			klizac.transform.localPosition = new Vector3(0, 0.16f, 0);
			me.HolderSlider = klizac.transform;
			string[] igre = { "FlappyIgra", "FoodIgra", "WatchIgra", "SpikesIgra", "JumpIgra", "MasterMindIgra", "XOIgra", "SmashIgra" };
			for (int i = 0; i < 8; i++) DL(igre[i], klizac, 73 + i);
			GameObject vise = Novi("VisheIgara", klizac);
			L(69, vise);
			L(70, vise, "VisheIgaraSenka");
			GameObject majice = D("Majice", klizac);
			L(71, majice);
			L(72, majice, "MajiceSenka");
			foreach (string s in new[] { "TalkingSantaIgra", "TalkingPigIgra", "TalkingMonkeyIgra", "TalkingCatIgra", "TalkingDogIgra", "MyKittyIgra", "MyPinocchioIgra", "MyEliIgra", "MyGuIgra" }) D(s, klizac);

			// screen 1 and 7 are both the settings; 5 is the house with no panel over it
			ekrani.ekrani = new[] { set, how, share, mini, Novi("BezPanela", null, false), Novi("ekrani5", null, false), set, Novi("ekrani7", null, false), credits };
			foreach (GameObject p in new[] { set, how, share, mini, credits }) Ispred(p, -3);
			ekrani.loaderGame = Novi("Loader", null, false);
			g.splash = Novi("Splash", null, false);
		}

		// a button on the tap grid; the ones whose press plays a legacy click animation get an Animation
		static GameObject D(string ime, GameObject roditelj, bool aktivan = true)
		{
			GameObject b = Dugme(ime, roditelj, aktivan);
			if (ime.Contains("Duggme") || ime.Contains("Duuggmme")) b.AddComponent<Animation>();
			return b;
		}
		static GameObject DL(string ime, GameObject roditelj, int tekst, bool aktivan = true)
		{
			GameObject b = D(ime, roditelj, aktivan);
			L(tekst, b);
			return b;
		}
		// xmlParser's label number i
		static TextMesh L(int i, GameObject roditelj, string ime = null) { return T[i] = Tekst(ime ?? roditelj.name + "Tekst", roditelj); }
		// a tapped object where the game's logic expects it (off the tap grid)
		static GameObject Na(string ime, GameObject roditelj, float x, float y, float z, bool aktivan = true)
		{
			GameObject o = Novi(ime, roditelj, aktivan);
			o.transform.position = new Vector3(x, y, z);
			o.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.2f);
			return o;
		}
		static GameObject[] Red(string[] imena, float x, float y, float dx, float dy)
		{
			GameObject[] r = new GameObject[imena.Length];
			for (int i = 0; i < r.Length; i++) r[i] = imena[i] == null ? Novi("Prazno" + i, dugmiciGlavni) : Na(imena[i], dugmiciGlavni, x + dx * i, y + dy * i, 0);
			return r;
		}
		static GameObject Ispred(GameObject panel, float z) { panel.transform.position = new Vector3(0, 0, z); return panel; }
		static T Jedan<T>(T o) { jedini[typeof(T)] = o; return o; }
		// a script; its fields still empty at the end are wired to the scene's one object of their type, then placeholders
		static T S<T>(GameObject o, params object[] duzine) where T : MonoBehaviour
		{
			T s = o.AddComponent<T>();
			skripte.Add(new KeyValuePair<MonoBehaviour, object[]>(s, duzine));
			return s;
		}
		static void Spoji(MonoBehaviour s)
		{
			object v;
			foreach (FieldInfo f in s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue(s) as UnityEngine.Object == null && jedini.TryGetValue(f.FieldType, out v)) f.SetValue(s, v);
		}
		static void Polja(object o, params object[] p)
		{
			for (int i = 0; i + 1 < p.Length; i += 2) o.GetType().GetField((string)p[i]).SetValue(o, p[i + 1]);
		}
	}
}
