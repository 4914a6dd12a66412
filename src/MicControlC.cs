/*
 * The microphone side of the cat's talk-back. ProveriSlushanje listens for a while and answers
 * Slusanje with ProverioSlushanje(true) once the level passes Prag, or (false) when nothing was
 * heard or there is no microphone. Snimaj then records until the player is quiet and plays the
 * recording back in the cat's raised voice, telling Slusanje how long it plays through Pushtam.
 * All of it stops when Slusanje is switched off.
 */
using UnityEngine;
using System.Collections;

public class MicControlC : MonoBehaviour {

	public GameObject Slusanje;
	public AudioSource Glas;
	public float Prag = 0.02f;
	public float VremeSlusanja = 3f;
	public float Tishina = 0.6f;
	public int MaxSnimanje = 10;
	public float VisinaGlasa = 1.6f;

	string uredjaj;
	AudioClip klip;
	int pocetak;
	float[] prozor = new float[256];

	public void ProveriSlushanje(){
		StopAllCoroutines();
		// with no microphone nothing is heard, and the answer comes when the time to listen is over
		if (Microphone.devices.Length > 0){
			uredjaj = Microphone.devices[0];
			klip = Microphone.Start(uredjaj, false, (int)VremeSlusanja + MaxSnimanje, 44100);
		}
		StartCoroutine(Slushaj());
	}

	// the pet was interrupted (touched, another room): no answer, no recording, no voice
	void Update(){
		if (Slusanje.activeInHierarchy) return;
		StopAllCoroutines();
		if (Microphone.IsRecording(uredjaj)) Microphone.End(uredjaj);
		if (Glas.isPlaying) Glas.Stop();
	}

	IEnumerator Slushaj(){
		float kraj = Time.time + VremeSlusanja;
		while (Time.time < kraj){
			yield return null;
			if (Jacina() > Prag){
				pocetak = Mathf.Max(0, Microphone.GetPosition(uredjaj) - prozor.Length);
				Slusanje.SendMessage("ProverioSlushanje", true);
				yield break;
			}
		}
		Microphone.End(uredjaj);
		Slusanje.SendMessage("ProverioSlushanje", false);
	}

	public void Snimaj(){
		StartCoroutine(SnimajDokPrica());
	}

	IEnumerator SnimajDokPrica(){
		float tiho = 0;
		while (tiho < Tishina && Microphone.GetPosition(uredjaj) < klip.samples){
			yield return null;
			tiho = Jacina() > Prag ? 0 : tiho + Time.deltaTime;
		}
		int kraj = Microphone.GetPosition(uredjaj);
		Microphone.End(uredjaj);
		float[] uzorci = new float[Mathf.Max(1, kraj - pocetak)];
		klip.GetData(uzorci, pocetak);
		AudioClip snimak = AudioClip.Create("Snimak", uzorci.Length, 1, klip.frequency, false);
		snimak.SetData(uzorci, 0);
		Glas.clip = snimak;
		Glas.pitch = VisinaGlasa;
		Glas.Play();
		Slusanje.SendMessage("Pushtam", snimak.length / VisinaGlasa);
	}

	// RMS of the last samples the microphone wrote
	float Jacina(){
		int poz = Microphone.GetPosition(uredjaj) - prozor.Length;
		if (poz < 0) return 0;
		klip.GetData(prozor, poz);
		float zbir = 0;
		for (int i = 0; i < prozor.Length; i++) zbir += prozor[i] * prozor[i];
		return Mathf.Sqrt(zbir / prozor.Length);
	}
}
