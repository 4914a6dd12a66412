/*
 * Runs rock-paper-scissors against the cat. Enabling hides the listening and main cat-control
 * objects, and Odabir starts a round with the player's choice from 1 to 3. Disabling stops any
 * round, clears all icons and restores the buttons and cat control.
 */
using UnityEngine;
using System.Collections;

public class PapirKamenMakaze : MonoBehaviour {

	public GameObject Slushanje;
	public GameObject KontrolaMackeGame;
	public Animator KucheAnim;
	public GameObject PKMDugmici;
	public GameObject[] IgracIkonice;
	public GameObject[] KucheIkonice;
	void OnEnable(){
		KontrolaMacke.aktivnidodatniekrani = true;
		Slushanje.SetActive(false);
		KontrolaMackeGame.SetActive(false);
		
		KucheAnim.SetInteger("MackaAnimacija",50);
	}
	
	void OnDisable(){
		
		StopCoroutine("Igra");
		for (int i =0; i<3; i++){
			IgracIkonice[i].SetActive(false);
			KucheIkonice[i].SetActive(false);
		}
		PKMDugmici.SetActive(true);
		KontrolaMackeGame.SetActive(true);
		KontrolaMacke.aktivnidodatniekrani = false;
	}
	
	public void Odabir(int izbor){
		
		// The coroutine is started by name so that StopCoroutine("Igra") in OnDisable can stop it.
		StartCoroutine("Igra",izbor);
	}
	
    IEnumerator Igra(int odabir){
		
		// The choice buttons stay hidden until the round ends, so a second round cannot overlap
		// this one.
		PKMDugmici.SetActive(false);
		IgracIkonice[odabir-1].SetActive(true);
		KucheAnim.SetInteger("MackaAnimacija",51);
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",34);
		
		yield return new WaitForSeconds(1f);
		
		// Random.Range with an int maximum excludes it, so the cat picks 1, 2 or 3, which matches
		// the icon index plus one.
		int random = Random.Range(1,4);
		if (random ==1){
			KucheAnim.SetInteger("MackaAnimacija",52);
		} else if (random ==2){
			KucheAnim.SetInteger("MackaAnimacija",53);
		} else {
			KucheAnim.SetInteger("MackaAnimacija",54);
		}
		yield return new WaitForSeconds(0.4f);
		KucheIkonice[random-1].SetActive(true);
		yield return new WaitForSeconds(1f);
		
		// Equal picks play sound 37 with animation 57. The pairs (1,2), (2,3) and (3,1) play 35
		// with 56, and (1,3), (2,1) and (3,2) play 36 with 55.
		if (odabir == random){
			KucheAnim.SetInteger("MackaAnimacija",57);
			GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",37);
		} else if (odabir ==1){
			if (random == 2){
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",35);
				KucheAnim.SetInteger("MackaAnimacija",56);
			}
			else{
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",36);
				KucheAnim.SetInteger("MackaAnimacija",55);
			}
		} else if (odabir ==2){
			if (random == 1){
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",36);
				KucheAnim.SetInteger("MackaAnimacija",55);
			}
			else{
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",35);
				KucheAnim.SetInteger("MackaAnimacija",56);
			}
		} else if (odabir ==3){
			if (random == 1){
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",35);
				KucheAnim.SetInteger("MackaAnimacija",56);
			}
			else{
				GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",36);
				KucheAnim.SetInteger("MackaAnimacija",55);
			}
		}
		yield return new WaitForSeconds(1f);
		for (int i =0; i<3; i++){
			IgracIkonice[i].SetActive(false);
			KucheIkonice[i].SetActive(false);
		}
		PKMDugmici.SetActive(true);		
	}
}
