using UnityEngine;

public class Checktriggeraction : MonoBehaviour {

	bool done;

	void OnTriggerEnter2D (Collider2D col) {
		// Parts of the same prop do not start it.
		if (done || col.transform.root == transform.root)
			return;
		done = true;
		transform.root.BroadcastMessage ("Startnow", SendMessageOptions.DontRequireReceiver);
	}

	public void Reset () {
		done = false;
	}
}
