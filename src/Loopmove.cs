/*
 * Swings the object back and forth along x around where it started, by up to distance units.
 */
using UnityEngine;

public class Loopmove : MonoBehaviour {

	public float distance = 2, speed = 1;
	Vector3 start;

	void Start () {
		start = transform.position;
	}

	void Update () {
		transform.position = start + new Vector3 (Mathf.Sin (Time.time * speed) * distance, 0, 0);
	}
}
