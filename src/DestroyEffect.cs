/*
 * Destroys its object 0.25 s after Start; while enabled it clears the shared static emituj flag,
 * and on disable sets it again.
 */
using UnityEngine;
using System.Collections;

public class DestroyEffect : MonoBehaviour
{

		void Start ()
		{
				StartCoroutine (unistiPosle (0.25f));
		}

		IEnumerator unistiPosle (float waitTime)
		{
				yield return new WaitForSeconds (waitTime);
				
				Destroy (gameObject);
				
		}

		void OnEnable ()
		{
		
				emituj = false;
		}

		void OnDisable ()
		{
				emituj = true;
		}

		public static bool emituj = false;


}
