using UnityEngine;

public class Polje : MonoBehaviour
{
    public int BrojPolja;
    
	// Use this for initialization
	void Start ()
	{
	   
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    public static int Stanje = 0; 
}
