/*
 * Holds only the static key name Earnedcash as a string.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour {

	public static string Earnedcash = "Earnedcash";
}
