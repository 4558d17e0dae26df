/*
 * Runs a word-fill exercise. Start picks one of 26 entries at random, shows its object, plays its
 * clip after a delay and records the names of its images; list holds each distinct name once, in
 * image order. list[0] is the letter being hinted: GetPointer puts a hand pointer, shown after
 * four seconds, on the panel button of that name. button_check handles a tap on a letter button.
 * It reveals every image of that name, drops the name from list and moves the hint to the new
 * list[0]. Once all images are shown it reloads the scene, and a letter matching no image plays
 * the wrong-answer sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class fillwords : MonoBehaviour {
    public fillwordsimages[] fill;
    public int a1;
    public int aa;
    public GameObject[] GO;
    public List<string> strng;
    public Animator anim;
    public Transform particle;
    public AudioSource audiosource;
    public AudioClip[] right_audios;
    public AudioClip wrong_audio;
    public GameObject BtnPannel;
    private int index;
    private int filledCount;
    [SerializeField] private GameObject handPointer;
    private GameObject Pointer;
    public List<string> list;
    private GameObject btnName;
    private bool active = true;

    void Start () {
        // The upper bound is exclusive, so a1 is 0 to 25 and indexes GO, right_audios and fill
        // alike; each needs at least 26 entries.
        a1 = Random.Range (0, 26);
        GO [a1].SetActive (true);
        audiosource.clip = right_audios [a1];
        Invoke ("PlaySound", 1.5f);
        // aa is the image count that button_check compares against to spot a tap that matched no
        // image.
        aa = fill [a1].images.Length;
        for (int i = 0; i < fill [a1].images.Length; i++) {
            strng.Add (fill [a1].images [i].name);
            AddValueInList (fill [a1].images [i].name);
        }
        GetPointer ();
    }

    void AddValueInList (string name) {
        if (!list.Contains (name)) {
            list.Add (name);
        }
    }

    /// <summary>
    /// Matches every panel child named list[0], so list must not be empty here. The pointer becomes
    /// that button's child, and button_check later removes it as child index 1.
    /// </summary>
    void GetPointer () {
        for (int i = 0; i < BtnPannel.transform.childCount; i++) {
            if (list [0] == BtnPannel.transform.GetChild (i).name) {
                GameObject button = BtnPannel.transform.GetChild (i).gameObject;
                Pointer = Instantiate (handPointer, transform.position, transform.rotation);
                Pointer.name = "handPointer";
                Pointer.transform.parent = button.transform;
                Pointer.transform.localPosition = new Vector3 (0f, 0f, 0f);
                Pointer.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
                Pointer.transform.localRotation = Quaternion.Euler (0f, 0f, 140.3f);
                StartCoroutine (DisplayHandPointer (Pointer));
            }
        }
    }

    IEnumerator DisplayHandPointer (GameObject obj) {
        // If the pointer was destroyed during the wait, obj compares equal to null and nothing is
        // shown.
        yield return new WaitForSeconds (4f);
        if (obj != null) {
            obj.SetActive (true);
        }
    }

    void PlaySound () {
        audiosource.Play ();
    }

    void Update () {

    }

    public void button_check () {
        int wrongCount = 0;
        // The tapped button must be the event system's current selection; its own AudioSource
        // plays the letter sound.
        GameObject selected = EventSystem.current.currentSelectedGameObject;
        // The hinted name and the fill count are captured before any change, so the old pointer
        // can still be found after list is updated.
        string pointedName = list [0];
        int filledBefore = filledCount;
        selected.GetComponent<AudioSource> ().Play ();
        for (int i = 0; i < fill [a1].images.Length; i++) {
            if (active) {
                if (selected.name == fill [a1].images [i].name) {
                    // list holds each name once, so at most one entry is removed here.
                    for (int s = 0; s < list.Count; s++) {
                        if (list.Count > 0 && selected.name == list [s]) {
                            list.RemoveAt (s);
                        }
                    }
                    if (!fill [a1].images [i].enabled) {
                        fill [a1].images [i].enabled = true;
                        filledCount++;
                        // Only the first image this tap reveals moves the hint on, so one pointer
                        // is made however often the letter occurs.
                        if (list.Count > 0 && filledCount == filledBefore + 1) {
                            GetPointer ();
                        }
                    }
                    // The hinted pointer is removed only when this tap revealed something, so
                    // tapping a letter already shown leaves the hint in place.
                    if (filledCount > filledBefore) {
                        for (int t = 0; t < BtnPannel.transform.childCount; t++) {
                            if (BtnPannel.transform.GetChild (t).name == pointedName) {
                                btnName = BtnPannel.transform.GetChild (t).gameObject;
                                if (btnName.transform.childCount > 1) {
                                    GameObject oldPointer = btnName.transform.GetChild (1).gameObject;
                                    print (oldPointer.name);
                                    Destroy (oldPointer);
                                }
                            }
                        }
                    }
                    // active turns false once every image is shown, so further taps do nothing
                    // until the scene reloads.
                    if (fill [a1].images.Length == filledCount) {
                        Instantiate (particle, particle.transform.position, particle.transform.rotation);
                        audiosource.clip = right_audios [a1];
                        audiosource.Play ();
                        Invoke ("loadlevel", 1f);
                        active = false;
                    }
                } else {
                    // wrongCount counts images whose name differs from the tap and only passes aa
                    // - 1 when none matched. For example, a four-image word tapped with an absent
                    // letter reaches 4 on the last image.
                    wrongCount++;
                    if (wrongCount > aa - 1) {
                        audiosource.clip = wrong_audio;
                        audiosource.Play ();
                        // The volume is lowered after Play and stays lowered on this source for
                        // the clips that follow.
                        audiosource.volume = 0.3f;
                        anim.Play ("true");
                    }
                }
            }
        }
    }

    void loadlevel () {
        // Reloading the scene runs Start again, which picks a fresh entry.
        active = true;
        Application.LoadLevel ("fillwords");
    }
}
