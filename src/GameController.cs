/*
 * Handles the end of a level. Static events let callers without a reference reach the enabled
 * instance, which either opens the resume page or scores the run, checks the stunt target, unlocks
 * the next level and plays celebration effects. Score and stunt arrays are indexed by
 * SelectedLevel - 1, so level 1 uses slot 0. The static isLevelCompleted flag is set when an
 * outcome is handled and cleared in OnEnable; it stops later completion or fail notices. Persisted
 * totals and unlocks go through PlayerPrefManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameController : MonoBehaviour {


	public delegate void LevelFail();
	public static event LevelFail levelFailEvent;
	
	public LevelFail_BikeMaster levelFailRef;
	public LevelCompletePage lvlCompleteScriptRef;
	public Pause_BikeMaster pauseScriptRef;
	/// <summary>
	/// Scoring System Stuff HERE
	/// </summary>
	public static int TotalScore = 0;
	/// <summary>
	/// Full score for each level, 30 entries; levelscores starts with the same values.
	/// </summary>
	public static int[] fixedscores = new int[] {1000,1500,2000,2500,3000,3500,4000,4500,5000,5500,6000,6500,7000,7500,8000,8500,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};
	/// <summary>
	/// Score currently on offer per level: each fail takes 100 off, never below half the fixed
	/// score, and completion restores the fixed value. For level 1 it goes 1000, 900 and so on, and
	/// stays at 500 from the fifth fail.
	/// </summary>
	public static int[] levelscores = new int[] {1000,1500,2000,2500,3000,3500,4000,4500,5000,5500,6000,6500,7000,7500,8000,8500,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};
	public static int starsCollected =0;

	public static Vector3 savepoint = Vector3.one;
	public static int totalFails = 0;

	public ResumePage _resumepage;
	public LoadingPage _loadingpage;
	public static string WonedReward = "0";

		/// <summary>
		/// Stunts required per level, by the same SelectedLevel - 1 index; 0 hides the counter in
		/// ShowStuntTarget and lets completion pass with any StuntDone.
		/// </summary>
		[HideInInspector]
	public static int[] StuntTarget=new int[] {1,1,1,1,2,2,2,2,0,2,2,2,0,0,0};

		/// <summary>
		/// Stunt Sytem
		/// </summary>
		public static int StuntDone;
		public Text[] summaryTxts;

		public static bool IsresumePage;
		
		public static bool isLevelCompleted = false;
		public static GameController Instance;

		/// <summary>
		/// Stunt targest
		/// </summary>
		public GameObject stunthelppage;
		public Text StuntTargetText;
		public Text StuntDescription;
		public Image StuntHelpImg;
		public Image WheelyHelpImg;
		private bool isstuntHelp;

		// variables

		private int flips;
		private static Vector3 lcEffectsPos = Vector3.zero;
		float[] xpos= new float[]{3,4,5,6,7,8};

    



	
	// Use this for initialization
	void Start () {
		WonedReward = "0";
		// Instance is set here, so it stays null until this component has started.
		Instance = this;
		IsresumePage = false;
		InGameUIManager.isFromIngame = true;
		ShowStuntTarget ();
		if(AdManager.instance)
			AdManager.instance.RunActions(AdManager.PageType.InGame,LevelSelection_BikeMaster.SelectedLevel,0);
		
	}

	void OnApplicationPause()
	{
	}

	void OnEnable()
	{
		// Subscribing while enabled and unsubscribing in OnDisable keeps a disabled controller off
		// the static events; clearing isLevelCompleted re-arms both outcomes.
		levelFailEvent += levelFailed; 
		levelCompleteEvent += levelCompleted;
		isLevelCompleted = false;
	}

	void OnDisable()
	{
		levelFailEvent -= levelFailed; 
		levelCompleteEvent -= levelCompleted;
	}
	
	public delegate void LevelComplete();
	public static event LevelComplete levelCompleteEvent;


	void levelFailed()
	{
		// Start clears IsresumePage, so only the first fail notice after a load opens the resume
		// page and costs points.
		if (!IsresumePage) {
			Debug.Log ("-- level failed " + LevelSelection_BikeMaster.SelectedLevel);
			IsresumePage = true;
			_resumepage.Open ();
			// Clamps into [fixed / 2, fixed]; for level 2 the score can fall no lower than 750.
			GameController.levelscores [LevelSelection_BikeMaster.SelectedLevel - 1] -= 100;
			GameController.levelscores [LevelSelection_BikeMaster.SelectedLevel - 1] = Mathf.Clamp (GameController.levelscores [LevelSelection_BikeMaster.SelectedLevel - 1], GameController.fixedscores [LevelSelection_BikeMaster.SelectedLevel - 1] / 2, GameController.fixedscores [LevelSelection_BikeMaster.SelectedLevel - 1]);
		}
	}

	public void ShowLoadingPage()
	{
		_loadingpage.Open ();
	}

	public  void ShowStuntTarget()
	{
		// A target of 0 hides the counter's parent, but the text below is still written.
		if (StuntTarget [LevelSelection_BikeMaster.SelectedLevel-1] == 0) {
			StuntTargetText.transform.parent.gameObject.SetActive(false);
		} 
		StuntTargetText.text=StuntDone.ToString()+"/"+StuntTarget[LevelSelection_BikeMaster.SelectedLevel-1];
	}
	public void ShowStuntHelp(bool isStunt=true)
	{if (isStunt) {
			StuntHelpImg.gameObject.SetActive (true);
			WheelyHelpImg.gameObject.SetActive (false);
			isstuntHelp = isStunt;
		} else {
			StuntHelpImg.gameObject.SetActive (false);
			WheelyHelpImg.gameObject.SetActive (true);
		}
		// timeScale 0 freezes physics and scaled time until HideStuntPage sets it back to 1.
		Time.timeScale = 0;
		stunthelppage.SetActive (true);
	}
	
	public void HideStuntPage()
	{
		Time.timeScale = 1;
		stunthelppage.SetActive (false);
		// Only the stunt variant sets isstuntHelp, so closing the wheelie help skips BikeUpgrade's
		// ShowStunt.
		if (isstuntHelp) {
			isstuntHelp = false;
			BikeUpgrade.Instance.ShowStunt ();
		}
	}
	void failRunActions()
	{
	}
	public void ShowLevelFialPage()
	{
		if (levelFailRef) {
			levelFailRef.Open ();
		}
		if (SoundManager.obj) {
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip(1,0.5f);
			SoundManager.obj.stopBikeSound();
		}
	}
	/// <summary>
	/// Unlike levelFailed, this opens no page and changes no score; it ends through
	/// MultiPlayerFinish(false).
	/// </summary>
	public void LevelFailed()
	{
		if (isLevelCompleted) {
			return;	
		}
		if (SoundManager.obj) {
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip (0, 1);
		}

		if (SoundManager.obj) {
			SoundManager.obj.PlaySource3Clip (0, 0," no char sound");
		}
	
		StopCamera();
		MultiPlayerFinish (false);
	}
	
	public void levelCompleted()
	{
		
		
		// Returns once either outcome has been handled, because StopCamera sets isLevelCompleted.
		if (isLevelCompleted) {
			return;	
		}
		if (SoundManager.obj) {
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip (0, 1);
		}
		if (SoundManager.obj) {
			SoundManager.obj.PlaySource3Clip (0, 0," no char sound");
		}
		
		StopCamera();
		// Multiplayer runs hand off before any scoring or unlocking.
		if (Menu_BikeMaster.IsMultiPlayer) {
			MultiPlayerFinish(true);
			return;
		}
			
		Debug.Log("lvcompleted......");
		
		// The current, possibly reduced, score is banked and the slot restored for the next
		// attempt; level 1 after two fails banks 800 and resets to 1000.
		LvlScore = GameController.levelscores[LevelSelection_BikeMaster.SelectedLevel-1];
		GameController.levelscores[LevelSelection_BikeMaster.SelectedLevel-1] = fixedscores[LevelSelection_BikeMaster.SelectedLevel-1];
		// The stored total is reloaded before the add, so the saved sum grows by exactly LvlScore.
		TotalScore = PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0);
		TotalScore += LvlScore;
		PlayerPrefManager.setIntVal (PlayerPrefManager.totalScore, TotalScore);

		if (LevelSelection_BikeMaster.SelectedLevel == 4||LevelSelection_BikeMaster.SelectedLevel == 12) {
			if (PlayerPrefs.GetString (PlayerPrefManager.AllbikesDone) != "true") {
			}
		}
		// The score above is banked either way, but only meeting the stunt target unlocks and
		// shows the complete page; otherwise the fail page opens.
		if(StuntDone >= StuntTarget [LevelSelection_BikeMaster.SelectedLevel-1])
		{
			UnlockNextLevel();
			StartCoroutine(showLevelCompAnim());
			DisplaySummary();
			// The 2.2 s delay lets the celebration effects started above play first.
			lvlCompleteScriptRef.Invoke("Open", 2.2f);
		}
		else
		{
			levelFailRef.Invoke ("Open", 2.2f);
		}
		Debug.Log ("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1));
		
	}

	/**
	 * unlocks the next level if any
	 */ 
	public void UnlockNextLevel()
	{
		// The generic unlock count is replaced by the per-world key for worlds 1 and 2, which also
		// picks the level total used below.
		int tmpLvlUnlocked = PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1 );
		if(SelectWorld_BM.selectedWorld == 1)
		{
			tmpLvlUnlocked = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wa_Unlocked, 1 );
			LevelButtonsCreator_BM.totalLevelsInGame = LevelButtonsCreator_BM.totalLevelsInGameW1;
		}
		else if(SelectWorld_BM.selectedWorld == 2)
		{
			tmpLvlUnlocked = PlayerPrefManager.getIntVal (PlayerPrefManager.levels_Wb_Unlocked, 1 );
			LevelButtonsCreator_BM.totalLevelsInGame = LevelButtonsCreator_BM.totalLevelsInGameW2;
		}
		// Advances only when the newest unlocked level was won, it is not the last, and no daily
		// challenge is running. With 5 unlocked, level 5 won and 10 in total, the count becomes 6
		// and the reward 2000.
		if (tmpLvlUnlocked == LevelSelection_BikeMaster.SelectedLevel && tmpLvlUnlocked < LevelButtonsCreator_BM.totalLevelsInGame && !DailyChallangePage_BM.isDailyChalLevelPlaying) {
			tmpLvlUnlocked++;
			WonedReward = 2000 + string.Empty;
		}
		Debug.Log("lvl unlocked" + tmpLvlUnlocked);

		// The result goes under the generic key and under the selected world's key.
		PlayerPrefManager.setIntVal (PlayerPrefManager.levelsUnlocked, tmpLvlUnlocked);
		if(SelectWorld_BM.selectedWorld == 1)
		{
			PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wa_Unlocked, tmpLvlUnlocked);
		}
		else if(SelectWorld_BM.selectedWorld == 2)
		{
			PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wb_Unlocked, tmpLvlUnlocked);
		}
		

		// Daily challenge levels never advance the unlock count and set the reward to 1000.
		if (DailyChallangePage_BM.isDailyChalLevelPlaying) {
			WonedReward = 1000 + string.Empty;
		}
	}
	public void ShowStartEffect(Vector3 posi)
	{
		// The position is set first: the coroutine places the first effect before its first yield.
		lcEffectsPos = posi;
		StartCoroutine (LevelStartEffect ());
	}
	
	
	private int LvlScore;
	
	void DisplaySummary()
	{
		// Coins scale with the level number: level 3 pays 1500. Slot 2 shows the stored total,
		// which already includes LvlScore.
		int coins =  500*LevelSelection_BikeMaster.SelectedLevel;
		summaryTxts[0].text = LvlScore.ToString();
		summaryTxts[1].text = coins.ToString();
		summaryTxts[2].text = PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore,0).ToString();
		TotalScore = Mathf.Clamp(TotalScore,0,100090);
		StoreManager.ADDCOINS (coins);
		
	}
	

	
	void StopCamera()
	{
		isLevelCompleted = true;
	}
	
	
	public static void NotifyLevelFail ()
	{
		Debug.Log("Notifying level fail..");
		// Once an outcome was handled the event is not raised; its subscriber is the enabled
		// controller's levelFailed.
		if (!isLevelCompleted)
		{
			levelFailEvent();
		}
	}
	
	public static void NotifyLevelComplete (Vector3 position)
	{
		// The celebration point is stored 6 units below the given position before the event fires,
		// because showLevelCompAnim reads lcEffectsPos.
		lcEffectsPos = position+new Vector3(0,-6,0);
		Debug.Log ("pos to celebrate");
		levelCompleteEvent();
		
	}
	
	IEnumerator showLevelCompAnim()
	{
		GameObject eff = Instantiate(GameEffectsControler.instance.particleSystems[0]) as GameObject;
		// The first burst sits 3 units left of the stored point and 1 unit above it.
		eff.transform.position = lcEffectsPos-new Vector3(3,-1,0);
		
		for(int count = 0; count<3;count++)
		{
			GameObject Go= new GameObject();
			Go = Instantiate(GameEffectsControler.instance.EndParticleEffects[count]) as GameObject; 
			// Uses xpos[0..2], so each effect sits 3, 4 or 5 units to the left, 0.3 s apart.
			Go.transform.position = lcEffectsPos-new Vector3(xpos[count],0,0);
			Debug.Log(">>>>"+count+">>>>>"+Go);
			yield return new WaitForSeconds(0.3f);
		}
		
		
	}
	
	IEnumerator LevelStartEffect()
	{
		
		for(int count = 0; count<3;count++)
		{
			GameObject eff = Instantiate(GameEffectsControler.instance.EndParticleEffects[count]) as GameObject;
			// All three effects spawn at one spot, 3 units left of and 0.3 below the stored point,
			// 0.2 s apart.
			eff.transform.position = lcEffectsPos-new Vector3(3,0.3f,0);
			yield return new WaitForSeconds(0.2f);
		}
		
		
	}



	public void moreGames()
	{
	}
	
	public void GoHome()
	{
		loading.LoadTheLevel("MENU_BIKEMASTER");
		totalFails = 0;
	}

	public void MultiPlayerFinish(bool isWin)
	{
	}
}
