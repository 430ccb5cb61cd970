/*
 * Runs the level-selection page. Open and Close toggle its root objects. OnEnable plays the intro:
 * it snaps two groups back to their stored rest positions, tweens them in from above and below,
 * and fades a third group in. The play and upgrade actions go ahead only when the button for the
 * static SelectedLevel is unlocked, and the page-to-page actions each close this page before
 * opening the next.
 */
using UnityEngine;

using UnityEngine.UI;

public class LevelSelection_BikeMaster : MonoBehaviour
{
	/// <summary>
	/// 1-based level number, written by the focused selector button; it indexes lvlButtons as
	/// SelectedLevel - 1.
	/// </summary>
	public static int SelectedLevel = 1;


    public Menu_BikeMaster menuScriptRef;
    public UpgradePage upgradeScriptRef;
    
    
    public LevelButtonsCreator_BM levelButtonsCreatorRef;
    public SelectWorld_BM worldSelectionRef;
    public RateUs_BM rateScriptRef;

    public GameObject[] objs;
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;



    public Image title;
    public Sprite[] titleImgs;
    
	int levelsUnlocked = 1;


    public static LevelSelection_BikeMaster mee;

    /// <summary>
    /// World-unit offset the intro tweens start from: objectsType1 comes from 100 above its place,
    /// objectsType2 from 100 below.
    /// </summary>
    float moveValue = 100;
    Vector3[] restPositions1;
    Vector3[] restPositions2;

    void Awake()
    {
        // Where the items rest, so a page left before its intro ends still brings them back there.
        restPositions1 = System.Array.ConvertAll(objectsType1, obj => obj.transform.localPosition);
        restPositions2 = System.Array.ConvertAll(objectsType2, obj => obj.transform.localPosition);
    }

    void Start()
    {
        mee = this;
    }

    public void showrating()
    {
        Debug.Log("showrate");
        rateScriptRef.Open();
        rateScriptRef.AssignText("Rate to support");
    }
    
    public void Open()
    {
        for(int i=0;i<objs.Length;i++)
        {
            objs[i].SetActive(true);
        }

        // The third objectsType1 item is hidden once the chosen world has 15 or more levels
        // unlocked. Worlds 1 and 2 read separate saved counters, each defaulting to 1.
        if(SelectWorld_BM.selectedWorld==1)
        {
            if (PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1) >= 15)
            {
                objectsType1[2].SetActive(false);
            }

        }
        else if (SelectWorld_BM.selectedWorld == 2)
        {
            if (PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, 1) >= 15)
            {
                objectsType1[2].SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        for (int i = 0; i < objectsType1.Length; i++)
        {
            objectsType1[i].transform.localPosition = restPositions1[i];
            iTween.MoveFrom(objectsType1[i], iTween.Hash("y", objectsType1[i].transform.position.y + moveValue, "time", 1));
        }

        for (int i = 0; i < objectsType2.Length; i++)
        {
            objectsType2[i].transform.localPosition = restPositions2[i];
            iTween.MoveFrom(objectsType2[i], iTween.Hash("y", objectsType2[i].transform.position.y - moveValue, "time", 1));
        }

        for (int i = 0; i < objectsType3.Length; i++)
        {
            iTween.FadeFrom(objectsType3[i], iTween.Hash("a", 0, "time", 0.5f));
        }


        DailyChallangePage_BM.isDailyChalLevelPlaying = false;



        // selectedWorld is 1-based, so world 2 shows titleImgs[1].
        title.overrideSprite = titleImgs[SelectWorld_BM.selectedWorld-1];


    }
    
    public void Close()
    {
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].SetActive(false);
        }
    }

    public void OpenWorldSelection()
    {
        Close();
        worldSelectionRef.Open();
    }
    
    public void OpenMenu()
    { 
        
        Close();
        menuScriptRef.Open(0);
    }

    public void StoreLevlsunlock()
    {
        Debug.Log("unlock levels..");
    }

    public void unlockalllevels()
    {
        // Saving 16 for both worlds passes the 15-level threshold that Open uses to hide the third
        // objectsType1 item.
        PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wa_Unlocked, 16);
        PlayerPrefManager.setIntVal (PlayerPrefManager.levels_Wb_Unlocked, 16);

        objectsType1[2].gameObject.SetActive(false);
        LevelButtonsCreator_BM.mee.RefreshTiles();
    }

    public void OpenUpgrade()
    {
        Debug.Log("SelectedLevel " + SelectedLevel + " stats " + levelButtonsCreatorRef.lvlButtons[SelectedLevel-1].isLock);
        // A locked button (isLock other than 0) makes this a no-op, as it does in PlayLevel.
        if (levelButtonsCreatorRef.lvlButtons[SelectedLevel - 1].isLock==0)
        {
            Close();
            upgradeScriptRef.Open();
        }

    }

    public void PlayLevel()
    {
        if (levelButtonsCreatorRef.lvlButtons[SelectedLevel - 1].isLock==0)
        {
            UIManager.Obj.ShowLoadingPage();
            loading.LoadTheLevel("GAMEPLAY");
        }
    }
}
