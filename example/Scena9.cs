// Scene 9 (Smash): zombies fall down five lanes in waves; tap them before they get past, but not the let-through ones.
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena9
	{
		// the zombie pool by index, as (up to, kind): each wave of PustajZombije draws from its own index range
		// (0-14, 15-24, 25-39, 40-49, 50-69, 65-83); "Brzi" is an ordinary fast one, "Menja" a zig-zag that changes its way
		static readonly (int, string)[] bazen = { (15, "Obican"), (22, "CikCak"), (25, "Propus"), (32, "Ubrzav"), (37, "Brzi"), (40, "Propus"),
			(47, "DuploJ"), (50, "Propus"), (56, "Menja"), (61, "Ubrzav"), (65, "DuploJ"), (70, "Propus"), (75, "Brzi"), (80, "CikCak"), (84, "DuploJ") };

		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
			glavnaKontrola g = Skripta<glavnaKontrola>(Novi("GlavnaKontrola"));
			g.KojaIgrica = 6;
			g.loader = Novi("Loader", null, false);
			GameObject zv = Novi("Zvuci");
			g.pustiZvuk = Skripta<KontrolaZvuka>(zv);
			string[] klipovi = { "smash", "srce", "propusten", "duploJ", "kraj", "muzika", "novcic", "klik" };
			g.pustiZvuk.Zvuci = new AudioSource[klipovi.Length];
			for (int i = 0; i < klipovi.Length; i++) g.pustiZvuk.Zvuci[i] = Izvor(zv, klipovi[i], i == 5 ? 60 : 0.5f);
			g.pustiZvuk.Zvuci[5].loop = true;

			// the game: the pause button (behind the zombies: a tap on a zombie over it is the zombie's), five hearts, the kill count, the dropper, the pool, the walls and the floor
			GameObject igra = Novi("GameplayEkran", null, false);
			GameObject pauza = Dugme("PauzaDugme", igra);
			pauza.transform.position = new Vector3(2.7f, 4.7f, 0);
			g.srca = Niz("Srce", 5, igra);
			foreach (GameObject s in g.srca) Animacija(s, "srca");
			g.brojUbistvaTXT = Tekst("BrojUbistva", igra);
			GameObject zombiji = Novi("Zombiji", igra);
			zombiji.transform.position = new Vector3(0, 6, -5);
			g.holderZombija = zombiji.transform;
			Skripta<PustajZombije>(Novi("PustajZombije", igra)).obicniHolder = zombiji.transform;
			Zid("LevoKolajder", igra, new Vector3(-3.25f, 0.5f, -5), new Vector3(0.5f, 13, 1));
			Zid("DesnoKolajder", igra, new Vector3(3.25f, 0.5f, -5), new Vector3(0.5f, 13, 1));
			Zid("BlokadaDole", igra, new Vector3(0, -6, -5), new Vector3(8, 1, 1));
			GameObject[] fleke = new GameObject[5];
			for (int i = 0; i < 5; i++) Skripta<UnistiSe>(fleke[i] = Motor.Prefab(Novi("Fleka" + (i + 1)))).vreme = 1.5f;
			int k = 0;
			foreach (var (doIndeksa, vrsta) in bazen)
				for (; k < doIndeksa; k++)
				{
					GameObject z = Novi("Zombi" + (vrsta == "Brzi" ? "Obican" : vrsta == "Menja" ? "CikCak" : vrsta) + k, zombiji, false);
					z.AddComponent<BoxCollider>();
					Rigidbody rb = z.AddComponent<Rigidbody>();
					rb.isKinematic = true; rb.useGravity = false;
					Animacija(Novi("Telo", z), "hod");
					Novi("Senka", z);
					kretanjeZombija kz = Skripta<kretanjeZombija>(z);
					kz.fleka1 = fleke[0]; kz.fleka2 = fleke[1]; kz.fleka3 = fleke[2]; kz.fleka4 = fleke[3]; kz.fleka5 = fleke[4];
					kz.brzinaZombija = -3;
					kz.cikCakLeviodZida = vrsta == "CikCak" && k % 2 == 0;
					kz.cikCakDesniodZida = vrsta == "CikCak" && k % 2 == 1;
					kz.MenjajuPravac = vrsta == "Menja";
					kz.UbrazavaOdPola = vrsta == "Ubrzav";
					kz.DuploJaci = vrsta == "DuploJ";
					kz.Propusti = vrsta == "Propus";
					kz.ObicniBrzi = vrsta == "Brzi";
				}

			// the start, pause and end screens, in front of the zombies; each hides the pause button while it shows
			xmlParserSmash x = Skripta<xmlParserSmash>(Novi("XmlSmash"));
			x.Tekstovi = new TextMesh[6];
			g.pocetniEkran = Ekran("PocetniEkran", true, pauza);
			x.Tekstovi[0] = Tekst("Naslov", g.pocetniEkran);
			x.Tekstovi[1] = Tekst("Uputstvo", g.pocetniEkran);
			x.Tekstovi[2] = Tekst("StartTekst", Dugme("StartDugme", g.pocetniEkran));
			g.pauzaEkran = Ekran("PauzaEkran", false, pauza);
			x.Tekstovi[5] = Tekst("PauzaNaslov", g.pauzaEkran);
			Dugme("ResumeDugme", g.pauzaEkran);
			Dugme("Resume2Dugme", g.pauzaEkran);
			Dugme("RestartDugme", g.pauzaEkran);
			Dugme("QuitDugme", g.pauzaEkran);
			g.krajEkran = Ekran("KrajEkran", false, pauza);
			x.Tekstovi[3] = Tekst("ScoreNaslov", g.krajEkran);
			x.Tekstovi[4] = Tekst("BestNaslov", g.krajEkran);
			g.trenutnavrednostScoreTXT = Tekst("TrenutniScore", g.krajEkran);
			g.vrednostScoreTXT = Tekst("NajboljiScore", g.krajEkran);
			Dugme("RestartDugme", g.krajEkran);
			Dugme("LeaderboardDugme", g.krajEkran);
			Dugme("QuitDugme", g.krajEkran);
			foreach (GameObject e in new[] { g.pocetniEkran, g.pauzaEkran, g.krajEkran }) e.transform.position = new Vector3(0, 0, -8);
			Popuni(x);
			g.gameplayEkran = igra;
		}

		static GameObject Ekran(string ime, bool aktivan, GameObject pauza)
		{
			GameObject e = Novi(ime, null, aktivan);
			Skripta<GasiHUDSmash>(e).hudPauza = pauza;
			return e;
		}
		static void Zid(string ime, GameObject roditelj, Vector3 gde, Vector3 velicina)
		{
			GameObject z = Novi(ime, roditelj);
			z.transform.position = gde;
			BoxCollider c = z.AddComponent<BoxCollider>();
			c.size = velicina; c.isTrigger = true;
		}
	}
}
