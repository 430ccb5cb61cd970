/*
 * Static store data and the coin wallet, all kept in PlayerPrefs. BikeCost and BikeUnlock are
 * parallel 15-entry tables indexed by bike, and the first coin read seeds a balance of 50.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {

    public static string KEY_COINS = "STORECOINS";
    public static string LEVELS_UNLOCK = "LEVELSUNLOCK";
    public static string ISPLAYING_SOUND = "IsPlayingSound";
    public static int[] BikeCost = {0,5000,10000,15000,25000,35000,45000,60000,75000,850000,1000000,1150000,1250000,1350000,1500000};
    public static int[] StorePack = { 5000, 12500, 35000, 65000, 110500 };
    public static string[] BikeUnlock = { "Bike1", "Bike2","Bike3","Bike4","Bike5","Bike6",
        "Bike7","Bike8","Bike9","Bike10","Bike11","Bike12",
        "Bike13","Bike14","Bike15" };
    public static string isMute = "SoundStatus";
    static void init()
    {
                if (!PlayerPrefs.HasKey(KEY_COINS))
                    {
                    PlayerPrefs.SetInt(KEY_COINS, 50);
                     }
    }

    public static void ADDCOINS(int coins)
    {

        SET_COINS(GET_COINS() + coins);


    }

    /// <summary>
    /// Deducts only when the player can afford it, an equal balance included: 5000 against 5000
    /// leaves 0 and returns true, while 5001 returns false and changes nothing.
    /// </summary>
    public static bool CHECK_AND_DEDUCTCOINS(int coins)
    {
        int tempcoins = GET_COINS();
        if (coins <= tempcoins)
        {
            SET_COINS(tempcoins - coins);
            return true;

        }
        else
            return false;

    }



    public static int GET_COINS()
    {
        // init runs first, so the key always exists and the fallback of 1 is never reached.
        init();
        return PlayerPrefs.GetInt(KEY_COINS, 1);
    }



    static void SET_COINS(int coins)
    {
        PlayerPrefs.SetInt(KEY_COINS, coins);
    }


}
