/*
 * Plays a timed rhyme sequence: the coroutine plays audisource, enables the three Animators one
 * after another, stops both sounds and reloads the scene. GoBack, Replay and Home switch scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playAnimationHumpty : MonoBehaviour {
    public Animator anim;
    public Animator kingsanim;
    public Animator kingsmenanim;
    public AudioClip audisource;
    public GameObject audioPlayer;
    public GameObject BG;
    public GameObject panel;
    // Use this for initialization
    void Start()
    {
        // WaitForSeconds uses scaled time, so a time scale left at 0 would stall the sequence.
        Time.timeScale = 1;
        BG.GetComponent<AudioSource>().Play();
        StartCoroutine("playAnimation");
    }

    IEnumerator playAnimation()
    {
        audioPlayer.GetComponent<AudioSource>().clip = audisource;
        audioPlayer.GetComponent<AudioSource>().Play();
        // Cumulative timing: anim starts at 5.5 s, kingsanim at 11.5 s, kingsmenanim at 13 s, the
        // sound stops at 18 s and the reload follows at 18.5 s.
        yield return new WaitForSeconds(5.5f);

        anim.enabled = true;
        yield return new WaitForSeconds(6.0f);

        kingsanim.enabled = true;
        yield return new WaitForSeconds(1.5f);

        kingsmenanim.enabled = true;
        yield return new WaitForSeconds(5.0f);
        
        audioPlayer.GetComponent<AudioSource>().Stop();
        BG.GetComponent<AudioSource>().Stop();

        Invoke("Replay", 0.5f);
        
    }

    public void GoBack()
    {
        GameObject g = GameObject.Find("GamePlayM");
        // GameObject.Find returns null if no "GamePlayM" object exists, which makes this line
        // throw.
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
