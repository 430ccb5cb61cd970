using UnityEngine;

public class RTCameraController : MonoBehaviour {

	// World units moved per screen pixel dragged.
	public float speed = 0.02f;
	Vector3 last;

	void Update () {
		if (Input.GetMouseButton (0) && !Input.GetMouseButtonDown (0))
			transform.Translate ((last - Input.mousePosition) * speed);
		last = Input.mousePosition;
	}
}
