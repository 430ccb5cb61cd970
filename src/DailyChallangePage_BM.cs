/*
 * Carries one static flag and no behaviour.
 */
using UnityEngine;

public class DailyChallangePage_BM : MonoBehaviour {

	public static bool isDailyChalLevelPlaying;
}
