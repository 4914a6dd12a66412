/*
 * Activates exactly one randomly chosen child and deactivates the rest, both on Start and on every
 * re-enable.
 */
using UnityEngine;

public class Pokloni : MonoBehaviour {

		
	// Use this for initialization
	void Start () {
	
		UkljuciDete();
	
	}
	
	void OnEnable()
	{
		UkljuciDete();
	}
	
	void UkljuciDete()
	{
		// The integer Random.Range excludes its maximum, so the index runs from 0 to childCount-1.
		// With no children, nothing changes.
		int izabranoDete=Random.Range(0,transform.childCount);
			for (int i = 0; i < transform.childCount; i++)
			{
			if (i==izabranoDete)
			{
			transform.GetChild(i).gameObject.SetActive(true);	
			}
			else
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
			}
	}
}
