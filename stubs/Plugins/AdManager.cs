// Replacement for the ads and in-app purchase service: shows no ads and answers every purchase unpaid,
// unless a test switches purchases to paid.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum PageType { InGame, Upgrade }
	public static AdManager instance;
	// Set only by tests (internal, visible to the test assembly alone).
	internal static bool purchasesPaid;

	void Awake ()
	{
		instance = this;
	}

	public void RunActions (PageType page, int level, int extra)
	{
		Debug.Log ("Ad request: " + page + " " + level + " " + extra);
	}

	public void ShowMoreGames ()
	{
		Debug.Log ("More games request");
	}

	public void BuyItem (int item, bool consumable)
	{
		Debug.Log ("Purchase of item " + item + (purchasesPaid ? ": paid" : ": not paid"));
		// Item 1 unlocks all bikes, item 2 all levels.
		if (purchasesPaid && item == 1)
			UpgradePage.UNLCOK_ALL_LEVELS ();
		if (purchasesPaid && item == 2 && LevelSelection_BikeMaster.mee)
			LevelSelection_BikeMaster.mee.unlockalllevels ();
	}
}
