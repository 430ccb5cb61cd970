/*
 * Switches to edit mode by clearing the shared test flag and showing the edit panel.
 */
using UnityEngine;

public class MainView : MonoBehaviour {

	public static bool nowinTestMode;
	public GameObject editPanel;

	public void EditMode () {
		nowinTestMode = false;
		editPanel.SetActive (true);
	}
}
