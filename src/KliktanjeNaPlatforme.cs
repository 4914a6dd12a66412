/*
 * Lets a finger drag a platform sideways. A press on a child named PlatformaDetePomeranje grabs
 * its parent and keeps the finger-to-platform offset. Until release, the parent follows the
 * finger's x each frame, clamped 0.6 inside the left screen edge and its mirror on the right.
 * Nothing moves while Pudla.Mrtav is set.
 */
using UnityEngine;

public class KliktanjeNaPlatforme : MonoBehaviour {

	Transform Drzim;	//Platforma koju prst sad pomera
	float Razlika;	//Koliko je platforma desno od prsta
	float Granica;

	void Start () {
		Granica = Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x + 0.6f;
	}

	void Update () {
		if(Input.GetMouseButtonDown(0) && !Pudla.Mrtav){
			Transform rez = RaycastFunct(Input.mousePosition);
			if(rez != null && rez.name == "PlatformaDetePomeranje"){	//Posle skoka je PlatformaDetePomeranje2 i ne pomera se
				Drzim = rez.parent;
				Razlika = Drzim.position.x - Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
			}
		}else if(Input.GetMouseButtonUp(0)){
			Drzim = null;
		}
		if(Drzim != null && !Pudla.Mrtav){
			float x = Mathf.Clamp(Camera.main.ScreenToWorldPoint(Input.mousePosition).x + Razlika,Granica,-Granica);
			Drzim.position = new Vector3(x,Drzim.position.y,Drzim.position.z);
		}
	}

	/// <summary>
	/// Turns off the platform's arrows and drops the grip only if this platform is the one being
	/// held.
	/// </summary>
	public void PrekiniDrzanje(Transform Platforma){
		Platforma.SendMessage("UgasiStrelice");
		if(Drzim == Platforma)
			Drzim = null;
	}

	Transform RaycastFunct(Vector3 tach) {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if(Physics.Raycast(ray,out hit, 30.0f))
			return hit.transform;
		return null;
	}
}
