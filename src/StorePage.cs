/*
 * Store page whose OnEnable greys out offers that no longer apply, reading the PlayerPrefs flags
 * for ads, bike unlocks and level unlocks each time the page is activated.
 */
using UnityEngine;
using UnityEngine.UI;
public class StorePage : MonoBehaviour
{
    public Button[] AllButtons;
    int UnlockedBikes;
    // Use this for initialization
    void Start()
    {
    }
    public void Open()
    {
        this.gameObject.SetActive(true);
    }


    void OnEnable()
    {
        if(PlayerPrefs.GetString("NoAds") == "true")
        {
            AllButtons[0].interactable = false;
        }
        UnlockedBikes = 0;
        // Only the first ten bikes are counted, so button 1 is disabled once those ten are
        // unlocked.
        for (int i = 0; i < 10; i++)
        {
            if (PlayerPrefs.GetString(StoreManager.BikeUnlock[i]) == "Unlock")
            {
                UnlockedBikes++;
            }
        }
        if(UnlockedBikes >=10)
        {
            AllButtons[1].interactable = false;
        }
        // A missing level key reads as 0, which keeps button 2 active. Button 3 is disabled only
        // when both conditions hold.
        if (PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) >= 15)
        {
            AllButtons[2].interactable = false;
        }
        if (UnlockedBikes >= 10 && PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK) >= 15)
        {
            AllButtons[1].interactable = false;
            AllButtons[2].interactable = false;
            AllButtons[3].interactable = false;
        }
    }
    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
