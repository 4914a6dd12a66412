/*
 * Sets KontrolaMacke.USpavacojSobi while the bedroom is active; on disable it hides the sleep
 * effect and clears DaliSpava.
 */
using UnityEngine;

public class spavacaSoba : MonoBehaviour {

    public GameObject spavanjeEfekat;

	// Use this for initialization
	void Start () {
	
	}


    void OnEnable()
    {
        KontrolaMacke.USpavacojSobi = true;
    }
	
	void OnDisable()
    {
        // The catch covers the case where the effect object is already destroyed, so the flags
        // below are still cleared.
        try
        {
            spavanjeEfekat.SetActive(false);
        }
        catch(MissingReferenceException)
        {

        }
        KontrolaMacke.DaliSpava = false;
        KontrolaMacke.USpavacojSobi = false;
    }
}
