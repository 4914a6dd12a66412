using UnityEngine;

// The Start object of the tic-tac-toe: the statistics screen's totals of both modes and their reset.
public class IksOksStatistika : MonoBehaviour {

	public TextMesh[] Rezultati;	// 0-2 one player (X, O, draws), 3-5 two players
	public GameObject[] Igre;		// Manager2P and Singleplayer, to load the totals again

	private string[] kljucevi = { "brojPobedaXSingle", "brojPobedaOSingle", "brojNeresenoSingle",
		"brojPobedaXMulti", "brojPobedaOMulti", "brojNeresenoMulti" };

	void PrikaziStatistiku () {
		for (int i = 0; i < 6; i++)
			Rezultati[i].text = PlayerPrefs.GetInt (kljucevi[i]).ToString ();
	}

	void ResetujStatistiku1 () {
		Obrisi (0);
	}

	void ResetujStatistiku2 () {
		Obrisi (3);
	}

	void Obrisi (int prvi) {
		for (int i = prvi; i < prvi + 3; i++)
			PlayerPrefs.SetInt (kljucevi[i], 0);
		PrikaziStatistiku ();
		for (int i = 0; i < Igre.Length; i++)
			Igre[i].SendMessage ("UcitajStatistiku", SendMessageOptions.DontRequireReceiver);
	}
}
