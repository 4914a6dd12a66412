/*
 * Runs a purchase popup. While it is enabled it sets KontrolaMacke.aktivnidodatniekrani, and
 * Escape hides it. A HUD press animates buttons whose names contain "Duuggmme". A release over the
 * same collider plays sound 0 and, 0.4 seconds later, either hides the popup or logs the buy
 * request.
 */
using UnityEngine;
using System.Collections;

public class buyEkran : MonoBehaviour {
	
	void OnEnable() {
		KontrolaMacke.aktivnidodatniekrani=true;
		
	}
	
	void OnDisable() {
		KontrolaMacke.aktivnidodatniekrani=false;
	}
	public Camera HudCamera;

	public void Kupljeno()
	{

	}
	
	string rez = string.Empty;

	// Update is called once per frame
	void Update () {
		
		
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			gameObject.SetActive(false );
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			
			rez=RaycastFunct(Input.mousePosition);
			
			// Presses on colBuyEkran or on nothing are ignored, so they neither animate nor act on
			// release.
			if(rez!="colBuyEkran" && rez!=string.Empty)
			{
				AnimateButton(GameObject.Find(rez),1);
			}
			
		}else if(Input.GetMouseButtonUp(0) && rez!="colBuyEkran" && rez!=string.Empty)
		{
			AnimateButton(GameObject.Find(rez),2);
			string rez1=RaycastFunct(Input.mousePosition);
			
			if(rez==rez1)
			{
				int zvuk=0;

				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",zvuk);
				StartCoroutine(PustiSaKasnjenjem(rez1));
				
			}
			
		}
		
		
		
	}
	
	IEnumerator PustiSaKasnjenjem(string arg)
	{
		// Actions run 0.4 seconds after the release, once the click animation has started.
		yield return new WaitForSeconds(0.4f);
		
		if(arg=="BuyEkranDuuggmmeClose")
		{
			gameObject.SetActive(false);
		}
		else if(arg=="BuyDuuggmme")
		{
			Debug.Log("pokrece kupovinu");
		}

	}
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		Debug.Log (btn.name);
		if (Onoff == 1) {
			if (btn.name.Contains ("Duuggmme")) {
				btn.GetComponent<Animation>() ["click_Button1"].speed = 2f;
				btn.GetComponent<Animation>().Play ("click_Button1");
			}
		} else {
			if (btn.name.Contains ("Duuggmme")) {
			}
		}
	}		
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray=HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,30f))
		{
			
			return hit.transform.name;
		}
		return string.Empty;
	}
}
