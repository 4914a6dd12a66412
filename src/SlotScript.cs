/*
 * While KontrolaMacke.PodigoHranu is false, the object creeps toward x = -1000 each frame. Once it
 * passes x = -1 it jumps right and its first child is reset and shown, so the item loops along the
 * track.
 */
using UnityEngine;

public class SlotScript : MonoBehaviour 
{ 
	private Vector3 Dest;

	// Use this for initialization
	void Start () 
	{
		Dest = new Vector3(-1000, 0, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// ako nije podignuta hrana
		if(KontrolaMacke.PodigoHranu==false)
		{
			// Fixed step of 0.004 units per frame; the step is not scaled by Time.deltaTime.
			transform.position = Vector3.MoveTowards(transform.position, Dest, 0.004f);
			
			// ako se pomeri odmah levo onda
			if (transform.position.x < -1.0f)
			{
				// Example: x = -1.002 becomes 5.848. Translate moves along the object's own x
				// axis.
				transform.Translate(6.85f,0,0);
				
				// Requires the object to have at least one child.
				Transform NovoLice = transform.GetChild(0);
				NovoLice.localPosition = new Vector3(0,0.489f,-0.5f);
				
				NovoLice.gameObject.SetActive(true);
				
			}
		}
		
	}
}
