/*
 * Plays a scripted dialogue scene. Start starts BG's music and caches this object's and mama's
 * Animators. playAnimation then enables those Animators and alternates the mamaStory and babyStory
 * panels, moving each panel to its next child line on its next turn. It finishes by switching
 * babyLips' animation, stopping the music and reloading the scene. GoBack, Replay and Home switch
 * scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playanimation : MonoBehaviour {
    Animator anim;
    Animator mamaAnim;

    public GameObject mama;
    public GameObject mamaStory;
    public GameObject babyStory;
    public GameObject BG;
    public GameObject panel;
    public GameObject babyLips;

    // Use this for initialization
    void Start()
    {
        // WaitForSeconds uses scaled time, so a time scale left at 0 would stall the sequence.
        Time.timeScale = 1;
        BG.GetComponent<AudioSource>().Play();
        // Both Animator references must be fetched before the coroutine runs, because it enables
        // them.
        anim = this.gameObject.GetComponent<Animator>();
        mamaAnim = mama.GetComponent<Animator>();

        StartCoroutine("playAnimation");
    }

    IEnumerator playAnimation()
    {
        // This object's Animator is enabled at 6 s, mama's at 9 s, and mamaStory appears at 10 s.
        yield return new WaitForSeconds(6.0f);

        anim.enabled = true;
        yield return new WaitForSeconds(3.0f);

        mamaAnim.enabled = true;
        yield return new WaitForSeconds(1.0f);
        // On each turn, a panel hides the child line it showed on its previous turn and shows the
        // next one, starting from child 1.
        mamaStory.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        mamaStory.SetActive(false);
        babyStory.SetActive(true);
        yield return new WaitForSeconds(1.8f);
        babyStory.SetActive(false);
        mamaStory.SetActive(true);
        // Mama's lines advance at 13.3, 17.3 and 21.1 s, and the baby's at 15.5, 19.2 and 23.1 s;
        // each panel needs at least five children.
        mamaStory.transform.GetChild(1).gameObject.SetActive(false);
        mamaStory.transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(2.2f);
        mamaStory.SetActive(false);
        babyStory.SetActive(true);
        babyStory.transform.GetChild(1).gameObject.SetActive(false);
        babyStory.transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.8f);
        babyStory.SetActive(false);
        mamaStory.SetActive(true);
        mamaStory.transform.GetChild(2).gameObject.SetActive(false);
        mamaStory.transform.GetChild(3).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.9f);
        mamaStory.SetActive(false);
        babyStory.SetActive(true);
        babyStory.transform.GetChild(2).gameObject.SetActive(false);
        babyStory.transform.GetChild(3).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.9f);
        
        babyStory.SetActive(false);
        mamaStory.SetActive(true);
        mamaStory.transform.GetChild(3).gameObject.SetActive(false);
        mamaStory.transform.GetChild(4).gameObject.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        mamaStory.SetActive(false);
        babyStory.SetActive(true);

        // changeAnimation is 1 for the final baby line and goes back to 0 after 2.5 s, at 25.6 s;
        // the reload follows at 26.1 s.
        babyLips.GetComponent<Animator>().SetInteger("changeAnimation", 1);
        babyStory.transform.GetChild(3).gameObject.SetActive(false);
        babyStory.transform.GetChild(4).gameObject.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        babyLips.GetComponent<Animator>().SetInteger("changeAnimation", 0);
        BG.GetComponent<AudioSource>().Stop();
        Invoke("Replay", 0.5f);

    }

    public void GoBack()
    {
        // GameObject.Find returns null if no "GamePlayM" object exists, which makes the next line
        // throw.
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
