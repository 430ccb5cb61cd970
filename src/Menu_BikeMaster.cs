/*
 * Shows itself with one of its pages active, chosen by index, and holds two shared static flags.
 */
using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour {

	public static bool IsMultiPlayer;
	public static bool goingtoFail;
	public GameObject[] pages;

	public void Open (int page) {
		gameObject.SetActive (true);
		// An index outside the array leaves every page hidden, because no i equals it.
		for (int i = 0; i < pages.Length; i++)
			pages [i].SetActive (i == page);
	}

	public void Close () {
		gameObject.SetActive (false);
	}
}
