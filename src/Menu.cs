/*
 * Holds only shared static values: a level distance and two flags.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public static int lvldistance = 1;
	public static bool Iscreatenew, islevelcomplete;
}
