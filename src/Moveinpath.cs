/*
 * Moves the object when Startnow is called. In path mode it follows the iTween path named
 * Pathstring for Timetofinish seconds. In point mode it first rises by Heightvalue in 0.15 s, then
 * moves to Pointmove's world position.
 */
using UnityEngine;

public class Moveinpath : MonoBehaviour {

	public GameObject Triggerobj;
	public GameObject Pointmove;
	public Vector3[] Movepos;
	public string Moveposstring="***********To move multiplepos ";
	public float Timetofinish=3f;
	public string Pathstring;
	public bool Ismove;
	private int Count;
	public float Heightvalue=2f;
	void Start () {
		if (transform.parent.GetComponentInChildren<Checktriggeraction> ()) {
			Triggerobj = transform.parent.GetComponentInChildren<Checktriggeraction> ().gameObject;
		}
	}
	public void Startnow()
	{
		if (!Ismove) {
			iTween.MoveTo (gameObject, iTween.Hash ("Path", iTweenPath.GetPath (""+Pathstring), "time", Timetofinish, "islocal", true, "easetype", iTween.EaseType.linear));
		}
		else
		{
			if(!Pointmove)
				return;

			iTween.MoveTo (gameObject, iTween.Hash ("y", transform.localPosition.y+Heightvalue, "time", 0.15, "easetype", "Linear", "islocal", true));
			iTween.MoveTo (gameObject, iTween.Hash ("position", Pointmove.transform.position, "time", Timetofinish, "delay", 0.15,"easetype","Linear","islocal",false));
			// Count caps the resets at Movepos.Length - 1; with three entries only the first two
			// moves schedule one, each when the motion ends.
			if (Count < Movepos.Length -1) {
				Count++;
				Invoke ("Resettrigger",Timetofinish+0.15f);
			}
				
		}
	}

	void Resettrigger()
	{
		if (Triggerobj) {
			Triggerobj.SendMessageUpwards ("Reset", SendMessageOptions.DontRequireReceiver);
		}
	}


}
