/*
 * Opens or closes the level-complete page by switching its own object on or off.
 */
using UnityEngine;

public class LevelCompletePage : MonoBehaviour {

	public void Open () {
		gameObject.SetActive (true);
	}

	public void Close () {
		gameObject.SetActive (false);
	}
}
