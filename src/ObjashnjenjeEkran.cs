/*
 * Closes an explanation screen. Escape, or a press and release on the collider named "OKDdduggme"
 * seen through the HUD camera, sends UpaliEkran with 5 to the object named KontrolaEkrana, and the
 * OK path also plays sound 0.
 */
using UnityEngine;
 
public class ObjashnjenjeEkran : MonoBehaviour {

	string rez;
	public Camera HUD;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran",5);
		}
		
		if(Input.GetMouseButtonDown(0))
		{
			rez=RaycastFunct(Input.mousePosition);
			if(rez!=string.Empty)
			{
			}
			
		}else if(Input.GetMouseButtonUp(0) && rez!=string.Empty)
		{
			string rez1=RaycastFunct(Input.mousePosition);
			
			// A release counts only over the same collider that was pressed.
			if(rez==rez1)
			{
				if(rez1=="OKDdduggme")
				{
					Debug.Log("kliknuo ok");
					int zvuk=0;
					GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",zvuk);
					GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran",5);
				}

			}
			
		}
		
		
	}
	
	void  AnimateButton(GameObject btn, int Onoff){
		
		if (Onoff == 1){
		} else {
		}
		
	}
	
	string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray=HUD.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit,30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
