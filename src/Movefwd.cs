/*
 * Pushes its body forward only while touching the object named "Constant (4)" after Startnow. The
 * force is mass times Speedmove, so acceleration is Speedmove, applied until speed reaches
 * Maxspeed.
 */
using UnityEngine;

public class Movefwd : MonoBehaviour {

	Rigidbody2D Rigidobj;
	public float Speedmove=5;
	public float Maxspeed=5;
	public bool Isstart;
	// Use this for initialization
	void Start () {
		if (GetComponent<Rigidbody2D> ()) {
			Rigidobj = GetComponent<Rigidbody2D> ();
		}
	}

	void OnCollisionStay2D(Collision2D coll)
	{
		if (coll.gameObject.name == "Constant (4)") {
			if (Isstart) {
				if (Rigidobj.velocity.magnitude < Maxspeed) {
					Rigidobj.AddForce (Rigidobj.transform.right * Rigidobj.mass * Speedmove);
				}
			}
		}
	}

	public void Startnow()
	{
		Isstart = true;
	}
	
}
