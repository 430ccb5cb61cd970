using UnityEngine;

public class LevelEditorController : MonoBehaviour {

	// A crash in the editor's test run goes back to editing.
	public static void NotifyLevelFail () {
		GameObject.Find ("Camera").GetComponent<MainView> ().EditMode ();
	}
}
