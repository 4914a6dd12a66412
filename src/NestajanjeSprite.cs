using UnityEngine;

public class NestajanjeSprite : MonoBehaviour {

	bool UgasiSe = false;

	public void PotvrdiGashenje(){
		UgasiSe = true;
	}

	void OnBecameVisible(){
		Invoke("Nestani",Random.Range(1.0f,4.0f));
	}

	void OnBecameInvisible(){
		//Da li je pudla  uradila Game Over tj. da li je sad mrtav
		if(!Pudla.Mrtav && Camera.main != null){
			if(Camera.main.transform.position.y > transform.position.y){	//Ako je kamera sad iznad, a bas zvrcnula nesto
				UgasiSe = false;
				if(transform.parent.parent.gameObject != null)
				transform.parent.parent.gameObject.SetActive(false);
			}
		}
	}

	void Nestani(){
		if(UgasiSe){	//tj. samo ako bi hteo da se ugasi
			UgasiSe = false;	//i sad ce se ugasiti, a trebace da se opet upali
			transform.parent.parent.GetComponent<Animator>().SetTrigger("UgasiSe");
		}

	}
}
