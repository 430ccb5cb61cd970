/*
 * Locks or unlocks the level tiles each time the object is enabled: it reads the unlocked count
 * saved for the selected world, defaulting to 1, and locks every tile past that count.
 */
using UnityEngine;

public class LevelButtonsCreator_BM : MonoBehaviour {

	public static LevelButtonsCreator_BM mee;
	public static int totalLevelsInGame = 15, totalLevelsInGameW1 = 15, totalLevelsInGameW2 = 15;
	public Sprite[] _sprits;
	public LevelSObject[] lvlButtons;

	void Awake () {
		mee = this;
	}

	void OnEnable () {
		RefreshTiles ();
	}

	public void RefreshTiles () {
		string key = SelectWorld_BM.selectedWorld == 2 ? PlayerPrefManager.levels_Wb_Unlocked : PlayerPrefManager.levels_Wa_Unlocked;
		int unlocked = PlayerPrefManager.getIntVal (key, 1);
		for (int i = 0; i < lvlButtons.Length; i++)
			lvlButtons [i].isLock = i + 1 <= unlocked ? 0 : 1;
	}
}
