/*
 * Deactivates its object vreme seconds after each enable. Every enable starts a new timer.
 */
using UnityEngine;
using System.Collections;

public class UgasiPoklone : MonoBehaviour {
	public float vreme;
	
	void OnEnable()
	{
		StartCoroutine("Ugasi");
	}

	
	IEnumerator Ugasi()
	{
		yield return new WaitForSeconds(vreme);
			this.gameObject.SetActive(false);
	}
}
