/*
 * Loads a scene by name through Application.LoadLevel.
 */
using UnityEngine;

public class loading : MonoBehaviour {

	public static void LoadTheLevel (string name) {
		Application.LoadLevel (name);
	}
}
