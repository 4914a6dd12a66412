/*
 * Flies the object to a target transform along a quadratic Bezier curve, then sends
 * PovecajBrojKoski to its parent and deactivates itself. The PokupioTe message records the start
 * point and the target and arms the flight. Update advances the curve time, faster while
 * Pudla.ZmajKoske is set, and takes the end point from the target's current position.
 * PokupioTeBezMagnet reports at once without flying.
 */
using UnityEngine;

public class Koska : MonoBehaviour {

	Transform Kuche;
	bool PokupioTeBre = false;

	private float StartX;
	private float StartY;
	private float ControllX;
	private float ControllY;
	private float EndX;
	private float EndY;

	private float CurveX;
	private float CurveY;
	private float BezierTime = 0;

	void Update(){
		if(PokupioTeBre){
			if(Pudla.ZmajKoske){
				BezierTime += Time.deltaTime * 3.7f;
			}else{
				BezierTime += Time.deltaTime * 1.3f;
			}
			// Clamping at 1 puts the curve exactly on the target, so the 0.15 check below is sure
			// to fire.
			if (BezierTime >= 1)
				BezierTime = 1;

			EndX = Kuche.position.x;
			EndY = Kuche.position.y;
			
			// The control point lies past the start, away from the target, by half the gap, so the
			// path first swings back; start 0 and end 2 give control -1.
			ControllX = StartX + ((StartX - EndX)/2.0f);	//Iz dve linije prave krive
			ControllY = StartY + ((StartY - EndY)/2.0f);
			
			CurveX = (1-BezierTime) * (1-BezierTime) * StartX + 2 * BezierTime * (1-BezierTime) * ControllX + BezierTime * BezierTime * EndX;
			CurveY = (1-BezierTime) * (1-BezierTime) * StartY + 2 * BezierTime * (1-BezierTime) * ControllY + BezierTime * BezierTime * EndY;
			
			transform.position = new Vector3(CurveX,CurveY,0);
			if(Mathf.Abs(transform.position.x - Kuche.position.x)<0.15f){
				if(Mathf.Abs(transform.position.y - Kuche.position.y)<0.15f) {
					PokupioTeBre = false;
					transform.parent.SendMessage("PovecajBrojKoski");

					gameObject.SetActive(false);
				}
			}
		}
	}

	public void  PokupioTeBezMagnet(){

			transform.parent.SendMessage("PovecajBrojKoski");

			PokupioTeBre = false;
			gameObject.SetActive(false);
	}
	void OnDisable(){
	}

	void PokupioTe(Transform Pudla){
			Kuche = Pudla;
		StartX = transform.position.x;
		StartY = transform.position.y;
		EndX = Kuche.position.x;
		EndY = Kuche.position.y;
		
		ControllX = StartX + ((StartX - EndX)/8.0f);	//Iz dve linije prave krive
		ControllY = StartY + ((StartY - EndY)/8.0f);
		BezierTime = 0;
		PokupioTeBre = true;
	}

	void DosaoDoKuche(){
	}
}
