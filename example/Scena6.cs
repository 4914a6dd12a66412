// Scene 6 (Jump): the dog kobeGlavni bounces up the platforms KontrolaPlatformi lays out from its pools, steered by
// tilt; the camera follows it up, the death line KrajIgre follows the camera's bottom.
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena6
	{
		public static void Gradi()
		{
			Camera kamera = Kamera("Main Camera", "MainCamera");
			// the project's 2D gravity (its physics settings, not here): the -20 Pudla also gives the 3D gravity
			Physics2D.gravity = new Vector2(0, -20);
			MiniIgre.Ach();

			GameObject kobe = Novi("kobeGlavni");
			kobe.transform.position = new Vector3(0, -3, 0);
			// The default dynamic 2D body falls under the -20 set above.
			kobe.AddComponent<Rigidbody2D>();
			kobe.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.9f);
			Pudla pudla = Skripta<Pudla>(kobe);
			pudla.ManjaPudla = Novi("ManjaPudla", kobe);
			pudla.ManjaPudla.AddComponent<Animator>();
			GameObject dodaci = Novi("Dodaci", kobe);
			foreach (string ime in new[] { "Stit", "MagnetEff", "DupliEff", "ElisaGame", "Zmaj1", "HoverManja" })
				typeof(Pudla).GetField(ime).SetValue(pudla, Novi(ime, dodaci, false));
			pudla.MagnetColl = Novi("MagnetColl", kobe, false);
			string[] zvuci = { "elisa", "feder", "raketa", "skok", "odskocna", "zvuk5", "smrt", "puca" };
			pudla.Zvuci = new AudioSource[zvuci.Length];
			// Zvuci keeps the order of zvuci: index 0 is elisa, 3 is skok, 6 is smrt and 7 is
			// puca. Code that reads it by index depends on this order.
			for (int i = 0; i < zvuci.Length; i++) pudla.Zvuci[i] = Izvor(kobe, zvuci[i]);

			// the screens ride on the camera
			GameObject hud = Novi("HUD", kamera.gameObject);
			Skripta<HudSkripta>(hud);
			Dugme("PauzaDugme", hud);
			pudla.HUD = hud;
			pudla.PoeniText = Tekst("PoeniText", hud);
			pudla.VisinaText = Tekst("VisinaText", hud);
			// The pause screen rides on the camera like the HUD and starts with the false flag.
			GameObject pauza = Novi("PauzaEkran", kamera.gameObject, false);
			PauzaJump pj = Skripta<PauzaJump>(pauza);
			pj.HUD = hud;
			pj.loaderGame = Novi("loaderGame", pauza, false);
			foreach (string ime in new[] { "Resume", "Restart", "Quit" }) Dugme(ime, pauza);
			pudla.PauzaEkran = pauza;
			GameObject kraj = Novi("GameOverEkran", kamera.gameObject, false);
			KrajIgrice ki = Skripta<KrajIgrice>(kraj);
			ki.KojaIgrica = 4;
			ki.KlikZvuk = Izvor(kraj, "klik");
			Popuni(ki);
			foreach (string ime in new[] { "LeaderBoardSve", "Restart", "Quit" }) Dugme(ime, kraj);
			pudla.GameOverEkran = kraj;
			pudla.ScoreText = Tekst("ScoreText", kraj);
			pudla.HighScoreText = Tekst("HighScoreText", kraj);
			XMLJump xml = Skripta<XMLJump>(Novi("XMLJump"));
			xml.Tekstovi = new[] { Tekst("GameOverTekst", kraj), Tekst("RestartTekst", pauza), Tekst("QuitTekst", pauza), Tekst("ResumeTekst", pauza),
				Tekst("TiltTekst", hud), Tekst("ScoreTekst", kraj), Tekst("BestTekst", kraj), Tekst("VisinaTekst", hud) };
			// The array order is the order in which XMLJump receives the texts.
			Popuni(xml);

			// the background scrolls at half the camera's speed: it rides on the camera and Prati moves it back
			GameObject pozadina = Novi("Pozadina", kamera.gameObject);
			Skripta<PozadinaSve>(pozadina);
			// Three background pieces, each 6 by 10, stacked at local y 0, 10 and 20. They sit at
			// z 11, behind the play plane.
			for (int i = 0; i < 3; i++)
			{
				GameObject deo = Novi("PozadinaDeo", pozadina);
				deo.AddComponent<SpriteRenderer>();
				deo.transform.localScale = new Vector3(6, 10, 1);
				deo.transform.localPosition = new Vector3(0, i * 10, 11);
				Skripta<PozadinskiDelovi>(deo);
			}
			Prati prati = Skripta<Prati>(kamera.gameObject);
			prati.Kuche = kobe.transform;
			prati.Paralax = pozadina.transform;

			GameObject krajIgre = Novi("KrajIgre");
			// The line is 20 wide and 1 tall, centred at y = -6. Being a trigger, it reports the
			// dog passing without stopping it.
			krajIgre.transform.position = new Vector3(0, -6, 0);
			BoxCollider2D linija = krajIgre.AddComponent<BoxCollider2D>();
			linija.size = new Vector2(20, 1);
			linija.isTrigger = true;
			Skripta<PratiKameruEnd>(krajIgre).Kamera = kamera.transform;

			Skripta<KliktanjeNaPlatforme>(Novi("KliktanjeNaPlatforme"));

			// the pickups' pools: inactive copies, placed on platforms by GenerishiPomociIMonstere
			GenerishiPomociIMonstere gen = Skripta<GenerishiPomociIMonstere>(Novi("GenerishiPomociIMonstere"));
			// Only springs and trampolines get an Animator. The other five pools pass false.
			gen.FederiHolder1 = Bazen<FederiSve>("Feder", 0.6f, true);
			gen.TrampolineHolder1 = Bazen<TrampolineSve>("Odskocna", 0.8f, true);
			gen.RaketeHolder1 = Bazen<RaketeSve>("Raketa", 0.5f, false);
			gen.EliseHolder1 = Bazen<EliseSve>("Elisa", 0.5f, false);
			gen.MagnetiHolder1 = Bazen<MagnetiSve>("Magnet", 0.5f, false);
			gen.StitoviHolder1 = Bazen<StitoviSve>("Stit", 0.5f, false);
			gen.DupliHolder1 = Bazen<DupliPoeniSve>("DupliPoeni", 0.5f, false);
			gen.MonsteriHolder1 = Skripta<MonsteriSve>(Novi("MonsteriSve"));
			for (int i = 0; i < 4; i++)
			{
				// Four monsters are created with the false flag. Each has a 0.9 by 0.8 trigger and
				// art of the same size.
				GameObject m = Novi("Cudoviste", gen.MonsteriHolder1.gameObject, false);
				Sudar(Novi("Monster", m), 0.9f, 0.8f);
				Skripta<UgasiCaleta>(Slika(Novi("MonsterSlika", m), 0.9f, 0.8f));
			}
			// the opening stretch: a magnet and a column of bones beside the first platforms
			gen.KoskeHolder = Skripta<SveKoske>(Novi("SveKoske"));
			gen.KoskeHolder.BrojKoskeText = Tekst("BrojKoskeText", hud);
			for (int i = 0; i < 5; i++)
			{
				GameObject k = Sudar(Novi("Koska", gen.KoskeHolder.gameObject), 0.4f, 0.4f);
				// The five bones stand at x = 0, at y = 1 through 5.
				k.transform.position = new Vector3(0, 1 + i, 0);
				Skripta<Koska>(k);
			}
			gen.MagnetiHolder1.NamestiNaPoziciji(new Vector3(0, -1.5f, 0));

			// the platforms' pools, under KontrolaPlatformi (the switch platforms under their holder)
			GameObject kp = Novi("KontrolaPlatformi");
			// Children that are not given a position start at y = -4.2 under this holder.
			kp.transform.position = new Vector3(0, -4.2f, 0);
			KontrolaPlatformi kontrola = Skripta<KontrolaPlatformi>(kp);
			kontrola.Pomoci = gen;
			pudla.Kontrola = kontrola;
			// The pools hold 24 ordinary platforms, then 5, 5, 5, 6, 6 and 6 of the special kinds,
			// for 57 in all.
			kontrola.Obicne = Platforme(kp, 24, "PlatformaDete");
			kontrola.KadSkocis = Platforme(kp, 5, "PlatformaKadSkocis");
			kontrola.Lazne = Platforme(kp, 5, "PlatformaLazna");
			// Child 0 is the landing child, since Platforme adds it first to each root.
			foreach (GameObject l in kontrola.Lazne) l.transform.GetChild(0).gameObject.AddComponent<Animator>();
			// These use NestajanjeSprite on their art instead of the ObicnaSprite the other pools
			// get.
			kontrola.Nestajuce = Platforme<NestajanjeSprite>(kp, 5, "PlatformaDeteNestaje");
			foreach (GameObject n in kontrola.Nestajuce)
			{
				Skripta<PlatformaKojaNestaje>(n);
				n.AddComponent<Animator>();
				Animation a = Animacija(n, "UgasiSe");
				a.GetClip("UgasiSe").length = 0.5f;
				// The event sits at 0.5 s, the clip's set length, so Nestajem is called as the
				// fade ends.
				a.GetClip("UgasiSe").Dogadjaji.Add(new AnimationEvent { time = 0.5f, functionName = "Nestajem" });
			}
			kontrola.Pojavljivanje = Platforme(kp, 6, "PlatformaPojavljivanje");
			foreach (GameObject p in kontrola.Pojavljivanje) Skripta<PojavljivanjePlatforma>(p);
			kontrola.Pomeranje = Platforme(kp, 6, "PlatformaDetePomeranje");
			foreach (GameObject p in kontrola.Pomeranje)
			{
				// This is a 3D box on the landing child, as wide as the platform (1.2) and set 1
				// unit along z. The 2D trigger beside it is unchanged.
				BoxCollider prst = p.transform.GetChild(0).gameObject.AddComponent<BoxCollider>();
				prst.size = new Vector3(1.2f, 0.5f, 0.2f);
				prst.center = new Vector3(0, 0, 1);
				PomeranjePlatforma pp = Skripta<PomeranjePlatforma>(p);
				// Strelice is added after the landing child, so GetChild(0) above still finds the
				// landing child.
				pp.Strelice = Novi("Strelice", p);
			}
			GameObject holder = Novi("HolderPrekidaciPlatforme", kp);
			Skripta<HolderPrekidaciPlatforme>(holder);
			// The switch platforms are parented to their holder rather than to KontrolaPlatformi.
			kontrola.Prekidaci = Platforme(holder, 6, "PlatformaPrekidac");
			for (int i = 0; i < kontrola.Prekidaci.Length; i++)
			{
				PrekidacPlatforma pp = Skripta<PrekidacPlatforma>(kontrola.Prekidaci[i]);
				pp.Pozicije = new[] { -1.8f, 0, 1.8f };
				// Odd indexes 1, 3 and 5 run contrary, which is three of the six.
				pp.Kontra = i % 2 == 1;
			}
		}

		// a pool of n inactive pickups named ime (a trigger of the given width, and the art that hides it below the camera)
		static T Bazen<T>(string ime, float sirina, bool animator) where T : MonoBehaviour
		{
			// The pool holder is named after its script type, for example FederiSve.
			T bazen = Skripta<T>(Novi(typeof(T).Name));
			// Each pool gets four copies, and their art is scaled to match the trigger's width and
			// its 0.4 height.
			for (int i = 0; i < 4; i++)
			{
				GameObject g = Sudar(Novi(ime, bazen.gameObject, false), sirina, 0.4f);
				if (animator) g.AddComponent<Animator>();
				Skripta<UgasiCaleta>(Slika(Novi(ime + "Slika", g), sirina, 0.4f));
			}
			return bazen;
		}

		// n inactive platforms: root -> the child Pudla lands on (named dete) -> its art, which puts the root away below the camera
		static GameObject[] Platforme(GameObject roditelj, int n, string dete) { return Platforme<ObicnaSprite>(roditelj, n, dete); }
		static GameObject[] Platforme<T>(GameObject roditelj, int n, string dete) where T : MonoBehaviour
		{
			GameObject[] niz = new GameObject[n];
			for (int i = 0; i < n; i++)
			{
				niz[i] = Novi("Platforma", roditelj, false);
				// The landing child's trigger is 1.2 by 0.3, and its art below is scaled to the
				// same size.
				GameObject d = Sudar(Novi(dete, niz[i]), 1.2f, 0.3f);
				Skripta<T>(Slika(Novi("Slika", d), 1.2f, 0.3f));
			}
			return niz;
		}

		static GameObject Sudar(GameObject g, float sirina, float visina)
		{
			BoxCollider2D c = g.AddComponent<BoxCollider2D>();
			c.size = new Vector2(sirina, visina);
			// As a trigger, the box reports overlaps without physically blocking anything.
			c.isTrigger = true;
			return g;
		}
		static GameObject Slika(GameObject g, float sirina, float visina)
		{
			g.AddComponent<SpriteRenderer>();
			// The scale matches the width and height that Sudar gives the collider for the same
			// object.
			g.transform.localScale = new Vector3(sirina, visina, 1);
			return g;
		}
	}
}
