using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class UpdateMyCoins : MonoBehaviour
{
    public Text CoinsTxt;
    public static UpdateMyCoins Obj;
    void Awake()
    {
        // The latest Awake wins. Other scripts reach the coin label through this field.
        Obj = this;
    }
	// Use this for initialization
	void Start ()
    {
        UpdateCoins();
	}

    /// <summary>
    /// The label does not watch the saved balance. Call this after every coin change.
    /// </summary>
    public void UpdateCoins()
    {
        if(CoinsTxt!=null)
        {
            CoinsTxt.text = StoreManager.GET_COINS().ToString();
        }
    }
	// Update is called once per frame
	void Update () 
    {
	
	}
}
