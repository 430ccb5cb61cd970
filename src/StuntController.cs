/*
 * Plays the stunt clip at an index, raises GameController.StuntDone, then calls ShowStuntTarget.
 */
using UnityEngine;

public class StuntController : MonoBehaviour {

	// Animation clip of each stunt.
	public string[] stunts;

	public void ShowStunt (int index) {
		GetComponent<Animation> ().Play (stunts [index]);
		GameController.StuntDone++;
		GameController.Instance.ShowStuntTarget ();
	}
}
