/*
 * Counts whole seconds since Start or since the last isreset request, publishing them each frame
 * in roundedRestSeconds.
 */
using UnityEngine;

public class Leveltarget : MonoBehaviour {

	public static int roundedRestSeconds;
	public static bool isreset;
	float startTime;

	void Start () {
		startTime = Time.time;
	}

	void Update () {
		if (isreset) {
			isreset = false;
			startTime = Time.time;
		}
		// For example, 3.7 seconds elapsed gives 3.
		roundedRestSeconds = Mathf.FloorToInt (Time.time - startTime);
	}
}
