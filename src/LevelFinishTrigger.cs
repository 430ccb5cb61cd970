/*
 * Reports completion at the trigger's position when a collider from another hierarchy enters.
 */
using UnityEngine;

public class LevelFinishTrigger : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D col) {
		if (col.transform.root != transform.root)
			GameController.NotifyLevelComplete (transform.position);
	}
}
