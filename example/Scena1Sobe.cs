// Scene 1's rooms, by glavniEkran's room number (the index of SobePozadine, SobeDugmiciEkrani, AktivnaStanja):
// 0 living room, 1 bedroom, 2 wardrobe, 3 kitchen, 4 bathroom, 5 (none), 6 music, 7 rock-paper-scissors, 8 piano,
// 9-12 decorating the living room, bathroom, kitchen, bedroom. A room is its place (SobePozadine: what is in it)
// and its screen (SobeDugmiciEkrani: its buttons).
using System;
using System.Reflection;
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static partial class Scena1
	{
		/// <summary>
		/// Sobe fills these from Materijal and Uredjenje reads them for DressSoba1. Uredjenje has
		/// to run after Sobe, or the living-room decorating screen gets null for both materials.
		/// </summary>
		static Material zidSobe, podSobe;

		/// <summary>
		/// Both 13-slot arrays are allocated here, so Sobe must run before Garderoba and Uredi.
		/// Those two write screens 2 and 9-12 into these same arrays, and a later Sobe would
		/// replace their entries with null. Povrsine also reads the place names stored here.
		/// </summary>
		static void Sobe()
		{
			GameObject[] poz = g.SobePozadine = new GameObject[13], ekr = g.SobeDugmiciEkrani = new GameObject[13];
			// Four dress buttons are stored by room order rather than by name. Slot 0 is the
			// living room, 1 the bedroom, 2 the kitchen (DugmeDress4) and 3 the bathroom
			// (DugmeDress3).
			g.DugmiciZaDress = new GameObject[4];

			poz[0] = Novi("GameRoom");
			sobaZaIgru igra = S<sobaZaIgru>(poz[0]);
			DressUpPocetak pocetak = S<DressUpPocetak>(poz[0]);
			// The same two materials go into the static fields, so the decorating screen later
			// shares them with the living room.
			pocetak.ZidMat = zidSobe = Materijal("ZidSobe");
			pocetak.PodMat = podSobe = Materijal("PodSobe");
			Na("TVDugence", poz[0], -1.4f, 1.7f, -1);
			km.TvEkran = Novi("TvEkran", poz[0]);
			ekr[0] = Novi("SobaIgraDugmici");
			igra.kovceg = D("KovcegDuggme", ekr[0], false);
			// This needs DugmiciLevo to be built already, with at least eight entries.
			igra.DugmeMini = g.DugmiciLevo[7];
			g.DugmiciZaDress[0] = D("DugmeDress1", ekr[0], false);

			// Apart from the living room's place and screen, every place and screen in Sobe is
			// created with the false flag.
			poz[1] = Novi("SpavanjeRoom", null, false);
			S<spavacaSoba>(poz[1]).spavanjeEfekat = g.SpavanjeGame;
			Na("Krevet", poz[1], -1.4f, 1.7f, -1);
			g.ZatamniSpavanje = Slika(Novi("ZatamniSpavanje", poz[1], false));
			g.SvetloEfekat = Novi("SvetloEfekat", poz[1]);
			ekr[1] = Novi("SpavacaSobaDugmici", null, false);
			GameObject lampa = D("DuggmeSpavanje", ekr[1]);
			// Index 0 is the lit bulb, created without the flag, and index 1 is the unlit one,
			// created with it.
			g.SijalicaOnOFF = new[] { Novi("SijalicaOn", lampa), Novi("SijalicaOff", lampa, false) };
			g.DugmiciZaDress[1] = D("DugmeDress2", ekr[1], false);
			g.potionsText = Tekst("potionsText", ekr[1]);
			L(107, ekr[1], "PotionSavet");
			L(108, ekr[1], "Potions");
			g.RukaLampa = Novi("RukaLampa", ekr[1], false);
			L(90, g.RukaLampa);

			poz[2] = Novi("DressUpSoba", null, false);

			poz[3] = Novi("Kuhinja", null, false);
			kuhinja kuh = S<kuhinja>(poz[3]);
			Na("Toster", poz[3], -1.4f, 1.7f, -1);
			Na("SholjaColl", poz[3], 1.4f, 1.7f, -1);
			km.HolderHranaSve = Novi("HranaSve", poz[3]).transform;
			string[] slotovi = { "PrviSlot", "DrugiSlot", "TreciSlot" };
			kuh.slotovi = new GameObject[3];
			// One pass per conveyor slot. The slots line up in the same order as the names in
			// slotovi.
			for (int s = 0; s < 3; s++)
			{
				// a plate on the conveyor and its 17 places: child 1 is the plate itself, 16 the pepper, the rest foods
				GameObject slot = kuh.slotovi[s] = Novi(slotovi[s], km.HolderHranaSve.gameObject, false);
				// The slots are spaced 2.28 apart along x: slot 0 is at -0.4, slot 1 at 1.88 and
				// slot 2 at 4.16.
				slot.transform.position = new Vector3(-0.4f + 2.28f * s, -0.9f, -1.5f);
				for (int h = 0; h < 17; h++)
				{
					// The continue keeps the plate out of the shared food position below.
					if (h == 1) { Novi("Tanjir", slot); continue; }
					// Names are built from the index and the slot. For example, s = 1 gives
					// "Hrana3DrugiSlot" for h = 3 and "HranaDrugiSlot777" for h = 16. All sixteen
					// food children sit at the same local point.
					Na(h == 16 ? "Hrana" + slotovi[s] + "777" : "Hrana" + h + slotovi[s], slot, 0, 0, 0, false).transform.localPosition = new Vector3(0, 0.489f, -0.5f);
				}
				S<SlotScript>(slot);
				S<slotHranaRandom>(slot);
				kuhinjaHrana nova = S<kuhinjaHrana>(slot);
				// Added disabled, so its Update and other per-frame callbacks do not run until
				// something enables it.
				nova.enabled = false;
				nova.efekat = Novi("EfekatHrane", slot, false);
			}
			ekr[3] = Novi("KuhinjaDugmici", null, false);
			g.DugmiciZaDress[2] = D("DugmeDress4", ekr[3], false);
			L(64, Novi("KuhinjaOblacic", ekr[3], false));

			poz[4] = Novi("Kupatilo", null, false);
			Kupatilo kup = S<Kupatilo>(poz[4]);
			kup.VrataCela = Na("Vrata", poz[4], -0.556f, 2.4f, -1).transform;
			km.VrataAnim = kup.VrataCela.gameObject.AddComponent<Animator>();
			Na("Slavina", poz[4], 2.1f, 2.4f, -1);
			kup.Tus = Na("Tus", poz[4], 1.4f, 1.7f, -2);
			kup.vodaTus = Novi("VodaTus", kup.Tus, false);
			kup.vodaTus.transform.localPosition = new Vector3(0, -0.8f, 0);
			kup.vodaTus.AddComponent<ParticleSystem>().Domet = new Vector3(0.4f, 1.6f, 2.5f);   // the water falls below the shower head
			S<TusPar>(kup.vodaTus);
			kup.Sundjer = Na("Sundjer", poz[4], -1.4f, 1, -1.5f);   // at the depth of the pet's bath trigger TeloKupanje (the pet in the bathroom)
			Animacija(kup.Sundjer, "sundjer");
			// A kinematic body lets the sponge's collider report contacts while physics never
			// pushes it around.
			kup.Sundjer.AddComponent<Rigidbody>().isKinematic = true;
			kup.pena = Motor.Prefab(Na("Pena", null, 0, 0, 0));
			kup.pena.tag = "penatag";
			S<proveraKolizijePena>(kup.pena);
			kup.mehurici = Motor.Prefab(Novi("Mehurici"));
			S<ugasiMehurice>(kup.mehurici).vreme = 2;
			kup.celaMacka = cela;
			kup.deloviTutorijala = Niz("KupanjeTutorijal", 4, poz[4], false, false);
			ekr[4] = Novi("KupatiloDugmici", null, false);
			g.DugmiciZaDress[3] = D("DugmeDress3", ekr[4], false);
			g.RukaSundjer = Novi("RukaSundjer", ekr[4], false);
			L(63, g.RukaSundjer);
			L(65, Novi("OblacicKupanje", ekr[4], false));

			// Room 5 gets an empty place and screen, so index 5 of both arrays is never null.
			poz[5] = Novi("Soba5", null, false);
			ekr[5] = Novi("Soba5Dugmici", null, false);

			poz[6] = Novi("SobaMuzika", null, false);
			ekr[6] = Novi("MuzickaSoba", null, false);
			S<musicEkran>(ekr[6]);
			D("DugmeBackCarols", ekr[6]);
			D("ColCarrols", ekr[6]);
			DL("DugggmePesmaAktivna", ekr[6], 66);
			g.StrelicaPadajuci = Novi("StrelicaPadajuci", ekr[6]).transform;
			GameObject padajuci = Novi("Padajuci", ekr[6]);
			g.PadajuciAnim = padajuci.AddComponent<Animator>();
			g.Pesmica = new AudioSource[6];
			// Six songs: button DugmePesma(i+1) takes label 46+i, which covers 46-51, and
			// Pesmica[i] plays "pesma(i+1)".
			for (int i = 0; i < 6; i++)
			{
				DL("DugmePesma" + (i + 1), padajuci, 46 + i);
				g.Pesmica[i] = Izvor(ekr[6], "pesma" + (i + 1), 60);
			}
			g.ImePesme = L(52, ekr[6], "ImePesme");

			poz[7] = Novi("SobaPKM", null, false);
			ekr[7] = Novi("PapirKamenMakaze", null, false);
			PapirKamenMakaze pkm = S<PapirKamenMakaze>(ekr[7]);
			D("DugmeBackPKM", ekr[7]);
			pkm.PKMDugmici = Novi("PKMDugmici", ekr[7]);
			foreach (string s in new[] { "PapirDugme", "KamenDugme", "MakazeDugme" }) D(s, pkm.PKMDugmici);
			pkm.IgracIkonice = Niz("IgracIkonica", 3, ekr[7], false, false);
			pkm.KucheIkonice = Niz("MackaIkonica", 3, ekr[7], false, false);
			pkm.Slushanje = km.SlushanjeObjekat;
			pkm.KontrolaMackeGame = km.gameObject;
			pkm.KucheAnim = mackaAnim;

			poz[8] = Novi("SobaKlavir", null, false);
			ekr[8] = Novi("SviranjeSoba", null, false);
			SviranjeSoba klavir = S<SviranjeSoba>(ekr[8]);
			D("CloseSviranjeDuggme", ekr[8]);
			klavir.HolderPiano = Novi("HolderPiano", ekr[8]).transform;
			// The three note arrays share index n: NoteAktivne[n], NoteNeaktivne[n] and Note[n]
			// all belong to key Nota(n+1).
			klavir.NoteAktivne = new GameObject[8];
			klavir.NoteNeaktivne = new GameObject[8];
			klavir.Note = new AudioSource[8];
			for (int n = 0; n < 8; n++)
			{
				GameObject nota = D("Nota" + (n + 1), klavir.HolderPiano.gameObject);
				// Each key starts with its released child showing and its pressed child created
				// with the false flag.
				klavir.NoteAktivne[n] = Novi("Pritisnuta", nota, false);
				klavir.NoteNeaktivne[n] = Novi("Pustena", nota);
				klavir.Note[n] = Izvor(nota, "nota" + (n + 1));
			}
			klavir.gradientPar = new Gradient();
			klavir.DugmiciGlavni = dugmiciGlavni;
			klavir.Slushanje = km.SlushanjeObjekat;
			klavir.KontrolaMacke = km.gameObject;
			klavir.KucheAnim = mackaAnim;
			Ispred(ekr[8], -3);

			// Only the places for 9-12 are made here. Their screens come from Uredi.
			for (int i = 9; i < 13; i++) poz[i] = Novi("SobaUredjenje" + i, null, false);
		}

		// room 2, the wardrobe (dressUp): glasses, fur and outfit, with their level locks
		static void Garderoba()
		{
			// This fills screen slot 2, the one Sobe leaves empty.
			GameObject du = g.SobeDugmiciEkrani[2] = Novi("DressUp");
			dressUp d = S<dressUp>(du, "Linije", 0, "Tacke", 0);
			string[] tabovi = { "NaocareDuggme", "SkinDuggme", "OutfitDuggme" };
			d.BeliDugmici = new GameObject[3];
			d.PlaviDugmici = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				// The inline array picks each tab's label by index: 53 for glasses, 55 for fur and
				// 58 for outfit.
				GameObject tab = DL(tabovi[i], du, new[] { 53, 55, 58 }[i]);
				d.BeliDugmici[i] = Novi("Beli", tab);
				// Each tab holds a white child that starts shown and a blue child created with the
				// false flag.
				d.PlaviDugmici[i] = Novi("Plavi", tab, false);
			}
			L(56, du, "Naslov");
			L(57, du, "NaslovSenka");
			d.DugmiciSelect = Izbor(du, 60, 59);
			// Index 2 of Izbor's result is the locked button, so both lock labels hang there.
			L(61, d.DugmiciSelect[2]);
			d.ZakljucanoDoLevel = L(83, d.DugmiciSelect[2], "ZakljucanoDoLevel");
			// This needs DugmiciDole to hold at least five entries.
			d.DugmeDresss = g.DugmiciDole[4].transform;
			d.DugmiciGlavni = dugmiciGlavni;
			d.NewStuff = Slika(Novi("NewStuff", du, false));
			d.Efekti = Niz("Efekat", 2, macka, false, false);
			d.Naocare = g.naocare;
			d.Odelo = g.Odelo;
			// The pet's outfit renderer uses the very material handed to dressUp, so changes to
			// that material show on the pet.
			Novi("Odelo", macka).AddComponent<MeshRenderer>().sharedMaterial = g.Odelo;
			foreach (GameObject n in g.naocare) Slika(n);
			d.DiamondEfekat = Novi("DiamondEfekat", macka, false);
			d.buyEkran = g.buyEkran;
			Ispred(du, -3);
		}

		// rooms 9-12, decorating: each screen hides the pet (CeloKuche) and the main buttons while it is open
		// the new level's wall prize is tiled as the living room's walls, its door prize coloured as the bathroom's doors
		static void Uredjenje(LevelKontroler level)
		{
			// Arguments 95, 99 and 84 become the labels for the selected, select and locked
			// buttons. The name/length pairs after the parts list size the tiling arrays.
			DressSoba1 soba = Jedan(Uredi<DressSoba1>("DressSoba1", 9, 95, 99, 84, new[] { "ZidDuggme", "PodDuggme", "TepihDuggme" }, "TilingXZid", 20, "TilingYZid", 20, "TilingXPod", 10, "TilingYPod", 10));
			soba.ZidMat = zidSobe;
			soba.PodMat = podSobe;
			// The wall and floor materials keep zidSobe and podSobe because they are already set.
			// They are shown in both the living room (0) and room 9.
			Povrsine(soba, 0, 9);
			// This must follow Uredi, which creates the tiling arrays. Both ratio lists come out
			// as 20 floats: 1, 2, 3, 4, 1, 2 and so on.
			level.OdnosXZidovi = Array.ConvertAll(soba.TilingXZid, x => (float)x);
			level.OdnosYZidovi = Array.ConvertAll(soba.TilingYZid, y => (float)y);
			DressUpKupatila kupatilo = Uredi<DressUpKupatila>("DressUpKupatila", 10, 97, 101, 86, new[] { "ZidDuggme", "PodDuggme", "VrataDuggme", "TepihDuggme" }, "TilingXZid", 20, "TilingYZid", 20, "TilingXPod", 10, "TilingYPod", 10);
			// the doors' colours the scene holds (picked here)
			level.Boje = kupatilo.Boje = new Color32[] { Color.white, Color.red, Color.green, Color.blue, Color.yellow, Color.cyan, Color.magenta, new Color(1, 0.5f, 0), new Color(0.6f, 0.4f, 0.2f), Color.black };
			// The bathroom is place 4, and its decorating place is 10.
			Povrsine(kupatilo, 4, 10);
			Povrsine(Uredi<DressUpKuhinja>("DressUpKuhinja", 11, 96, 100, 85, new[] { "ZidDuggme", "StoDuggme" }, "TilingXZid", 20, "TilingYZid", 20, "TilingXSto", 16, "TilingYSto", 16), 3, 11);
			Povrsine(Uredi<DressUpSpavaca>("DressUpSpavaca", 12, 98, 102, 87, new[] { "ZidDuggme", "StoDuggme" }, "TilingXZid", 20, "TilingYZid", 20, "TilingXPosteljina", 14, "TilingYPosteljina", 14), 1, 12);
		}
		// the surfaces a screen dresses (its Material fields), each seen in the room (kuca) and in its decorating room (soba)
		static void Povrsine(MonoBehaviour s, int kuca, int soba)
		{
			// Only public fields are scanned, and any of type Material counts as a surface.
			foreach (FieldInfo f in s.GetType().GetFields())
			{
				if (f.FieldType != typeof(Material)) continue;
				// Materials that are already set are kept. A null field gets a new one named from
				// the room's place name plus the field name, for example "Kupatilo" followed by
				// the field's name.
				Material m = (Material)f.GetValue(s) ?? Materijal(g.SobePozadine[kuca].name + f.Name);
				f.SetValue(s, m);
				// One material feeds two renderers, one in the room and one in its decorating
				// room, so a change shows in both. If kuca equals soba, two objects land in the
				// same place.
				foreach (int i in new[] { kuca, soba }) Novi(m.name, g.SobePozadine[i]).AddComponent<MeshRenderer>().sharedMaterial = m;
			}
		}
		static T Uredi<T>(string ime, int soba, int izabrano, int izaberi, int zakljucano, string[] delovi, params object[] duzine) where T : MonoBehaviour
		{
			// This writes the screen into slot soba, which Sobe leaves null for 9-12.
			GameObject s = g.SobeDugmiciEkrani[soba] = Novi(ime);
			T skripta = S<T>(s, duzine);
			// the patterns' tiling the scene holds (values picked here): 1 to 4 repeats by the pattern's number
			for (int i = 0; i + 1 < duzine.Length; i += 2)
			{
				// The loop steps over name/length pairs. A trailing unpaired entry is skipped by
				// the i + 1 < Length test.
				FieldInfo f = typeof(T).GetField((string)duzine[i]);
				// Names in the pairs that do not start with Tiling get no array here.
				if (!f.Name.StartsWith("Tiling")) continue;
				Array a = Array.CreateInstance(f.FieldType.GetElementType(), (int)duzine[i + 1]);
				// Values cycle 1 to 4 by index. A length of 20 gives 1, 2, 3, 4 five times, each
				// converted to the field's element type.
				for (int k = 0; k < a.Length; k++) a.SetValue(Convert.ChangeType(1 + k % 4, f.FieldType.GetElementType()), k);
				f.SetValue(skripta, a);
			}
			GameObject[] plavi = new GameObject[delovi.Length];
			// Each part button gets one blue child created with the false flag, and plavi keeps
			// the same order as delovi.
			for (int i = 0; i < delovi.Length; i++) plavi[i] = Novi("Plavi", D(delovi[i], s), false);
			GameObject[] izbor = Izbor(s, izabrano, izaberi);
			Polja(skripta, "DugmiciSelect", izbor, "PlaviDugmici", plavi, "ZakljucanoDoLevel", L(zakljucano, izbor[2], "ZakljucanoDoLevel"),
				"CeloKuche", cela, "DugmiciGlavni", dugmiciGlavni, "NewStuff", Slika(Novi("NewStuff", s, false)));
			Ispred(s, -3);
			return skripta;
		}
		// an image (glasses, a NEW badge): a renderer with a placeholder texture named by the object
		static GameObject Slika(GameObject o)
		{
			// Every call makes its own 2x2 texture and material, both named after the object, so
			// no two images share a material.
			o.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = o.name, mainTexture = new Texture2D(2, 2) { name = o.name } };
			return o;
		}
		// the arrows, close, and the three state buttons (DugmiciSelect: selected, select, locked) every dress-up screen has
		static GameObject[] Izbor(GameObject s, int izabrano, int izaberi)
		{
			D("StrelicaLevoDuggme", s);
			D("StrelicaDesnoDuggme", s);
			D("CloseDuggme", s);
			// The order is fixed: 0 is selected, 1 is select and 2 is locked. Garderoba and Uredi
			// rely on index 2 for the lock label.
			return new[] { DL("SveSelektovanoDuggme", s, izabrano), DL("OtkljucanoDuggme", s, izaberi), D("ZakljucanoDuggme", s) };
		}
	}
}
