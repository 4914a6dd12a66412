/*
 * Modal offer pop-up: while it is active it raises KontrolaMacke.aktivnidodatniekrani and sets
 * Time.timeScale to 0, and it undoes both when hidden. A tap counts only when press and release
 * raycast to the same named object. WatchDuggme sends PustiVideoReklame to the Komunikacija
 * object, and both WatchDuggme and WatchVideoCloseDuggme play sound 0 and close the pop-up, as
 * Escape does.
 */
using UnityEngine;

public class WatchVideoDijalog : MonoBehaviour 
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
		KontrolaMacke.aktivnidodatniekrani = true;
		// Update still runs at timeScale 0, so input keeps working while the game is paused.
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
			// Remembers the name under the press; it is empty when nothing was hit.
			rez = RaycastFunct( Input.mousePosition);
			if(rez != string.Empty)
			{
				
			}
		}
		else if(Input.GetMouseButtonUp(0) && rez != string.Empty)
		{
			// Because the release name must equal the press name, dragging off a button cancels
			// it.
			string result = RaycastFunct( Input.mousePosition);
			if(rez == result)
			{
				if(result == "WatchDuggme")
				{
					pustiZvuk.PustiZvuk(0);
					// Without a Komunikacija object the ad request is skipped, but the pop-up
					// still closes.
					if(GameObject.Find("Komunikacija")!= null)
						GameObject.Find("Komunikacija").SendMessage("PustiVideoReklame");
					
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
				// Casts up to 30 units and returns the hit transform's name, or an empty string on
				// a miss.
				if (Physics.Raycast( rey, out hit1, 30)) 
				{
					return hit1.transform.name;
				}
				
		return string.Empty;
	}
	
	
	
	
}
