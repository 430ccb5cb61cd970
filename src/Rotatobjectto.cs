/*
 * When Startnow runs, it rotates to Anglevalue after delayvalue and, if MoveX is set, also moves x
 * to Xamout with iTween's default timing.
 */
using UnityEngine;

public class Rotatobjectto : MonoBehaviour {

	public string Axisname="z";
	public float Timetofinish=3;
	public float delayvalue;
	public float Anglevalue;
	public float Xamout;
	public bool MoveX;
	// Use this for initialization
	void Start () {
		
	}
	void Startnow()
	{
		Debug.Log ("rotate?? ");
		iTween.RotateTo (gameObject, iTween.Hash (""+Axisname, Anglevalue, "time", Timetofinish,"delay",delayvalue, "easetype", "Linear", "islocal", true));
		if (MoveX) {
			iTween.MoveTo (gameObject, iTween.Hash ("x",Xamout));
		}

	}
	
}
