/*
 * Moves an object along its local down axis at brzinaZombija, with behaviour chosen by flags:
 * zig-zag, speeding up below y 0, turning at set heights, needing two clicks, or passing through.
 * OnEnable sets speeds and a round bonus from PustajZombije, Update adjusts speed and tilt, and
 * side colliders flip its direction. Reaching BlokadaDole reports a miss unless Propusti or Novcic
 * is set. KlikNaZombija reacts to clicks and spawns fleka copies, and OnDisable resets the pose.
 */
using UnityEngine;
using System.Collections;


public class kretanjeZombija : MonoBehaviour 
{
	public GameObject fleka1;
	public GameObject fleka2;
	public GameObject fleka3;
	public GameObject fleka4;
	public GameObject fleka5;
	
	/// <summary>
	/// These are pending turn requests, set by Invoke, triggers or height checks, and consumed by
	/// Update when it sets the z angle.
	/// </summary>
	private bool promeniSmerLevo=false;
	private bool promeniSmerDesno=false;

	/// <summary>
	/// Each MenjajuPravac height band turns only once per activation; OnEnable resets these flags.
	/// </summary>
	private bool jednomSkren1=true;
	private bool jednomSkren2=true;
	private bool jednomSkren3=true;

	private bool flekaPropusti=true;
	
	public bool cikCakLeviodZida=false;
	public bool cikCakDesniodZida=false;
	
	public bool UbrazavaOdPola=false;
	
	public bool MenjajuPravac=false;
	
	public bool DuploJaci=false;
	
	public bool Propusti=false;
	
	public bool ObicniBrzi=false;
	
	public bool Novcic=false;
	
	
	private float ugao=0f;
	
	public float brzinaZombija;
	
	private float ubrzanje;
	
	private int brojacDuploJaci;
	private bool flekaDuploJaci=false;
	
	
	private void OnEnable()
	{
		jednomSkren1=true;
	    jednomSkren2=true;
		jednomSkren3=true;
		flekaPropusti=true;
		
				// Example: in the second round a -3 base becomes -4.25, and in the third it
				// becomes -4.5. drugiKrug is checked first, so if both flags are set the bonus is
				// 1.25.
				if (PustajZombije.drugiKrug==true)
				{
					ubrzanje=1.25f;
				}
				else if (PustajZombije.treciKrug==true)
				{
					ubrzanje=1.5f;
				}
				else
				{
					ubrzanje=0f;
				}
		
		
		// Zig-zag types get no speed here because Update sets it every frame; their first turn
		// comes 0.8 seconds after enabling.
		if (cikCakLeviodZida==true)
		{
			Invoke("SkreniLevo",0.8f);
		
		}
		else if (cikCakDesniodZida==true)
		{
			Invoke("SkreniDesno",0.8f);
		}
		else if (DuploJaci==true)
		{
			brojacDuploJaci=0;
			brzinaZombija=-3f-ubrzanje;
		}
		else if (ObicniBrzi==true)
		{
			 brzinaZombija=-3f-ubrzanje;
		}
		else if (MenjajuPravac==true)
		{
			 brzinaZombija=-3.5f-ubrzanje;
		}
		else if (UbrazavaOdPola==true)
		{
			 brzinaZombija=-3f-ubrzanje;
		}
		
	}
	
	private void OnDisable()
	{
		PodesiNaPocetnoMesto();
	}
	
	private void SkreniLevo()
	{
		promeniSmerLevo=true;
	}
	
	private void SkreniDesno()
	{
		promeniSmerDesno=true;
	}
	
