/*
 * Releasing the mouse over an object named xDugme, found by a 30-unit raycast, loads scene index
 * 2.
 */
using UnityEngine;

public class xDugme : MonoBehaviour 
{
	void Start () 
	{
		
	}
	
	void Update () 
	{
		if (Input.GetMouseButtonUp(0))
		{
			if (RaycastFunct(Input.mousePosition)=="xDugme")
			{
				Application.LoadLevel(2);
			}
		}
	}
	
		private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast (ray,out hit,30))
		{
			return hit.transform.name;
			
		}
		
		return string.Empty;
		
	}
}
