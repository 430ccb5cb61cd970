/*
 * Shows the message object for one second; a new ShowText cancels the pending hide, so the second
 * restarts.
 */
using UnityEngine;

public class InfoText : MonoBehaviour {

	public static InfoText obj;
	public GameObject text;

	void Awake () {
		obj = this;
	}

	public void ShowText () {
		text.SetActive (true);
		CancelInvoke ("HideText");
		Invoke ("HideText", 1);
	}

	void HideText () {
		text.SetActive (false);
	}
}
