// Builds the menu scene MENU_BIKEMASTER: main menu, bike upgrade, world and level selection, settings, store, profile and loading pages.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void Menu()
	{
		// The AdManager is made only when none exists, so loading this scene again keeps the
		// existing one.
		if (!AdManager.instance)
			Add<AdManager>("AdManager").gameObject.AddComponent<DontDestroy>();
		UIManager ui = Add<UIManager>("UIManager");
		ui.Totalscore = Make("Totalscore");
		ui.Totalscore.AddComponent<UpdateMyCoins>().CoinsTxt = Text("CoinsText", ui.Totalscore);

		// Main menu with its three pages (page 2 opens after the editor tutorial).
		Menu_BikeMaster menu = ui._menupage = Add<Menu_BikeMaster>("MenuPage");
		GameObject main = Text("MainMenu", menu.gameObject, "MAIN MENU").gameObject;
		GameObject editor = Text("EditorMenu", menu.gameObject, "LEVEL EDITOR").gameObject;
		// Page order is main, multiplayer, editor; the editor page is index 2.
		menu.pages = new[] { main, Text("MultiplayerMenu", menu.gameObject, "MULTIPLAYER").gameObject, editor };
		// This button loads the scene named LevelEditor.
		Button("CreateLevel", editor, () => loading.LoadTheLevel("LevelEditor"));

		// Bike upgrade page and the 3D bikes it shows.
		UpgradePage up = ui._upgradepage = Add<UpgradePage>("UpgradePage");
		up.UpgradeSet = Make("UpgradeSet");
		up.UpgradeSet.AddComponent<BikeUpgrade_Menu>();
		up.AllUpgrades = new[] { Make("Bike1", up.UpgradeSet), Make("Bike2", up.UpgradeSet), Make("Bike3", up.UpgradeSet) };
		// Only Bike1 is shown at start.
		up.AllUpgrades[1].SetActive(false);
		up.AllUpgrades[2].SetActive(false);
		up.Target = Make("BikeTarget", up.UpgradeSet);
		up.Cam = Add<Camera>("UpgradeCamera", null, 0, 2, -10).gameObject;
		// PriceText is a label inside PriceButton; both PriceButton and UpgradePlay open level
		// selection.
		up.PlayText = Text("PriceText", Button("PriceButton", up.gameObject, up.ShowLevelSelection).gameObject);
		Button("UpgradePlay", up.gameObject, up.ShowLevelSelection);
		up.NextBtn = Button("Next", up.gameObject, up.Next).gameObject;
		up.PreBtn = Button("Prev", up.gameObject, up.Prev).gameObject;
		up.UnlockAllBtn = Button("UnlockAll", up.gameObject, up.UnlockAllCars).gameObject;
		Button("UpgradeBack", up.gameObject, up.ShowMenu);

		// World and level selection: a row of level tiles dragged past a focus point.
		LevelSelection_BikeMaster ls = ui._levelselectionpage = Add<LevelSelection_BikeMaster>("LevelSelectionPage");
		GameObject lp = ls.gameObject;
		ls.objs = new[] { lp };
		ls.menuScriptRef = menu;
		ls.upgradeScriptRef = up;
		ls.title = Add<Image>("WorldTitle", lp);
		ls.titleImgs = new[] { Blank("World1Title"), Blank("World2Title") };
		ls.objectsType1 = new[] { Button("ChangeWorld", lp, ls.OpenWorldSelection).gameObject, Button("RateButton", lp, ls.showrating).gameObject,
			Button("UnlockAllLevels", lp, () => { ls.StoreLevlsunlock(); AdManager.instance.BuyItem(2, true); }).gameObject };
		ls.objectsType2 = new[] { Button("PlayLevel", lp, ls.PlayLevel).gameObject, Button("LevelUpgrade", lp, ls.OpenUpgrade).gameObject };
		ls.objectsType3 = new[] { Button("LevelsBack", lp, ls.OpenMenu).gameObject };
		LevelButtonsCreator_BM creator = ls.levelButtonsCreatorRef = Add<LevelButtonsCreator_BM>("LevelButtons", lp);
		creator._sprits = new[] { Blank("Tile1"), Blank("Tile2"), Blank("Tile3") };
		SliderControllerNew slider = Add<SliderControllerNew>("LevelSlider", lp);
		Transform focus = Make("FocusPoint", lp).transform;
		creator.lvlButtons = new LevelSObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Tiles sit at x 0, 10 and 20 under the slider and are numbered "1" to "3";
			// LevelButtonsCreator_BM.RefreshTiles sets their lock state when its object is
			// enabled.
			LevelSObject tile = creator.lvlButtons[i] = Add<LevelSObject>("Tile" + (i + 1), slider.gameObject, i * 10);
			tile.objToCheck = focus;
			tile.lvlNumber = tile.gameObject.AddComponent<TextMesh>();
			tile.lvlNumber.text = "" + (i + 1);
			tile.skin = tile.gameObject.AddComponent<SpriteRenderer>();
			tile.sliderControlerRef = slider;
			tile.levelsBtnCreatorRef = creator;
		}
		SelectWorld_BM world = ls.worldSelectionRef = Add<SelectWorld_BM>("WorldSelectPage");
		Button("World1", world.gameObject, () => world.SelectWorld(1));
		Button("World2", world.gameObject, () => world.SelectWorld(2));
		RateUs_BM rate = ls.rateScriptRef = Add<RateUs_BM>("RatePopup");
		rate.message = Text("RateText", rate.gameObject);
		Button("RateClose", rate.gameObject, rate.Close);

		// Settings, store, loading and profile pages.
		SettingPage set = ui._settingpage = Add<SettingPage>("SettingPage");
		set.SoundTxt = Text("SoundText", set.gameObject);
		Button("SoundButton", set.gameObject, set.OnSoundClick);
		Button("SettingBack", set.gameObject, set.ShowMenu);
		Button("SettingMoreGames", set.gameObject, set.MoreGames);
		StorePage store = ui._storepage = Add<StorePage>("StorePage");
		store.AllButtons = new Button[4];
		string[] offers = { "BuyNoAds", "BuyAllBikes", "BuyAllLevels", "BuyCombo" };
		for (int i = 0; i < 4; i++)
		{
			// The loop variable is copied so each lambda keeps its own index 0..3 rather than
			// sharing one variable.
			int item = i;
			store.AllButtons[i] = Button(offers[i], store.gameObject, () => AdManager.instance.BuyItem(item, true));
		}
		Button("StoreClose", store.gameObject, store.Close);
		ui._loadingpage = Add<LoadingPage>("LoadingPage");
		Text("LoadingText", ui._loadingpage.gameObject, "LOADING...");
		Profile_BM profile = Add<Profile_BM>("ProfilePage");
		GameObject pp = profile.gameObject;
		profile.objectsType1 = new[] { (profile.Name = Text("ProfileName", pp, "Player")).gameObject };
		profile.objectsType2 = new[] { (profile.totalPlays = Text("ProfilePlays", pp, "Plays 0")).gameObject };
		profile.objectsType3 = new[] { (profile.Wins = Text("ProfileWins", pp, "Wins 0")).gameObject };
		Button("ProfileClose", pp, profile.Close);

		// Main menu buttons.
		Button("Play", main, ui.ShowUpgradePage);
		Button("Settings", main, ui.ShowSettingPage);
		Button("Store", main, ui.ShowStorePage);
		Button("Profile", main, profile.Open);
		Button("Worlds", main, ls.OpenWorldSelection);
		// The world, rate and profile pages are built active so their buttons can attach, then
		// hidden.
		world.gameObject.SetActive(false);
		rate.gameObject.SetActive(false);
		pp.SetActive(false);

		// Level boxes picked by a tap through their own camera.
		Camera cam = Add<Camera>("LevelCamera", null, 300, 0, -10);
		cam.gameObject.AddComponent<Gotolevel>().Cam = cam;
		for (int i = 0; i < 3; i++)
			Add<BoxCollider>("Level" + (i + 1), null, 296 + i * 4).size = new Vector3(2, 2, 1);
	}
}
