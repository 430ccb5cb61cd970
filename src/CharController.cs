/*
 * Plays rider poses by clip name on this object's Animation; Awake keeps the latest instance in
 * obj, which Show reads.
 */
using UnityEngine;

public class CharController : MonoBehaviour {

	public static CharController obj;

	void Awake () {
		obj = this;
	}

	void Play (string pose) {
		GetComponent<Animation> ().Play (pose);
	}

	public void LeanForward () {
		Play ("LeanForward");
	}

	public void LeanBackWard () {
		Play ("LeanBackWard");
	}

	public void RidePose () {
		Play ("RidePose");
	}

	public void LeanNormal () {
		Play ("LeanNormal");
	}
}
