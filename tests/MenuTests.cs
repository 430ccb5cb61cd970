/*
 * Runs the bike menu scene through its pages, sound setting, coin balance, store, bike upgrades,
 * level selection, intro animations and the ad manager that outlives scene loads. Press requires
 * that the named button accepted the press, then runs a frame so the page it opens is in place
 * before the next check. Reload loads the menu again without Game.Start, keeping statics and
 * PlayerPrefs as they are.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static void Press(string name)
	{
		// The name is the failure message, so a refused press shows which button failed.
		Assert.True(Host.Press(name), name);
		Host.Frame();
	}

	static int Coins()
	{
		return PlayerPrefs.GetInt(StoreManager.KEY_COINS);
	}

	static void Reload()
	{
		Host.Load("MENU_BIKEMASTER");
		Host.Frame();
	}

	[Fact]
	public void Navigation_ShowsOnePage_ReturnLandsOnUpgrade_TutorialOpensEditorMenu()
	{
		Game.Start("MENU_BIKEMASTER");
		Assert.True(Game.Shown("MainMenu"));
		Assert.False(Game.Shown("EditorMenu"));
		Assert.False(Game.Shown("UpgradePage"));
		Press("Settings");
		Assert.True(Game.Shown("SettingPage"));
		Assert.False(Game.Shown("MenuPage"));
		Press("SettingBack");
		Assert.True(Game.Shown("MainMenu"));
		Assert.False(Game.Shown("SettingPage"));
		// isFromIngame lands one load on the upgrade page, and startwithPage 2 lands one load on
		// the editor menu; each following reload is back on MainMenu.
		InGameUIManager.isFromIngame = true;
		Reload();
		Assert.True(Game.Shown("UpgradePage"));
		Assert.False(Game.Shown("MenuPage"));
		Reload();
		Assert.True(Game.Shown("MainMenu"));
		UIManager.startwithPage = 2;
		Reload();
		Assert.True(Game.Shown("EditorMenu"));
		Assert.False(Game.Shown("MainMenu"));
		Reload();
		Assert.True(Game.Shown("MainMenu"));
	}

	[Fact]
	public void Sound_ButtonTogglesLabelVolumeAndSavedValue()
	{
		Game.Start("MENU_BIKEMASTER");
		Press("Settings");
		// The label names what pressing will do: it reads SOUND OFF while sound plays. The toggle
		// saves "false", mutes the listener and shows SOUND ON, and this state survives leaving
		// and reopening the page.
		Assert.Equal("SOUND OFF", Game.Text("SoundText"));
		Press("SoundButton");
		Assert.Equal("SOUND ON", Game.Text("SoundText"));
		Assert.Equal("false", PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND));
		Assert.Equal(0, AudioListener.volume);
		Press("SettingBack");
		Press("Settings");
		Assert.Equal("SOUND ON", Game.Text("SoundText"));
		Press("SoundButton");
		Assert.Equal("SOUND OFF", Game.Text("SoundText"));
		Assert.Equal("true", PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void Sound_UnknownSavedValue_IsLeftAsItIs()
	{
		Game.Start("MENU_BIKEMASTER");
		Press("Settings");
		// A saved value other than "true" or "false" is kept unchanged by the toggle, with the
		// label and volume as they were.
		PlayerPrefs.SetString(StoreManager.ISPLAYING_SOUND, "muted");
		Press("SoundButton");
		Assert.Equal("muted", PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND));
		Assert.Equal("SOUND OFF", Game.Text("SoundText"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void Coins_LabelShowsSavedBalance_NewSaveHas50()
	{
		Game.Start("MENU_BIKEMASTER");
		// The coin total is hidden on the main menu. A new save reports 50 coins, and a saved 7000
		// shows after a reload.
		Assert.False(Game.Shown("Totalscore"));
		Press("Play");
		Assert.Equal("50", Game.Text("CoinsText"));
		Assert.Equal(50, Coins());
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 7000);
		Reload();
		Press("Play");
		Assert.Equal("7000", Game.Text("CoinsText"));
	}

	[Fact]
	public void Store_OffersBuyTheirItems_AllLevelsOwnedDisablesLevelOffer()
	{
		Game.Start("MENU_BIKEMASTER");
		Press("Store");
		Assert.True(Game.Shown("StorePage"));
		Assert.True(Game.Shown("Totalscore"));
		Press("BuyNoAds");
		Press("BuyAllBikes");
		Press("BuyAllLevels");
		Press("BuyCombo");
		// Each of the four offers logs its item number, 0 to 3, as not paid.
		for (int i = 0; i < 4; i++)
			Assert.Contains("Purchase of item " + i + ": not paid", Game.Log.ToString());
		Press("StoreClose");
		Assert.False(Game.Shown("StorePage"));
		// Owning 15 levels disables only the all-levels offer.
		PlayerPrefs.SetInt(StoreManager.LEVELS_UNLOCK, 15);
		Press("Store");
		Assert.False(Game.Find<Button>("BuyAllLevels").interactable);
		Assert.True(Game.Find<Button>("BuyAllBikes").interactable);
		Assert.True(Game.Find<Button>("BuyCombo").interactable);
	}

	[Fact]
	public void AllBikesOwned_NeedsFirstTenBikes_LaterOnesDoNotCount()
	{
		Game.Start("MENU_BIKEMASTER");
		foreach (string bike in StoreManager.BikeUnlock)
			PlayerPrefs.SetString(bike, bike == "Bike10" ? "Lock" : "Unlock");
		Press("Store");
		Assert.True(Game.Find<Button>("BuyAllBikes").interactable);
		Press("StoreClose");
		Press("Play");
		Assert.True(Game.Shown("UnlockAll"));
		PlayerPrefs.SetString("Bike10", "Unlock");
		Press("UpgradeBack");
		Press("Store");
		Assert.False(Game.Find<Button>("BuyAllBikes").interactable);
		Press("StoreClose");
		Press("Play");
		Assert.False(Game.Shown("UnlockAll"));
	}

	[Fact]
	public void Upgrade_BrowseBuyAndPlay_UnlockAllUnpaid()
	{
		Game.Start("MENU_BIKEMASTER");
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 15000);
		Press("Play");
		// The first bike has no price or Prev button. Bike2 costs 5000, so 15000 drops to 10000,
		// and the third bike, at 10000, is the last, with no Next.
		Assert.False(Game.Shown("PriceButton"));
		Assert.False(Game.Shown("Prev"));
		Press("Next");
		Assert.True(Game.Shown("Bike2"));
		Assert.True(Game.Shown("Prev"));
		Assert.Equal("$ 5000", Game.Text("PriceText"));
		Press("PriceButton");
		Assert.False(Game.Shown("PriceButton"));
		Assert.Equal(10000, Coins());
		Assert.Equal("10000", Game.Text("CoinsText"));
		Press("Next");
		Assert.Equal("$ 10000", Game.Text("PriceText"));
		Assert.False(Game.Shown("Next"));
		Press("UnlockAll");
		// The unpaid unlock-all logs item 1 and leaves the price in place.
		Assert.Contains("Purchase of item 1: not paid", Game.Log.ToString());
		Assert.Equal("$ 10000", Game.Text("PriceText"));
		Press("Prev");
		Press("UpgradePlay");
		Assert.True(Game.Shown("LevelSelectionPage"));
		Assert.False(Game.Shown("UpgradePage"));
	}

	[Fact]
	public void BuyBike_DeductsOnlyWhenCoinsCoverCost()
	{
		Game.Start("MENU_BIKEMASTER");
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 4999);
		Press("Play");
		Press("Next");
		// 4999 is one short of the 5000 price, so the log entry appears and nothing is deducted;
		// exactly 5000 buys the bike, leaving 0.
		Press("PriceButton");
		Assert.Contains("unlock all Here....", Game.Log.ToString());
		Assert.Equal(4999, Coins());
		Assert.Equal("$ 5000", Game.Text("PriceText"));
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 5000);
		Press("PriceButton");
		Assert.Equal(0, Coins());
		Assert.Equal("Unlock", PlayerPrefs.GetString("Bike2"));
		Assert.False(Game.Shown("PriceButton"));
	}

	[Fact]
	public void UnlockAllBikes_NothingWhileUnpaid_EveryBikeOncePaid()
	{
		Game.Start("MENU_BIKEMASTER");
		Press("Play");
		Press("Next");
		// While unpaid, UnlockAll leaves Bike2 locked. Once purchasesPaid is set, it unlocks every
		// BikeUnlock entry and removes the price and UnlockAll buttons.
		Press("UnlockAll");
		Assert.Equal("Lock", PlayerPrefs.GetString("Bike2"));
		Assert.Equal("$ 5000", Game.Text("PriceText"));
		AdManager.purchasesPaid = true;
		Press("UnlockAll");
		Assert.All(StoreManager.BikeUnlock, bike => Assert.Equal("Unlock", PlayerPrefs.GetString(bike)));
		Assert.False(Game.Shown("PriceButton"));
		Assert.False(Game.Shown("UnlockAll"));
		Press("UpgradePlay");
		Assert.True(Game.Shown("LevelSelectionPage"));
	}

	[Fact]
	public void Levels_WorldTitleTilesSliderLockRateUnlockAllAndPlay()
	{
		Game.Start("MENU_BIKEMASTER");
		Press("Worlds");
		Assert.True(Game.Shown("WorldSelectPage"));
		Press("World2");
		Assert.False(Game.Shown("WorldSelectPage"));
		Assert.Equal("World2Title", Game.Find<Image>("WorldTitle").overrideSprite.name);
		Host.Run(1);
		// In world 2 the first tile is opaque, while Tile2 shows at alpha 0.3 until all levels are
		// bought.
		Assert.Equal(1, Game.Find<SpriteRenderer>("Tile1").color.a);
		Assert.Equal(0.3f, Game.Find<SpriteRenderer>("Tile2").color.a);
		// Dragging left by 500 px over half a second scales Tile2 to 1.5.
		Scenes.Drag(new Vector2(900, 600), new Vector2(400, 600), 0.5f);
		Host.Run(1);
		Assert.Equal(1.5f, Game.Find<Transform>("Tile2").localScale.x, 2);
		// PlayLevel on locked Tile2 stays in the menu. After the paid unlock and a frame to
		// refresh the tiles, it loads GAMEPLAY.
		Press("PlayLevel");
		Assert.Equal("MENU_BIKEMASTER", Application.loadedLevelName);
		Press("RateButton");
		Assert.Equal("Rate to support", Game.Text("RateText"));
		Press("RateClose");
		Press("UnlockAllLevels");
		Assert.Contains("Purchase of item 2: not paid", Game.Log.ToString());
		AdManager.purchasesPaid = true;
		Press("UnlockAllLevels");
		Assert.False(Game.Shown("UnlockAllLevels"));
		Host.Frame();
		Assert.Equal(1, Game.Find<SpriteRenderer>("Tile2").color.a);
		Press("PlayLevel");
		Assert.Equal("GAMEPLAY", Application.loadedLevelName);
	}

	[Fact]
	public void IntroPages_ItemsDropInFromAbove_ComeToRestAfterCloseMidIntro()
	{
		Game.Start("MENU_BIKEMASTER");
		Press("Profile");
		Assert.True(Game.Shown("ProfilePage"));
		Assert.True(Game.Find<Transform>("ProfileName").position.y > 900);
		Host.Run(1);
		Assert.Equal(0, Game.Find<Transform>("ProfileName").position.y, 1);
		Press("ProfileClose");
		Assert.False(Game.Shown("ProfilePage"));
		// closed mid-drop and opened again, the items still come to rest in place
		Press("Profile");
		Host.Run(0.2f);
		Press("ProfileClose");
		Press("Profile");
		Host.Run(1);
		Assert.Equal(0, Game.Find<Transform>("ProfileName").position.y, 1);
		Assert.Equal(Vector3.one, Game.Find<Transform>("ProfilePlays").localScale);
		Press("ProfileClose");
		// The level selection page drops its buttons in the same way, and they still come to rest
		// at y 0 after the page is left partway through.
		Press("Play");
		Press("UpgradePlay");
		Host.Run(0.3f);
		Press("LevelUpgrade");
		Press("UpgradePlay");
		Host.Run(1);
		Assert.Equal(0, Game.Find<Transform>("PlayLevel").position.y, 1);
		Assert.Equal(0, Game.Find<Transform>("ChangeWorld").position.y, 1);
	}

	[Fact]
	public void LevelClick_TapOnLevelBox_PrintsItsNumber()
	{
		Game.Start("MENU_BIKEMASTER");
		// Taps 288 px apart on the three level boxes log their numbers 1 to 3 in order. Carriage
		// returns are stripped so the check holds with either line ending.
		Scenes.Point(new Vector2(352, 360), true);
		Scenes.Point(new Vector2(640, 360), true);
		Scenes.Point(new Vector2(928, 360), true);
		Assert.Contains("i value 1\ni value 2\ni value 3\n", Game.Log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void AdManager_SurvivesSceneLoads()
	{
		Game.Start("MENU_BIKEMASTER");
		AdManager ads = AdManager.instance;
		Reload();
		Host.Load("GAMEPLAY");
		Host.Frame();
		Reload();
		// The same AdManager instance survives menu and gameplay loads, and only one object has
		// that name.
		Assert.Same(ads, AdManager.instance);
		Assert.Single(Host.Objects(), o => o.name == "AdManager");
	}
}
