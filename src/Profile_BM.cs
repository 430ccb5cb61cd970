using UnityEngine;
using UnityEngine.UI;

public class Profile_BM : MonoBehaviour
{
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;

    public Image profPic;
    public Text totalPlays;
    public Text Wins;
    public Text Lost;
    public Text Name;

    public GameObject detailsObj;
    public GameObject fbLogBtn;

    float dropHeight = 1000f;
    Vector3[] restPositions;
    Vector3[] restScales;

    void Awake()
    {
        // Where the items rest, before any intro moves them.
        restPositions = System.Array.ConvertAll(objectsType1, obj => obj.transform.localPosition);
        restScales = System.Array.ConvertAll(objectsType2, obj => obj.transform.localScale);
    }

    // Use this for initialization
    void Start()
    {

    }

    public void checkConnection()
    {
    }

    void OnEnable()
    {
        foreach (GameObject obj in objectsType1)
        {
            iTween.Stop(obj);
            // Drops each item in from 1000 units above; Stop first cancels any tween left from the
            // previous open, and the item goes back to its rest place before the next drop.
            obj.transform.localPosition = restPositions[System.Array.IndexOf(objectsType1, obj)];
            iTween.MoveFrom(obj, iTween.Hash("y", obj.transform.position.y + dropHeight, "time", 1, "delay", 0f));
        }
        float delayFactor = 0.2f;
        // Each item pops in 0.2 seconds after the previous one, starting at 0.2.
        foreach (GameObject obj in objectsType2)
        {
            iTween.Stop(obj);
            obj.transform.localScale = restScales[System.Array.IndexOf(objectsType2, obj)];
            iTween.ScaleFrom(obj, iTween.Hash("Scale", Vector3.zero, "time", 0.3f, "delay", delayFactor));
            delayFactor += 0.2f;
        }

        // These fade in over one second while the others move.
        foreach (GameObject obj in objectsType3)
        {
            iTween.Stop(obj);
            iTween.FadeFrom(obj, iTween.Hash("a", 0, "time", 1f));
        }

        checkConnection();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void Open()
    {
        Debug.Log(" open mgg ");
        gameObject.SetActive(true);
    }
}
