/*
 * Confirmation pop-up after a rewarded video. Each enable adds one potion to the BrojPotions
 * preference and pauses the game like the offer pop-up. OKDuggme, WatchVideoCloseDuggme and Escape
 * all just play sound 0 and close it.
 */
using UnityEngine;

public class WatchedVideoDijalog : MonoBehaviour 
{
	string rez;
	public Camera HUDCamera;
	public ZvuciSve pustiZvuk;
	public static bool Rate = false;
	
	void Start () 
	{
	
	}
	
	void OnEnable()
	{
		// With no saved value the count starts from 1, so the first enable stores 2. Every
		// reactivation grants one more.
		int BrojPotions = PlayerPrefs.GetInt("BrojPotions", 1);
		BrojPotions++;
		PlayerPrefs.SetInt("BrojPotions", BrojPotions);
			KontrolaMacke.aktivnidodatniekrani = true;
			Time.timeScale = 0;
	}
	
	void OnDisable()
	{
		Time.timeScale = 1;
		KontrolaMacke.aktivnidodatniekrani = false;
	}
		
	
	void Update () 
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			gameObject.SetActive(false);
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct( Input.mousePosition);
			if(rez != string.Empty)
			{
				
			}
		}
		else if(Input.GetMouseButtonUp(0) && rez != string.Empty)
		{
			string result = RaycastFunct( Input.mousePosition);
			// Same press/release match: only a release on the pressed object acts.
			if(rez == result)
			{
				if(result == "OKDuggme")
				{
					pustiZvuk.PustiZvuk(0);
					gameObject.SetActive(false);
				}
				else if(result == "WatchVideoCloseDuggme")
				{
					pustiZvuk.PustiZvuk(0);
					gameObject.SetActive(false);
				}

			}

		}
	}
	
	
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		
	}
	
	
	string RaycastFunct( Vector3 tach )
	{
		RaycastHit hit1;
		
		Ray rey = HUDCamera.ScreenPointToRay( tach + Vector3.forward*4.71f );
		// Ray from the HUD camera, limited to 30 units; a miss returns an empty string.
		if (Physics.Raycast( rey, out hit1, 30)) 
		{
			return hit1.transform.name;
		}
		
		return string.Empty;
	}
	
	
	

}
