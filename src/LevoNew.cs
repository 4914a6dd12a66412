/*
 * Awake moves the object to the left screen edge of HudKamera, keeping y and z.
 */
using UnityEngine;

public class LevoNew : MonoBehaviour
{
		public Camera HudKamera;
		// Use this for initialization
		void    Awake    ()
		{
				transform.position=new Vector3 (HudKamera.ScreenToWorldPoint (new Vector3 (0, 0)).x, transform.position.y, transform.position.z);	
		}
}
