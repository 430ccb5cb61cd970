/*
 * Carries one static pause flag and no behaviour.
 */
using UnityEngine;

public class Editortarget : MonoBehaviour {

	public static bool ispaused;
}
