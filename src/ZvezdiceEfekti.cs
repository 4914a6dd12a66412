/*
 * Each enable sets the particle cap to 100 and starts a timer that hides the object after 3
 * seconds, so the effect switches itself off.
 */
using UnityEngine;
using System.Collections;

public class ZvezdiceEfekti : MonoBehaviour 
{

	bool smanji;
	
	void OnEnable()
	{
		GetComponent<ParticleSystem>().maxParticles = 100;
		StartCoroutine("SmanjiPartikle");
	}
	
	void OnDisable()
	{
		smanji = false;
	}
	
	

	IEnumerator SmanjiPartikle()
	{
		// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the effect stays on.
		// Deactivating stops the coroutine, and the next enable restarts the 3 seconds.
		yield return new WaitForSeconds(3);
		gameObject.SetActive(false);
	}
}
