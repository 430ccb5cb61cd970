/*
 * Carries one static flag and no behaviour.
 */
using UnityEngine;

public class JoyStickTest : MonoBehaviour {

	public static bool joystickActivated;
}
