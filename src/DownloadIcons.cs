/*
 * Asks the Komunikacija object to run ProveriDownload on enable and each time the app resumes.
 * PodesiIkonice then sets each icon from one character per slot.
 */
using UnityEngine;

public class DownloadIcons : MonoBehaviour 
{ 
	public GameObject[] DecaIkonice;
	
	void OnEnable () 
	{
		GameObject.Find("Komunikacija").SendMessage("ProveriDownload");
	}
	
	void OnApplicationPause(bool paused)
	{
		if(paused == false)
		{
			GameObject.Find("Komunikacija").SendMessage("ProveriDownload");
		}
	}
	
	
	/// <summary>
	/// Character i of poruka drives DecaIkonice[i]: 'i' hides the icon and anything else shows it.
	/// For example, "ixi" hides 0 and 2 and shows 1. poruka must be at least as long as the array.
	/// </summary>
	public void PodesiIkonice(string poruka)
	{
		for(int i=0; i<DecaIkonice.Length; i++)
		{
			if(poruka[i] == 'i')
			{
				DecaIkonice[i].SetActive(false);
			}
			else
			{
				DecaIkonice[i].SetActive(true);
			}
		}
	}
	

	
}
