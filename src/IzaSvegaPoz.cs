/*
 * Moves this object's renderer onto the IzaSvega sorting layer at start.
 */
using UnityEngine;

public class IzaSvegaPoz : MonoBehaviour 
{
	void Start () 
	{
		GetComponent<Renderer>().sortingLayerName="IzaSvega";
	}
}
