/*
 * A panel that shows or hides itself and sets the text of its message.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUs_BM : MonoBehaviour {

	public Text message;

	public void Open () {
		gameObject.SetActive (true);
	}

	public void Close () {
		gameObject.SetActive (false);
	}

	public void AssignText (string text) {
		message.text = text;
	}
}
