using UnityEngine;
using System.Collections;

public class DestroyEffect : MonoBehaviour
{

		void Start ()
		{
				StartCoroutine (loadlevel (0.25f));
		}

		IEnumerator loadlevel (float waitTime)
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
