using UnityEngine;

public class LevelFail_BikeMaster : MonoBehaviour {

	// The crash screen, which carries the Levelfail script.
	public GameObject Levelfail;

	public void Open () {
		Levelfail.SetActive (true);
	}

	public void GoHome () {
		GameController.Instance.GoHome ();
	}

	public void Replay () {
		GameController.Instance.ShowLoadingPage ();
		Application.LoadLevel (Application.loadedLevel);
	}
}
