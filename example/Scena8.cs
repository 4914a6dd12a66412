// Scene 8 (tic-tac-toe): the two-player board (Manager2P), the one-player game (Manager1P on Singleplayer),
// the statistics screen (StatsSkripta, with Start and GLAVNI) and the labels (IksOksXML).
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena8
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
			GameObject glavni = Novi("GLAVNI");
			AudioSource klik = Izvor(glavni, "klik");

			// the board: fields to tap, the X and O marks on them, the eight lines
			GameObject tabla = Novi("Multiplayer");
			Manager2P m = Skripta<Manager2P>(tabla);
			m.zvukPotez = Izvor(tabla, "potez");
			m.DugmeZvuk = klik;
			m.PoljaXPolja = new GameObject[9];
			m.PoljaYPolja = new GameObject[9];
			for (int i = 0; i < 9; i++)
			{
				Vector3 p = new Vector3(-1.5f + i % 3 * 1.5f, 1.5f - i / 3 * 1.5f, 0);
				GameObject polje = Dugme("Polje" + i);
				polje.transform.position = p;
				polje.GetComponent<BoxCollider>().size = new Vector3(1.4f, 1.4f, 0.2f);
				m.PoljaXPolja[i] = Znak("X" + i, "X", null, p);
				m.PoljaYPolja[i] = Znak("O" + i, "O", null, p);
			}
			m.Linije = new GameObject[8];
			for (int i = 0; i < 8; i++) m.Linije[i] = Znak("Linija" + i, new[] { "-", "-", "-", "|", "|", "|", "\\", "/" }[i], null, Vector3.zero);
			m.TurnZnakX = Znak("TurnZnakX", "X", null, new Vector3(-1, 3, 0));
			m.TurnZnakY = Znak("TurnZnakY", "O", null, new Vector3(1, 3, 0));

			// the message over the board (it takes the taps meant for the fields): "X Wins!", "O Wins!" or the draw
			m.Poruka = Novi("Poruka", null, false);
			m.Poruka.AddComponent<BoxCollider>().size = new Vector3(4.5f, 4.5f, 0.2f);
			m.Poruka.transform.position = new Vector3(0, 0, -1);
			m.PorukaX = Znak("PorukaX", "X", m.Poruka, Vector3.zero);
			m.PorukaY = Znak("PorukaY", "O", m.Poruka, Vector3.zero);
			m.PobedioText = Novi("PobedioText", m.Poruka);
			m.NereshenoText = Novi("NereshenoText", m.Poruka);

			// the top bars of the two modes: totals, the mode button
			m.GornjiMulti = Novi("GornjiMulti");
			m.Rezultati = Rezultati("Multi", m.GornjiMulti);
			GameObject dugme1 = Dugme("1PL", m.GornjiMulti);
			m.SingleGornji = Novi("SingleGornji", null, false);
			GameObject dugme2 = Dugme("2PL", m.SingleGornji);
			m.Singleplayer = Novi("Singleplayer", null, false);
			Manager1P s = Skripta<Manager1P>(m.Singleplayer);
			s.Tabla = m;
			s.Rezultati = Rezultati("Single", m.SingleGornji);
			GameObject exit = Dugme("ExitDugme");
			GameObject stats = Dugme("StatsDugme");
			m.loaderGame = Novi("loaderGame", null, false);

			// the statistics screen over the game, its background stops taps to the board
			GameObject ekran = Novi("Statistika", null, false);
			Skripta<StatsSkripta>(ekran);
			GameObject pozadina = Novi("PozadinaStatistike", ekran);
			pozadina.AddComponent<BoxCollider>().size = new Vector3(6, 10, 0.2f);
			pozadina.transform.position = new Vector3(0, 0, -1);
			GameObject zatvori = Dugme("CloseStats", ekran);
			GameObject reset1 = Dugme("DugmeReset1Play", ekran);
			GameObject reset2 = Dugme("DugmeReset2Play", ekran);
			foreach (GameObject d in new[] { zatvori, reset1, reset2 }) d.transform.position += new Vector3(0, 0, -2);
			IksOksStatistika st = Skripta<IksOksStatistika>(Novi("Start"));
			st.Rezultati = new TextMesh[6];
			for (int i = 0; i < 6; i++) st.Rezultati[i] = Tekst("Statistika" + (i < 3 ? "1P" : "2P") + "XON"[i % 3], ekran);
			st.Igre = new[] { tabla, m.Singleplayer };
			IksOksEkrani e = Skripta<IksOksEkrani>(glavni);
			e.Statistika = ekran;
			e.DugmeZvuk = klik;

			// the labels: mode buttons, message, reset buttons, "Draws" in both bars, statistics
			IksOksXML xml = Skripta<IksOksXML>(Novi("IksOksXML"));
			GameObject[] natpisi = { dugme1, dugme2, m.PobedioText, m.NereshenoText, reset1, reset2,
				Novi("NeresenoMulti", m.GornjiMulti), Novi("NeresenoSingle", m.SingleGornji), stats };
			xml.Tekstovi = new TextMesh[9];
			for (int i = 0; i < 9; i++) xml.Tekstovi[i] = natpisi[i].AddComponent<TextMesh>();
			Popuni(xml);
		}

		static GameObject Znak(string ime, string znak, GameObject roditelj, Vector3 p)
		{
			TextMesh t = Tekst(ime, roditelj, false);
			t.text = znak;
			t.transform.position = p;
			return t.gameObject;
		}

		static TextMesh[] Rezultati(string mod, GameObject roditelj)
		{
			return new[] { Tekst("PobedeX" + mod, roditelj), Tekst("PobedeO" + mod, roditelj), Tekst("Nereseno" + mod + "Broj", roditelj) };
		}
	}
}
