/*
 * Holds the gameplay bike's start point and stunt icon; Awake keeps the latest instance in
 * Instance, and the two methods show or hide the icon.
 */
using UnityEngine;

public class BikeUpgrade : MonoBehaviour {

	public static BikeUpgrade Instance;
	public static bool IsGamePaused;
	public Vector3 StartPosition;
	public Vector3 FinalPosition;
	public float distance;
	public GameObject stuntIcon;

	void Awake () {
		Instance = this;
	}

	public void ShowStunt () {
		stuntIcon.SetActive (true);
	}

	public void HideStuntIcon () {
		stuntIcon.SetActive (false);
	}
}
