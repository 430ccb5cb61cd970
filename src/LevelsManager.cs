/*
 * Builds the gameplay scene on Awake: it sets the skybox and instantiates a theme and the prefab
 * for the selected level, keeping Level_obj[0] inactive in between. In multiplayer, Start then
 * measures the horizontal distance from the bike's start to the level's finish trigger.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour {

    public GameObject[] Level_obj;
    public Material[] WorldSky;
    public GameObject[] levels;
    public GameObject[] themes;


    public int DummyLvNo;

    GameObject _level;
    GameObject _theme;

	void Awake () {

        print("GOT NO: a d " + RenderSettings.ambientSkyColor);


        Level_obj[0].SetActive(false);
        // Both branches use WorldSky[0] and themes[0], so level parity has no effect.
        if (LevelSelection_BikeMaster.SelectedLevel % 2 == 0)
        {
            RenderSettings.skybox = WorldSky[0];
            _theme = Instantiate(themes[0]) as GameObject;
            _theme.SetActive(true);
        }
        else
        {
            RenderSettings.skybox = WorldSky[0];
            _theme = Instantiate(themes[0]) as GameObject;
            _theme.SetActive(true);
        }

        // SelectedLevel is 1-based; a value of 0 or above the number of level prefabs throws.
        _level = Instantiate(levels[LevelSelection_BikeMaster.SelectedLevel - 1]) as GameObject;
        _level.SetActive(true);
            
            RenderSettings.fog = false;
		Level_obj[0].SetActive(true);

        RenderSettings.ambientSkyColor = new Vector4(0.735f, 0.664f, 0.535f, 1f);
	}

    void Start()
    {
        if (Menu_BikeMaster.IsMultiPlayer)
        {
            BikeUpgrade.Instance.FinalPosition = _level.GetComponentInChildren<LevelFinishTrigger>().transform.position;
            // Distance is the absolute x gap; a start x of 2 and a finish x of 152 give 150.
            BikeUpgrade.Instance.distance = Mathf.Abs(BikeUpgrade.Instance.StartPosition.x - BikeUpgrade.Instance.FinalPosition.x);
            Debug.Log(" multiplayer Distance is " + BikeUpgrade.Instance.distance);
        }
    }

    public static string GetThemeFrmLvl(int lvl)
    {
        return string.Empty;
    }
}
