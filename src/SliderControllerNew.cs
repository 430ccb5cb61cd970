using UnityEngine;

public class SliderControllerNew : MonoBehaviour {

	// World units moved per screen pixel dragged.
	public float speed = 0.02f;
	Vector3 last;

	void Update () {
		if (Input.GetMouseButton (0) && !Input.GetMouseButtonDown (0))
			transform.Translate (new Vector3 ((Input.mousePosition.x - last.x) * speed, 0, 0));
		last = Input.mousePosition;
	}
}
