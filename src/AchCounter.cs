using UnityEngine;

// broji koliko puta je igrana koja mini igrica i otkljucava njen achievement kad se dostigne broj igranja
public class AchCounter : MonoBehaviour
{
	const int PotrebnoIgranja = 10;

	public void PovecajFlappy()
	{
		Povecaj("AchFlappy", 0);
	}

	public void PovecajFood()
	{
		Povecaj("AchFood", 1);
	}

	public void PovecajSpikes()
	{
		Povecaj("AchSpikes", 2);
	}

	public void PovecajJump()
	{
		Povecaj("AchJump", 3);
	}

	void Povecaj(string kljuc, int ach)
	{
		int broj = PlayerPrefs.GetInt(kljuc) + 1;
		PlayerPrefs.SetInt(kljuc, broj);
		if (broj >= PotrebnoIgranja)
		{
			GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().OtkljucajAch(ach);
		}
	}
}