	private void Update () 
	{
		// The zig-zag tilt is ±40 degrees, and the translation below runs along the tilted local
		// axis, so the object drifts sideways as it descends.
		if (cikCakLeviodZida==true)
		{
			brzinaZombija=-3.0f-ubrzanje;
			if (promeniSmerLevo==true)
			{
				promeniSmerLevo=false;
				ugao=-40f;
				transform.eulerAngles= new Vector3(0,0,ugao);
			}
			
			else if (promeniSmerDesno==true)
			{
				promeniSmerDesno=false;
				ugao=40f;
				transform.eulerAngles= new Vector3(0,0,ugao);
			}
		}
		else if (cikCakDesniodZida==true)
		{
			brzinaZombija=-3.5f-ubrzanje;
			if (promeniSmerLevo==true)
			{
				promeniSmerLevo=false;
				ugao=-40f;
				transform.eulerAngles= new Vector3(0,0,ugao);
			}
			
			else if (promeniSmerDesno==true)
			{
				promeniSmerDesno=false;
				ugao=40f;
				transform.eulerAngles= new Vector3(0,0,ugao);
			}
		}
		else if (UbrazavaOdPola==true)
		{
			// Speed only increases here: once below y 0 it becomes -5 minus the bonus, and nothing
			// in this branch restores it.
			if (transform.position.y<0)
			{brzinaZombija=-5.0f-ubrzanje;}
		}
		else if (Propusti==true)
		{
			brzinaZombija=-3f-ubrzanje;
		}
		
		else if (MenjajuPravac==true)
		{
			// The bands are: between 2 and 4.65, turn left at -3.5; between -2 and 2, turn right
			// at -5; below -2, turn left at -3.5. At exactly y 2 or -2, no band matches for that
			// frame.
			if (transform.position.y<4.65f && transform.position.y>2f)
			{
				if (jednomSkren1==true)
				{
					jednomSkren1=false;
					brzinaZombija=-3.5f-ubrzanje;
					SkreniLevo();
				}
			}
			else if (transform.position.y<2f && transform.position.y>-2f)
			{
				if (jednomSkren2==true)
				{
					jednomSkren2=false;
					brzinaZombija=-5f-ubrzanje;
					SkreniDesno();
				}
			}
			else if (transform.position.y<-2f)
			{
				if (jednomSkren3==true)
				{
					jednomSkren3=false;
					brzinaZombija=-3.5f-ubrzanje;
					SkreniLevo();
				}
			}

			if (promeniSmerLevo==true)
			{
				promeniSmerLevo=false;
				ugao=-40f;
				transform.eulerAngles= new Vector3(0,0,ugao);
			}
			
			else if (promeniSmerDesno==true)
			{
				promeniSmerDesno=false;
				ugao=40f;
				transform.eulerAngles= new Vector3(0,0,ugao);
			}
		}
		
		
		
		
		
		
		transform.Translate(0,brzinaZombija*Time.deltaTime,0);
	
	}

	void OnTriggerEnter(Collider col) 
	{
		if (col.gameObject.name=="LevoKolajder")
		{
			SkreniDesno();
		}
		else if (col.gameObject.name=="DesnoKolajder")
		{
			SkreniLevo();
		}
		else if (col.gameObject.name=="BlokadaDole")
		{
			// Propusti and Novcic objects leave without counting a miss or vibrating.
			if (Propusti==false && Novcic==false)
			{
				GameObject.Find("GlavnaKontrola").SendMessage("PodesiBrojPromasaja");
				if (SystemInfo.supportsVibration==true)
				{
					Handheld.Vibrate();
				}
			}
			
			gameObject.SetActive(false);
		}
		
		
		
		
	}
	
	private void PodesiNaPocetnoMesto()
	{
		gameObject.transform.position=new Vector3(0,6,-5);
		gameObject.transform.rotation=Quaternion.Euler(0,0,0);
	}
	
	public void KlikNaZombija(string arg)
	{
		
		
		// DuploJaci needs two clicks: the first slows it to -1 for 0.3 seconds with no splat, and
		// the second resets the counter, allows the fleka5 spawn and deactivates it after 0.05
		// seconds.
		if (DuploJaci==true)
		{
			if (brojacDuploJaci==1)
			{
				flekaDuploJaci=true;
				brojacDuploJaci=0;
				StartCoroutine("ZakasniMalo");
			}
			else
			{
				
				brojacDuploJaci++;
				flekaDuploJaci=false;
				brzinaZombija=-1f;
				
				StartCoroutine("PovecajBrzinu");
			}
		}
		else if (Propusti==true)
		{
			brzinaZombija=0f;
			gameObject.transform.GetChild(0).GetComponent<Animation>().enabled=false;
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			gameObject.transform.GetChild(1).gameObject.SetActive(false);
			
			if (SystemInfo.supportsVibration==true)
			{
				Handheld.Vibrate();
			}
		}
		else
		{
			StartCoroutine("ZakasniMalo");
		}
		
		
		// The fleka is chosen by a substring of arg; flekaPropusti limits the fleka3 copy to one
		// per activation.
		if (Novcic==false)
		{
			if (arg.Contains("ZombiObican"))
			{
				GameObject fleka=Object.Instantiate(fleka1);
				fleka.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}
			else if (arg.Contains("ZombiCikCak"))
			{
				
				GameObject fleka=Object.Instantiate(fleka2);
				fleka.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}
			else if (arg.Contains("ZombiPropus")&&flekaPropusti==true)
			{
				flekaPropusti=false;
				GameObject fleka=Object.Instantiate(fleka3);
				fleka.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}
			
			else if (arg.Contains("ZombiUbrzav"))
			{
				GameObject fleka=Object.Instantiate(fleka4);
				fleka.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}
			else if (arg.Contains("ZombiDuploJ")&&flekaDuploJaci==true)
			{
				GameObject fleka=Object.Instantiate(fleka5);
				fleka.transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}
					
				
			
		}
	
	}
	
	IEnumerator PovecajBrzinu()
	{
		
		yield return new WaitForSeconds(0.3f);
		
		
		brzinaZombija=-3f-ubrzanje;
		
	}
	
	IEnumerator ZakasniMalo()
	{
		yield return new WaitForSeconds(0.05f);
		gameObject.SetActive(false);
		PodesiNaPocetnoMesto();
		
	}
	
	
}
