/*
 * Ends the twinkle scene after a fixed delay by stopping audios and reloading it; GoBack, Replay
 * and Home switch scenes.
 */
using UnityEngine;

public class playanimationtwinkle : MonoBehaviour {
    public AudioSource audios;
    public GameObject panel;
    // Use this for initialization
    void Start()
    {
        // Restores normal time so that Invoke's scaled delays run.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // A new load is queued on every frame; the first one fires 28.5 s after the first Update,
        // and Replay then reloads the scene 0.5 s later.
        Invoke("load", 28.5f);
    }

    void load()
    {
        audios.Stop();
        Invoke("Replay", 0.5f);
    }

    public void GoBack()
    {
        GameObject g = GameObject.Find("GamePlayM");
        g.GetComponent<AudioSource>().volume = 0.3f;
        Application.LoadLevel("rhymesSelectionScreen");
    }

    public void Replay()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Home()
    {
        Application.LoadLevel("selectionScreen");
        UtilityAds.ShowAds();
    }
}
