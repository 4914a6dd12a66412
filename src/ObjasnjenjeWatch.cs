/*
 * Sets global gravity, then steps a tutorial on each release: Sredina, Desno, Levo, then Tap. The
 * next release enables Kontrola, saves "tutWatch" and hides the tutorial. Later runs start at the
 * Tap step.
 */
using UnityEngine;

public class ObjasnjenjeWatch : MonoBehaviour
{
		public GameObject Levo, Desno, Sredina, Kontrola, Tap;
		int stanje;
		// Use this for initialization
		void    Start    ()
		{
				Physics.gravity=new Vector3(0,-20,0);
				if (PlayerPrefs.HasKey ("tutWatch")) {
						Sredina.SetActive (false);
						Tap.SetActive (true);
						stanje=3;
				}
		}
		
		// Update is called once per frame
		void    Update    ()
		{
				if (Input.GetMouseButtonUp (0)) {
						if (stanje == 0) {
								Sredina.SetActive (false);
								Desno.SetActive (true);
						} else if (stanje == 1) {
								Desno.SetActive (false);
								Levo.SetActive (true);
						} else if (stanje == 2) {
								Levo.SetActive (false);
								Tap.SetActive (true);
						} else if (stanje == 3) {
								Tap.SetActive (false);
								this.Kontrola.SetActive (true);
								gameObject.SetActive (false);
								PlayerPrefs.SetString ("tutWatch", "aa");
						}
						stanje++;
				}
		}
}
