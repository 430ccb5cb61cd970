using UnityEngine;

public class Ping : MonoBehaviour {


	public string Axisname="y";
	public float Value=1;
	public float Timetofinish=1;
	// Use this for initialization
	void Start () {
		// Moves back and forth forever along the chosen local axis, slowing as it nears each end.
		iTween.MoveTo (gameObject, iTween.Hash ("" + Axisname, Value, "time", Timetofinish, "easetype", iTween.EaseType.easeOutSine, "islocal", true,"Looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
