/*
 * Deactivates its object two seconds after each enable, with a new timer started on every enable.
 */
using UnityEngine;
using System.Collections;

public class ugasiOblakGladnaMacka : MonoBehaviour {

	void OnEnable()
	{
		StartCoroutine("UgasiOblak");
	}
	

	IEnumerator UgasiOblak()
	{
		yield return new WaitForSeconds(2f);
		gameObject.SetActive(false);
	}
}
