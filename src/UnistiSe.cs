using UnityEngine;

public class UnistiSe : MonoBehaviour {

    public float vreme;
	// Use this for initialization
	void Start () {
        Destroy(gameObject, vreme);
	}
}
