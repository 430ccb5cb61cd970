/*
 * Names the PlayerPrefs keys for saved progress and wraps PlayerPrefs to read and write integers
 * under any key.
 */
using UnityEngine;

public class PlayerPrefManager : MonoBehaviour {

	public static string totalScore = "totalScore";
	// Same key as the store page reads.
	public static string levelsUnlocked = StoreManager.LEVELS_UNLOCK;
	public static string levels_Wa_Unlocked = "levels_Wa_Unlocked";
	public static string levels_Wb_Unlocked = "levels_Wb_Unlocked";
	public static string AllbikesDone = "AllbikesDone";

	public static int getIntVal (string key, int def) {
		// Returns def when the key was never set.
		return PlayerPrefs.GetInt (key, def);
	}

	public static void setIntVal (string key, int value) {
		PlayerPrefs.SetInt (key, value);
	}
}
