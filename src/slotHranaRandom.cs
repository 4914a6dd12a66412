/*
 * Shows one random food child a tenth of a second after each enable, placed at a fixed local
 * position.
 */
using UnityEngine;
using System.Collections;

public class slotHranaRandom : MonoBehaviour {
private int kojaHrana;
void OnEnable()
{
for (int i = 0; i < transform.childCount; i++) {
// Child 1 is neither hidden nor chosen. Range(0,17) gives 0 to 16, and 1 maps to 2, so 2 is twice
// as likely and at least 17 children are needed.
if (i!=1)
		{
		transform.GetChild(i).gameObject.SetActive(false);
		}
}
kojaHrana=Random.Range(0,17);
		if (kojaHrana==1)
		{
		kojaHrana=2;
		}

StartCoroutine("UpaliHranu");
}

IEnumerator UpaliHranu()
{
yield return new WaitForSeconds(0.1f);
Transform dete=transform.GetChild(kojaHrana);
dete.localPosition=new Vector3(0,0.489f,-0.5f);
dete.gameObject.SetActive(true);

}

void OnDisable()
{
	
}
}
