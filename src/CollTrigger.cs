/*
 * On a trigger entry, counts one pass on the Kontrola object and hides Dete, then ignores further
 * entries for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class CollTrigger : MonoBehaviour
{
	public GameObject Dete;
	
	bool moze=true;
	
	void OnTriggerEnter(Collider col)
	{
		if (moze==true)
		{
			moze=false;
			
			Debug.Log("PROSAO JE: " +col.name);
			GameObject.Find("Kontrola").SendMessage("PovecajBroj");
			StartCoroutine("Cekaj");
			Dete.SetActive(false);
		}
	}
	
	IEnumerator Cekaj()
	{
		yield return new WaitForSeconds(1.5f);
		moze=true;
	}
}
