using UnityEngine;

public class PozadinaSve : MonoBehaviour {

	//Deo pozadine koji je otisao ispod kamere ide iznad najviseg
	public void IdiGore(){
		Transform Najnizi = transform.GetChild(0);
		Transform Najvisi = transform.GetChild(0);
		foreach(Transform Deo in transform){
			if(Deo.position.y < Najnizi.position.y)
				Najnizi = Deo;
			if(Deo.position.y > Najvisi.position.y)
				Najvisi = Deo;
		}
		Najnizi.position = new Vector3(Najnizi.position.x,Najvisi.position.y + Najvisi.GetComponent<Renderer>().bounds.size.y,Najnizi.position.z);
	}
}
