/*
 * Holds a group of physics pieces still and drops them later. Start records the root's pose and
 * each child's first Rigidbody2D pose while making those bodies kinematic. Startnow releases them
 * half a second later. Resetagain restores every stored pose and sends Reset upward from the
 * trigger object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Enablegravity : MonoBehaviour {
		

	Rigidbody2D Myrigid;
	public bool Iseditor;
	public List<Vector3> pos; 
	public List<Vector3> rot;
	public List<Rigidbody2D> allrigids;

	Vector3 Initialpos;
	Vector3 Initialrot;
	public GameObject Triggerobj;
	// Use this for initialization
	void Start () {
		Storepos ();
		if (transform.root.GetComponentInChildren<Checktriggeraction> ()) {
			Triggerobj = transform.root.GetComponentInChildren<Checktriggeraction> ().gameObject;
		}

		}
	
	public void Startnow()
	{

		// The release runs by name through Invoke, so renaming AfterDelay stops it silently.
		Invoke ("AfterDelay", 0.5f);
	}

	public void AfterDelay()
	{

		
		foreach (Transform child in transform) {
			if (child.GetComponentInChildren<Rigidbody2D> ()) {
				child.GetComponentInChildren<Rigidbody2D> ().isKinematic = false;
			}

		}
	}

	/// <summary>
	/// Each call appends without clearing, so Resetagain iterates over every entry ever stored.
	/// </summary>
	public void Storepos()
	{
		Initialpos = transform.root.position;
		Initialrot = transform.root.eulerAngles;


		// Only the first Rigidbody2D under each direct child is handled; children without one are
		// skipped.
		foreach (Transform child in transform) {
			if (child.GetComponentInChildren<Rigidbody2D> ()) {
				child.GetComponentInChildren<Rigidbody2D> ().isKinematic = true;
				pos.Add (child.GetComponentInChildren<Rigidbody2D>().transform.position);
				rot.Add (child.GetComponentInChildren<Rigidbody2D>().transform.eulerAngles);
				allrigids.Add(child.GetComponentInChildren<Rigidbody2D>());
			}

		}
	}

	public void Resetagain()
	{
		transform.root.position = Initialpos;
		transform.root.eulerAngles = Initialrot;

		print ("Count is " + allrigids.Count);
		// Storepos fills pos, rot and allrigids together, so index i names the same body in all
		// three.
		for (int i = 0; i < allrigids.Count; i++) {
			allrigids [i].isKinematic = true;
			allrigids [i].transform.position = pos [i];
			allrigids [i].transform.eulerAngles =rot [i];
		}

		if (Triggerobj) {
			Triggerobj.SendMessageUpwards ("Reset", SendMessageOptions.DontRequireReceiver);
		}
	}
}
