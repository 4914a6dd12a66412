/*
 * Shows a chosen number of a wall's obstacle children at random places and hides the rest. Child
 * indices are shuffled, and the first koliko in shuffled order keep their renderer and collider
 * on.
 */
using UnityEngine;

// drzac prepreka na zidovima: pokazuje koliko prepreka na nasumicnim mestima jednog zida, ostale sakriva
public class KontrolaPrepreka : MonoBehaviour
{
		public Transform PreprekeLevo;
		public Transform PreprekeDesno;

		public void kolikoPreprekaLevo (int koliko)
		{
				RasporediPrepreke (PreprekeLevo, koliko);
		}

		public void kolikoPreprekaDesno (int koliko)
		{
				RasporediPrepreke (PreprekeDesno, koliko);
		}

		void RasporediPrepreke (Transform zid, int koliko)
		{
				int ukupno = zid.childCount;
				int[] mesta = new int[ukupno];
				for (int i = 0; i < ukupno; i++)
						mesta [i] = i;
				for (int i = 0; i < ukupno; i++) {
						// Fisher-Yates shuffle: j is drawn from i to the last index, so every
						// order is equally likely.
						int j = Random.Range (i, ukupno);
						int pom = mesta [i];
						mesta [i] = mesta [j];
						mesta [j] = pom;
				}
				for (int i = 0; i < ukupno; i++) {
						Transform prepreka = zid.GetChild (mesta [i]);
						// A koliko of 0 hides every obstacle, and one at or above childCount shows
						// them all.
						prepreka.GetComponent<Renderer> ().enabled = i < koliko;
						prepreka.GetComponent<Collider> ().enabled = i < koliko;
				}
		}
}
