/*
 * Stores the chosen world in a shared field, hides itself, then has UIManager.Obj show the level
 * selection page.
 */
using UnityEngine;

public class SelectWorld_BM : MonoBehaviour {

	public static int selectedWorld = 1;

	public void Open () {
		gameObject.SetActive (true);
	}

	public void Close () {
		gameObject.SetActive (false);
	}

	public void SelectWorld (int world) {
		selectedWorld = world;
		Close ();
		UIManager.Obj.ShowLevelSelectionPage ();
	}
}
