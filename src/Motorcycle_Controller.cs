/*
 * Holds only a shared static score.
 */
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour {

	public static int score;
}
