/*
 * Rotates the object around the axis in Axisname. With Isrotate it keeps turning by Value forever;
 * otherwise Rotate1 and Rotate2 swing it to +Value and -Value.
 */
using UnityEngine;

public class Rotateobj : MonoBehaviour {

	public string Loopis="**********Loopalways**********";
	public string Axisname="Z";
	public bool Isrotate;
	public float Timetofinish;
	public string Loopis2="***********Rotatealwyas******";
	public float Value;
	// Use this for initialization
	void Start () {
		if (Isrotate) {
			iTween.RotateBy(gameObject, iTween.Hash(""+Axisname,Value, "time", Timetofinish,"easetype","Linear","islocal",true,"loopType",iTween.LoopType.loop));

		} else {
			Rotate1();
		}
	}

	void Rotate1()
	{
		iTween.RotateTo(gameObject, iTween.Hash(""+Axisname,Value, "time", Timetofinish,"easetype","Linear","islocal",true,"loopType",iTween.LoopType.pingPong));

		// Each half schedules the other Timetofinish + 0.25 s later; with Timetofinish 2 the
		// direction flips every 2.25 s.
		Invoke ("Rotate2", Timetofinish+0.25f);
	}

	void Rotate2()
	{
		iTween.RotateTo(gameObject, iTween.Hash(""+Axisname,-Value, "time", Timetofinish,"easetype","Linear","islocal",true,"loopType",iTween.LoopType.pingPong));

		Invoke ("Rotate1", Timetofinish+0.25f);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
