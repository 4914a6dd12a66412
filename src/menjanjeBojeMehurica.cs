/*
 * A component whose Awake is empty, so it does no work.
 */
using UnityEngine;

public class menjanjeBojeMehurica : MonoBehaviour 
{

	  void Awake() 
	{
	
	}
	  
}
