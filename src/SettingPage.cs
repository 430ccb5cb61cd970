/*
 * Sound on/off page that keeps the choice in PlayerPrefs as the string true or false under
 * StoreManager.ISPLAYING_SOUND. Start seeds true when the key is missing. CheckSound applies the
 * stored value to the global AudioListener volume and to the button label, and OnSoundClick flips
 * the value and then reapplies it.
 */
using UnityEngine;
using UnityEngine.UI;
public class SettingPage : MonoBehaviour
{
    public Text SoundTxt;
	// Use this for initialization
	void Awake ()
    {
	}
    void Start()
    {
        if(!PlayerPrefs.HasKey(StoreManager.ISPLAYING_SOUND))
        {
            PlayerPrefs.SetString(StoreManager.ISPLAYING_SOUND,"true");
        }
        CheckSound();
    }
    public void Open()
    {
        this.gameObject.SetActive(true);
        // Re-syncs the label and volume each time the page is shown.
        CheckSound();
    }
    public void Close()
    {
        this.gameObject.SetActive(false);
    }
    public void ShowMenu()
    {
        if(UIManager.Obj)
        {
            UIManager.Obj.ShowMenuPage();
        }
    }

    public void MoreGames()
    {
        if (AdManager.instance)
        {
            AdManager.instance.ShowMoreGames();
        }
    }
    void CheckSound()
    {
        // The label names the action a click will take, so sound on shows SOUND OFF. Any stored
        // value other than true or false leaves both volume and label unchanged.
        if(PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND)=="true")
        {
            if(SoundTxt!=null)
            {
                SoundTxt.text = "SOUND OFF";
            }
            AudioListener.volume = 1;
        }
        else if(PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND)=="false")
        {

            if (SoundTxt != null)
            {
                SoundTxt.text = "SOUND ON";
            }
            AudioListener.volume = 0;
        }
    }
    public void OnSoundClick()
    {
        if(PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND) == "true")
        {
            PlayerPrefs.SetString(StoreManager.ISPLAYING_SOUND, "false");
        }
        else if(PlayerPrefs.GetString(StoreManager.ISPLAYING_SOUND) == "false")
        {
            PlayerPrefs.SetString(StoreManager.ISPLAYING_SOUND, "true");
        }
        CheckSound();
        Debug.Log("Code for OnSoundClick :::");
	}
}
