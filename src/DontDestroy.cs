using UnityEngine;
public class DontDestroy : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		// Keeps this object alive when a new scene loads.
		DontDestroyOnLoad (gameObject);
	}
}
