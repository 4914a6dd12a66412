/*
 * On each enable, plays one of five random falling animations, VockaNaDole0 to VockaNaDole4.
 */
using UnityEngine;

public class VockaAktivirana : MonoBehaviour {

	void OnEnable()
	{
		GetComponent<Animation>().Play("VockaNaDole" + Random.Range(0, 5).ToString());
	}
}
