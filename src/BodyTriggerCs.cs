/*
 * Only two static flags about level completion, with no behaviour.
 */
using UnityEngine;

public class BodyTriggerCs : MonoBehaviour {

	public static bool Islevelcompleted;
	public static bool EditorlevelComplete;
}
