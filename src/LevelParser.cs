/*
 * Turns the editor level into text and shares codes: saveToServer writes one line per direct child
 * of levelRoot with its name and x, y, uploads the text and shows the returned code in the lvlcode
 * text.
 */
using UnityEngine;

public class LevelParser : MonoBehaviour {

	public static LevelParser mee;
	// Parent of the objects placed in the editor.
	public Transform levelRoot;

	void Awake () {
		mee = this;
	}

	public void saveToServer (bool isUpdate) {
		string level = "";
		foreach (Transform t in levelRoot)
			level += t.name + " " + t.position.x + " " + t.position.y + "\n";
		GameObject.Find ("lvlcode").GetComponent<GUIText> ().text = LevelServer.Upload (level);
	}

	public static void shareMyLevelCode (string code) {
		// Opens a share page with the code placed in the query string.
		Application.OpenURL ("http://www.games-portal.example/share?code=" + code);
	}
}
