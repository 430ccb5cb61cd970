/*
 * Shows a pause page with a slide-in and fade-in intro while the game is frozen, and resumes or
 * leaves the game from its buttons. Open activates the page, which runs OnEnable to stop time;
 * Close deactivates it, restarts time and turns audio back on. Replay and goHome both call Close
 * first, so time runs again before a level loads.
 */
using UnityEngine;

public class Pause_BikeMaster : MonoBehaviour
{
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    float slideDistance = 100f;
    Vector3[] restPositions;

    void Awake()
    {
        // Where the items rest, so a page closed before its intro ends still brings them back there.
        restPositions = System.Array.ConvertAll(objectsType1, obj => obj.transform.localPosition);
    }

    void OnEnable()
    {
        // Stopping time freezes physics and scaled timers while the page is up; the tweens below
        // pass ignoretimescale so they still play.
        Time.timeScale = 0;

        foreach (GameObject obj in objectsType1)
        {
            obj.transform.localPosition = restPositions[System.Array.IndexOf(objectsType1, obj)];
            // MoveFrom starts each item 100 world units to the left of its rest place and slides
            // it back over half a second.
            iTween.MoveFrom(obj, iTween.Hash("x", obj.transform.position.x - slideDistance, "time", 0.5f, "delay", 0f, "ignoretimescale", true));
        }
        foreach (GameObject obj in objectsType2)
        {
            iTween.FadeFrom(obj, iTween.Hash("a", 0, "time", 0.5f, "delay", 0f, "ignoretimescale", true));
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
        // Music and effects come back only when their mute flags are off, while the bike engine
        // loop restarts in every case.
        if (!SoundManager.ismutemusic)
        {
            SoundManager.obj.EnableMusic();
        }
        if (!SoundManager.ismutesound)
        {
            SoundManager.obj.EnableSounds();
        }
        SoundManager.obj.playBikeSound(1, 0, true);
    }

    public void Open()
    {
        // Activation runs OnEnable, which sets the time scale to zero, so this pause also stops
        // the game.
        gameObject.SetActive(true);
        SoundManager.obj.StopBgM();
        SoundManager.obj.stopBikeSound();
    }

    public void Replay()
    {
        Close();
        GameController.Instance.ShowLoadingPage();
        Application.LoadLevel(Application.loadedLevel);
    }
    public void MoreGames()
    {
        if (AdManager.instance)
            AdManager.instance.ShowMoreGames();
    }

    public void goHome()
    {
        Close();
        loading.LoadTheLevel("Menu");
    }
}
