/*
 * Shows or hides its own game object through Open and Close.
 */
using UnityEngine;

public class LoadingPage : MonoBehaviour {

	public void Open () {
		gameObject.SetActive (true);
	}

	public void Close () {
		gameObject.SetActive (false);
	}
}
