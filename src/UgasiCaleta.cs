using UnityEngine;

public class UgasiCaleta : MonoBehaviour {

	void OnBecameInvisible(){
		try{
			//Da li je pudla  uradila Game Over tj. da li je sad mrtav
			if(!Pudla.Mrtav && Camera.main != null){
				if(Camera.main.transform.position.y > transform.position.y){	//Ako je kamera sad iznad, a bas zvrcnula nesto
					if(transform.parent.gameObject != null)
					transform.parent.gameObject.SetActive(false);
				}
			}
		}catch(MissingReferenceException e){
			Debug.Log(e.ToString());
		}
	}
}
