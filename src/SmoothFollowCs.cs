/*
 * Centres the camera on the player in x and y after each frame's movement, and eases its
 * orthographic size toward longSize while any long-view flag is set, else back to its size at
 * Awake.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour {

	public static SmoothFollowCs mee;
	public Transform player;
	public Transform playerhead;
	public bool Islongview, Islongview2, Islongview3;
	// Orthographic size while a long view is set; otherwise the camera's own size.
	public float longSize = 8;
	float size;

	void Awake () {
		mee = this;
		size = GetComponent<Camera> ().orthographicSize;
	}

	void LateUpdate () {
		if (!player)
			return;
		transform.position = new Vector3 (player.position.x, player.position.y, transform.position.z);
		Camera cam = GetComponent<Camera> ();
		// At 60 fps this closes a thirtieth of the gap each frame.
		cam.orthographicSize = Mathf.Lerp (cam.orthographicSize, Islongview || Islongview2 || Islongview3 ? longSize : size, 2 * Time.deltaTime);
	}
}
