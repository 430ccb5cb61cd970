/*
 * Keeps the menu's chosen bike index, set through UpdateBike; Awake keeps the latest instance.
 */
using UnityEngine;

public class BikeUpgrade_Menu : MonoBehaviour {

	public static BikeUpgrade_Menu Instance;
	public int bikeIndex;

	void Awake () {
		Instance = this;
	}

	public void UpdateBike (int index) {
		bikeIndex = index;
	}
}
