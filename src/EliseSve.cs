using UnityEngine;

public class EliseSve : MonoBehaviour {

	public void NamestiNaPoziciji(Vector3 Pozicija){
		int i = 0;
		for(;transform.GetChild(i).gameObject.activeInHierarchy;i++){}	//Gledam koji ne radi, Inace imam ista 4 Deteta
		
		transform.GetChild(i).position = Pozicija;
		transform.GetChild(i).gameObject.SetActive(true);
		
	}
}
