/*
 * Pressing J steps to the next entry of ImenaLok, saves that name under the jezik preference, then
 * calls JezikSkripta.PromeniJezik.
 */
using UnityEngine;

public class PromenaJezika : MonoBehaviour 
{
	public xmlParser JezikSkripta;
	private string[] ImenaLok = new string[]
	{
		"Engleski",			// 0
		"Francuski",		// 1
		"Spanski",			// 2
		"Ruski",			// 3
		"Nemacki",			// 4
		"Portugalski",		// 5
		"Arapski",			// 6
		"Holandski",		// 7
		"Srpski",			// 8
		"Hrvatski",			// 9
		"Malezijski",		// 10
		"Turski",			// 11
		"Italijanski",		// 12
		"Indonezanski",		// 13
		"Vietnamski",		// 14
		"Grcki",			// 15
		"Danski",			// 16
		"Tajlandski",		// 17
		"Poljski"			// 18
	};
		
	/// <summary>
	/// Starts at -1 so the first press selects index 0. It is not read from the saved preference,
	/// so cycling always begins at entry 0.
	/// </summary>
	int BrojJezik = -1;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.J))
		{
			BrojJezik++;
			// Wraps after the last entry: index 18 is followed by 0.
			if(BrojJezik == ImenaLok.Length)
				BrojJezik = 0;
			
			PlayerPrefs.SetString("jezik",ImenaLok[BrojJezik]);
			JezikSkripta.PromeniJezik();
		}
	}
}
