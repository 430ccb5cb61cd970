/*
 * Switches the menu scene between its pages through a static Obj set in Awake. Most Show methods
 * hide every page, set the total-score display, then open one page; the store and loading pages
 * open on top of whatever is already visible. Start resets gameplay counters and chooses the first
 * page from InGameUIManager.isFromIngame.
 */
using UnityEngine;
public class UIManager : MonoBehaviour
{
    public static UIManager Obj;
    public static int startwithPage;
    public Menu_BikeMaster _menupage;
    public LevelSelection_BikeMaster _levelselectionpage;
    public SettingPage _settingpage;
    public UpgradePage _upgradepage;
    public StorePage _storepage;
    public LoadingPage _loadingpage;
    public GameObject Totalscore;
    void Awake()
    {
        Obj = this;
        // Time scale persists across scene loads, so it is set back to normal speed here.
        Time.timeScale = 1;
    }

    // Use this for initialization
    void Start()
    {
        GameController.StuntDone = 0;
        GameController.savepoint = Vector3.one;
        if (InGameUIManager.isFromIngame == false)
        {
            ShowMenuPage();
        }
        else
        {
            ShowUpgradePage();
            // Cleared so the flag is consumed once.
            InGameUIManager.isFromIngame = false;
        }
    }
    void HideAll()
    {
        _menupage.Close();
        _levelselectionpage.Close();
        _settingpage.Close();
        _upgradepage.Close();
        _storepage.Close();
        _loadingpage.Close();
    }
    public void ShowMenuPage()
    {
        HideAll();
        Totalscore.SetActive(false);
        _menupage.Open(startwithPage);
        // startwithPage is a one-shot value: it is passed to the menu once, then reset to 0.
        startwithPage = 0;
    }
    public void ShowLevelSelectionPage()
    {
        HideAll();
        Totalscore.SetActive(true);
        _levelselectionpage.Open();
    }
    public void ShowSettingPage()
    {
        HideAll();
        Totalscore.SetActive(true);
        _settingpage.Open();
    }
    public void ShowUpgradePage()
    {
        HideAll();
        Totalscore.SetActive(true);
        _upgradepage.Open();
    }
    public void ShowStorePage()
    {
        Totalscore.SetActive(true);
        _storepage.Open();
    }
    public void ShowLoadingPage()
    {
        Totalscore.SetActive(false);
        _loadingpage.Open();
    }
}
