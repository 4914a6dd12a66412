// Scene 7 (Mastermind): the start menu, the three-page tutorial, the board with its pause and end screens.
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena7
	{
		/// <summary>
		/// Index i pairs colour button i with ball prefab "Loptica" plus the same name, so a button
		/// and its ball share an index; the order also sets the buttons from left to right.
		/// </summary>
		public static readonly string[] Boje = { "Crvena", "Plava", "Zelena", "Zuta", "Ljubicasta", "Narandzasta" };

		public static void Gradi()
		{
			// the board reaches from the dots' column (x -3.2) to the code row above the screen (y 9.8)
			Kamera("Main Camera", "MainCamera").orthographicSize = 8;
			ZvuciMaster zvuci = Skripta<ZvuciMaster>(Novi("ZvuciMaster"));
			zvuci.Zvuci = new AudioSource[6];
			// Six child sources named Zvuk0 to Zvuk5, playing clips master0 to master5 in the same
			// order.
			for (int i = 0; i < 6; i++) zvuci.Zvuci[i] = Izvor(Novi("Zvuk" + i, zvuci.gameObject), "master" + i);
			// This inactive loader is shared by the start menu, the pause screen and both end
			// screens.
			GameObject loader = Novi("loaderGame", null, false);
			// Every slot of t (0-27) and t2 (0-4) is filled below, and each label's index is fixed
			// by its assignment, so reordering changes which text XMLMastermind or XMLMastermind2
			// finds at that index.
			TextMesh[] t = new TextMesh[28];
			TextMesh[] t2 = new TextMesh[5];

			// start menu (before the tutorial: the tutorial turns it back on)
			GameObject meni = Novi("PocetniMeni");
			PocetniMastermind pm = Skripta<PocetniMastermind>(meni);
			pm.loaderGame = loader;
			string[] dugmad = { "PlayDugme", "HowToDugme", "LeaderboardDugme", "ExitDugme" };
			// Menu labels land in t[5] to t[8]: Play, HowTo, Leaderboard, Exit.
			for (int i = 0; i < 4; i++) t[5 + i] = Tekst("Tekst", Dugme(dugmad[i], meni));

			GameObject tut = Novi("Tutorijal", null, false);
			Tutorial tu = Skripta<Tutorial>(tut);
			tu.HolderPrviMeni = meni;
			tu.HolderZaTekstove = Novi("HolderZaTekstove", tut);
			// Only the first page starts active; Tutorial2 and Tutorial3 are created off.
			tu.Tutorial1 = Novi("Tutorial1", tu.HolderZaTekstove);
			tu.Tutorial2 = Novi("Tutorial2", tu.HolderZaTekstove, false);
			tu.Tutorial3 = Novi("Tutorial3", tu.HolderZaTekstove, false);
			t[9] = Tekst("Naslov", tu.Tutorial1); t[10] = Tekst("Tekst", tu.Tutorial1);
			t[11] = Tekst("Tekst", tu.Tutorial2); t[12] = Tekst("Tekst2", tu.Tutorial2);
			t[13] = Tekst("Tekst", tu.Tutorial3); t[14] = Tekst("Tekst2", tu.Tutorial3);
			tu.DugmeBack = Dugme("DugmeBack", tut); t[16] = Tekst("Tekst", tu.DugmeBack);
			tu.DugmeForw = Dugme("DugmeForw", tut); t[17] = Tekst("Tekst", tu.DugmeForw);
			pm.Tutorijal = tut;

			// the board
			GameObject master = Novi("Master", null, false);
			pm.Master = master;
			Galavana g = Skripta<Galavana>(master);
			g.Tabla = Novi("Tabla", master);
			Animacija(g.Tabla, "AnimacijaZaTablu");
			g.Tatko = Novi("Tatko", g.Tabla).transform;
			// Eight row parents at y = -6.225 + 1.98 * i, so row 0 is at -6.225 and row 7 at
			// 7.635.
			g.TatkoLinija = new Transform[8];
			for (int i = 0; i < 8; i++)
			{
				g.TatkoLinija[i] = Novi("Linija" + i, g.Tatko.gameObject).transform;
				g.TatkoLinija[i].position = new Vector3(0.3f, -6.225f + 1.98f * i, 0);
			}
			g.ParentZaTackice = Novi("Tackice", g.Tabla).transform;
			g.TatkoZaKombinaciju = Novi("Kombinacija", g.Tabla);
			GameObject ok = Novi("TatkoOK", g.Tabla);
			ok.transform.position = new Vector3(0.2f, -4.925f, 0);
			g.DugmeOK = Dugme("DugmeOK", ok, false);
			// With TatkoOK at unit scale this puts the button at (-2.86, -6.225), the height of
			// row 0.
			g.DugmeOK.transform.localPosition = new Vector3(-3.06f, -1.3f, 0);
			for (int i = 0; i < 6; i++)
			{
				g.dugmiciboje[i] = Dugme(Boje[i], g.Tabla);
				// Six buttons at x = -3.75 + 1.5 * i, from -3.75 to 3.75, along y -7.5 below the
				// rows.
				g.dugmiciboje[i].transform.position = new Vector3(-3.75f + 1.5f * i, -7.5f, 0);
				g.prefabovi[i] = Motor.Prefab(Novi("Loptica" + Boje[i]));
				g.prefabovi[i].AddComponent<BoxCollider>();
			}
			g.CrnaTackaPrefab = Motor.Prefab(Novi("CrnaTacka"));
			g.BelaTackaPrefab = Motor.Prefab(Novi("BelaTacka"));
			g.DugmePauza = Dugme("DugmePauza", master);
			g.DugmePauza.transform.position = new Vector3(4.3f, 7.6f, 0);
			t[0] = Tekst("TekstSkor", master);
			g.skor = Tekst("Skor", master);
			g.ScoreText = Tekst("ScoreText", master);
			g.HighScoreText = Tekst("HighScoreText", master);
			g.YouWon = Novi("YouWon", master, false);
			g.YouLost = Novi("YouLost", master, false);
			// the explanation over the board: the first tap only closes it
			GameObject obj = Zastor("Objasnjenje", master, -1);
			Skripta<ObjashnjenjeMaster>(obj);
			t[15] = Tekst("Tekst", obj);

			// The pause screen starts hidden; its three buttons are moved by Ispred to z -2, in
			// front of the holder's own collider at z -1, so a tap reaches them before the holder.
			g.HolderPauza = Zastor("HolderPauza", master, -1, false);
			PauseScript p = Skripta<PauseScript>(g.HolderPauza);
			p.KlikZvuk = Izvor(g.HolderPauza, "klik");
			p.HUD = g.Tabla;
			p.loaderGame = loader;
			t[18] = Tekst("Naslov", g.HolderPauza);
			t2[0] = Tekst("Tekst", Ispred(Dugme("Restart", g.HolderPauza)));
			t2[2] = Tekst("Tekst", Ispred(Dugme("Quit", g.HolderPauza)));
			t2[4] = Tekst("Tekst", Ispred(Dugme("Resume", g.HolderPauza)));
			Popuni(p);

			// Both end screens come from Kraj. KrajHolder adds the Ukupno label, and KrajHolder2
			// adds the Kod label and a second text on its Restart.
			g.KrajHolder = Kraj("KrajHolder", master, loader);
			t[19] = Tekst("Naslov", g.KrajHolder); t[22] = Tekst("Ukupno", g.KrajHolder);
			t[1] = Tekst("TekstSkor", g.KrajHolder); t[3] = Tekst("TekstBest", g.KrajHolder);
			// Find("Restart") and Find("Quit") depend on the button names Kraj gives.
			t[23] = Tekst("Tekst", g.KrajHolder.transform.Find("Restart").gameObject);
			t2[3] = Tekst("Tekst", g.KrajHolder.transform.Find("Quit").gameObject);
			g.KrajHolder2 = Kraj("KrajHolder2", master, loader);
			t[20] = Tekst("Naslov", g.KrajHolder2); t[21] = Tekst("Kod", g.KrajHolder2);
			t[2] = Tekst("TekstSkor", g.KrajHolder2); t[4] = Tekst("TekstBest", g.KrajHolder2);
			t2[1] = Tekst("Tekst", g.KrajHolder2.transform.Find("Restart").gameObject);
			t[24] = Tekst("Tekst2", g.KrajHolder2.transform.Find("Restart").gameObject);
			g.ChallengeHolder = Novi("ChallengeHolder", master, false); t[25] = Tekst("Tekst", g.ChallengeHolder);
			g.HolderSubmitScore = Novi("HolderSubmitScore", master, false); t[26] = Tekst("Tekst", g.HolderSubmitScore);
			g.HolderRate = Novi("HolderRate", master, false); t[27] = Tekst("Tekst", g.HolderRate);
			Popuni(g);

			// The label scripts are created last, after every slot of t and t2 has been filled.
			XMLMastermind x = Skripta<XMLMastermind>(Novi("XMLMastermind"));
			x.Tekstovi = t;
			Popuni(x);
			XMLMastermind2 x2 = Skripta<XMLMastermind2>(Novi("XMLMastermind2"));
			x2.Tekstovi = t2;
			Popuni(x2);
		}

		// a holder in front of the board that takes every tap on the screen behind its buttons
		static GameObject Zastor(string ime, GameObject roditelj, float z, bool aktivan = true)
		{
			GameObject g = Novi(ime, roditelj, aktivan);
			// The collider is 16 tall, the full view height for orthographicSize 8, centred at x 0
			// and y 0.
			g.AddComponent<BoxCollider>().size = new Vector3(10, 16, 0.1f);
			g.transform.position = new Vector3(0, 0, z);
			return g;
		}
		static GameObject Ispred(GameObject dugme)
		{
			// This keeps x and y and sets the world z to -2, one step in front of a Zastor at z
			// -1.
			Vector3 p = dugme.transform.position;
			dugme.transform.position = new Vector3(p.x, p.y, -2);
			return dugme;
		}
		// an end screen: the shared KrajIgrice with Restart, Quit and the leaderboard
		static GameObject Kraj(string ime, GameObject roditelj, GameObject loader)
		{
			// The screen starts hidden at z -1, and its Restart, Quit and LeaderBoardSve buttons
			// are moved to z -2.
			GameObject g = Zastor(ime, roditelj, -1, false);
			KrajIgrice k = Skripta<KrajIgrice>(g);
			k.KojaIgrica = 5;
			k.KlikZvuk = Izvor(g, "klik");
			k.loaderGame = loader;
			Ispred(Dugme("Restart", g)); Ispred(Dugme("Quit", g)); Ispred(Dugme("LeaderBoardSve", g));
			Popuni(k);
			return g;
		}
	}
}
