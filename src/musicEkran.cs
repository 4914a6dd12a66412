using UnityEngine;

public class musicEkran : MonoBehaviour {

    // Use this for initialization
    void OnEnable()
    {
        KontrolaMacke.MuzickaSoba = true;
    
    }
    void OnDisable()
    {
        
    }
}
