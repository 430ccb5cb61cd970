/*
 * Carries one static flag and no behaviour.
 */
using UnityEngine;

public class InGameUIManager : MonoBehaviour {

	public static bool isFromIngame;
}
