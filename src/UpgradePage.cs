/*
 * Bike showroom that steps through the AllUpgrades models with Next and Prev, with Index marking
 * the current bike. Start records each model's starting pose so every slide can reset the incoming
 * bike before iTween moves it in and the outgoing one out. AssignLocks sets the price button and
 * the unlock-all button from the PlayerPrefs unlock flags.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpgradePage : MonoBehaviour
{
    public GameObject[] AllUpgrades;
    public Text PlayText;
    int Index;
    int LevelUnlockCount;

    public GameObject NextBtn;
    public GameObject PreBtn;
    public GameObject UpgradeSet;
    public GameObject Cam;
    public GameObject Target;
    /// <summary>
    /// Sized 10, so Start needs at most ten models in AllUpgrades.
    /// </summary>
    Vector3[] BikePosi = new Vector3[10];
    Vector3[] BikeRot = new Vector3[10];
    /// <summary>
    /// Default lock states, written only for keys not yet in PlayerPrefs; only the first bike
    /// starts unlocked.
    /// </summary>
    string[] UpgradeLocks = { "Unlock","Lock", "Lock", "Lock", "Lock", 
        "Lock", "Lock", "Lock","Lock", "Lock", "Lock", 
        "Lock", "Lock", "Lock","Lock" };
    public static UpgradePage obj;

    public GameObject UnlockAllBtn;
    int UnlockedBikes;
    // Use this for initialization
	void Start () 
    {
        // Set in Start rather than Awake, so UNLCOK_ALL_LEVELS refreshes nothing before Start has
        // run.
        obj = this;
        for (int i = 0; i < AllUpgrades.Length; i++)
        {
            BikePosi[i] = AllUpgrades[i].transform.position;
            BikeRot[i] = AllUpgrades[i].transform.eulerAngles;
        }
	}
    public void Open()
    {

        this.gameObject.SetActive(true);
        UpgradeSet.SetActive(true);
        if (Index <= 0)
        {
            PreBtn.SetActive(false);
        }
        LevelUnlockCount = 0;
        GameController.StuntDone = 0;
        for (int i = 0; i < AllUpgrades.Length; i++)
        {
            if (!PlayerPrefs.HasKey(StoreManager.BikeUnlock[i]))
            {
                PlayerPrefs.SetString(StoreManager.BikeUnlock[i], UpgradeLocks[i]);

            }
        }
        // Needed again because OnEnable already ran AssignLocks during the SetActive call above,
        // before the missing keys were seeded.
        AssignLocks();
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Upgrade, 1, 0);
        }
    }
    void OnEnable()
    {
        AssignLocks();
    }
    public void Close()
    {
        this.gameObject.SetActive(false);
        UpgradeSet.SetActive(false);
    }
    public void ShowMenu()
    {
        if (UIManager.Obj)
            UIManager.Obj.ShowMenuPage();

    }

    public void Next()
    {
        if (Index < AllUpgrades.Length - 1)
            Index++;
        if (Index >= AllUpgrades.Length - 1)
        {
            NextBtn.SetActive(false);

        }
        PreBtn.SetActive(true);
        // The test is always true, so every bike is hidden here; only the incoming and outgoing
        // bikes are turned back on below.
        for (int i = 0; i < AllUpgrades.Length; i++)
        {
            if (Index != Index - 1)
                AllUpgrades[i].SetActive(false);
        }

        // Both tweens are stopped and the stored pose restored, so each slide starts from a fixed
        // position. The incoming bike slides in from local x -15 while the previous one moves out
        // to 15.
        iTween.Stop(AllUpgrades[Index]);
        iTween.Stop(AllUpgrades[Index - 1]);
        AllUpgrades[Index].transform.position = BikePosi[Index];
        AllUpgrades[Index].transform.eulerAngles = BikeRot[Index];
        AllUpgrades[Index].SetActive(true);
        AllUpgrades[Index - 1].SetActive(true);
        iTween.MoveFrom(AllUpgrades[Index], iTween.Hash("x", -15, "time", 1, "islocal", true));
        iTween.MoveTo(AllUpgrades[Index - 1], iTween.Hash("x", 15, "time", 1, "islocal", true));
       
        BikeUpgrade_Menu.Instance.UpdateBike(Index);
        AssignLocks();
    }
    public void Prev()
    {
        if (Index > 0)
            Index--;

        if (Index <= 0)
        {
            PreBtn.SetActive(false);
        }
        NextBtn.SetActive(true);
        for (int i = 0; i < AllUpgrades.Length; i++)
        {
            if (Index != Index + 1)
                AllUpgrades[i].SetActive(false);
        }

        iTween.Stop(AllUpgrades[Index]);
        iTween.Stop(AllUpgrades[Index + 1]);
        AllUpgrades[Index].transform.position = BikePosi[Index];
        AllUpgrades[Index].transform.eulerAngles = BikeRot[Index];
        AllUpgrades[Index].SetActive(true);
        AllUpgrades[Index + 1].SetActive(true);
        // Mirror of Next: the incoming bike enters from 15 and the bike to its right leaves toward
        // -15.
        iTween.MoveFrom(AllUpgrades[Index], iTween.Hash("x", 15, "time", 1, "islocal", true));
        iTween.MoveTo(AllUpgrades[Index + 1], iTween.Hash("x", -15, "time", 1, "islocal", true));
        BikeUpgrade_Menu.Instance.UpdateBike(Index);
        AssignLocks();
    }
    public void ShowLevelSelection()
    {
        // Example: at Index 2, priced 10000, with 12000 coins, the player is left with 2000, the
        // bike is marked Unlock and the labels refresh, but the page stays here; a second click
        // opens level selection.
        if (PlayerPrefs.GetString(StoreManager.BikeUnlock[Index]) == "Unlock")
        {
            UIManager.Obj.ShowLevelSelectionPage();
        }
        else  if(StoreManager.CHECK_AND_DEDUCTCOINS(StoreManager.BikeCost[Index]))
        {
            Debug.Log("Oepn Store Page...");
            PlayerPrefs.SetString(StoreManager.BikeUnlock[Index], "Unlock");
            AssignLocks();
            if(UpdateMyCoins.Obj)
            {
                UpdateMyCoins.Obj.UpdateCoins();
            }
        }
        else
        {
          UnlockAllCars();
        }
    }
    public void UnlockAllCars()
    {

        Debug.Log("unlock all Here....");
        AdManager.instance.BuyItem(1,true);

    }
    public void AssignLocks()
    {
        UnlockedBikes = 0;

        // Only the first ten flags count toward hiding the unlock-all button.
        for (int i = 0; i < 10; i++)
        {
            if (PlayerPrefs.GetString(StoreManager.BikeUnlock[i]) == "Unlock")
            {
                UnlockedBikes++;
            }
        }
        if (UnlockedBikes >= 10)
        {
            UnlockAllBtn.SetActive(false);
        }
        // An unlocked bike gets PLAY text but its button is hidden. A locked bike shows its price,
        // such as $ 10000 at Index 2.
        if (PlayerPrefs.GetString(StoreManager.BikeUnlock[Index]) == "Unlock")
        {
            PlayText.text = "PLAY";
            PlayText.gameObject.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            PlayText.gameObject.transform.parent.gameObject.SetActive(true);
            PlayText.text = "$ " + StoreManager.BikeCost[Index];
        }

    }


    public static void UNLCOK_ALL_LEVELS()
    {
        // Marks every bike in BikeUnlock as Unlock, then refreshes the page now and once more two
        // seconds later through Invoke.
        for(int i=0;i<StoreManager.BikeUnlock.Length;i++)
        {
            PlayerPrefs.SetString(StoreManager.BikeUnlock[i], "Unlock");
        }
        if(obj)
        {
            obj.AssignLocks();
        }
        if (obj)
        {
            obj.Invoke("AssignLocks",2f);
        }
    }

    void LateUpdate()
    {
        // LateUpdate runs after all Update calls, so the camera faces the target's final position
        // for this frame.
        if(Target!=null)
        Cam.transform.LookAt(Target.transform);
    }

}
