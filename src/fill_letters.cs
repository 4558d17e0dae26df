/*
 * Runs a letter-word quiz over 26 words, kept as children of screenpanel and selected by the
 * PlayerPrefs index "fill_words", so progress carries over between sessions. The current word is
 * shown, and the button of the same name gets a hand pointer after four seconds. Clicked shows
 * that button's first child, removes the pointer, plays the word's clip and locks input. After
 * three seconds getnewWord hides the word, advances the index with wraparound and shows the next
 * word with a new pointer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fill_letters : MonoBehaviour {
    public GameObject screenpanel;
    public GameObject BtnPannel;
    public AudioSource audiosource;
    public AudioClip[] clip;

    private int index;
    private GameObject words;
    [SerializeField] private GameObject handPointer;
    [SerializeField] private GameObject pointer;
    private bool active = true;
    // Use this for initialization
    void Start () {

        // PlayerPrefs.GetInt gives 0 for a missing key, so a first run starts at the first word.
        screenpanel.transform.GetChild(PlayerPrefs.GetInt("fill_words")).gameObject.SetActive(true);
        GetPointer();
    }

    public void GetPointer()
    {
        words = screenpanel.transform.GetChild(PlayerPrefs.GetInt("fill_words")).gameObject;
        for (int i = 0; i < BtnPannel.transform.childCount; i++)
        {
            // Buttons are matched to the current word by object name, so every button whose name
            // equals the word gets a pointer.
            if (words.name == BtnPannel.transform.GetChild(i).name)
            {
                GameObject current_BtnObj = BtnPannel.transform.GetChild(i).gameObject;
                pointer = Instantiate(handPointer, transform.position, transform.rotation);
                pointer.name = "handPointer";
                pointer.transform.parent = current_BtnObj.transform;
                pointer.transform.localPosition = new Vector3(0, 0, 0);
                pointer.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                pointer.transform.localRotation = Quaternion.Euler(0f, 0f, 140.3f);
                StartCoroutine(DisplayHandPointer(pointer));
            }
        }
    }
    private void DeletePointer(){
        words = screenpanel.transform.GetChild(PlayerPrefs.GetInt("fill_words")).gameObject;
        for (int i = 0; i < BtnPannel.transform.childCount; i++)
        {
            if (words.name == BtnPannel.transform.GetChild(i).name)
            {
                GameObject current_BtnObj = BtnPannel.transform.GetChild(i).gameObject;
                // The pointer is expected as the button's second child, after the child that
                // Clicked shows; a button with only one child keeps its pointer.
                if(current_BtnObj.transform.childCount > 1){
                    GameObject godestroy = current_BtnObj.transform.GetChild(1).gameObject;
                    Destroy(godestroy);
                }
            }
        }
    }

    public void Clicked(GameObject obj)
    {
        if (active)
        {
            if (obj.activeInHierarchy)
            {
                obj.transform.GetChild(0).gameObject.SetActive(true);
                if (obj.transform.GetChild(0).gameObject.activeInHierarchy)
                {
                    DeletePointer();
                }
                audiosource.clip = clip[PlayerPrefs.GetInt("fill_words")];
                audiosource.Play();
                // Input stays locked until getnewWord runs three seconds later, so one answer
                // advances the word only once.
                active = false;
                StartCoroutine(getnewWord(obj));

            }
            else
            {
                // Index 26 follows the 26 word clips at 0 to 25, so clip needs 27 entries.
                audiosource.clip = clip[26];
                audiosource.Play();
            }
        }
    }
    IEnumerator DisplayHandPointer(GameObject obj)
    {
        yield return new WaitForSeconds(4.0f);
        // A right answer within the 4 s has already destroyed the pointer.
        if (obj != null)
            obj.SetActive(true);
    }
    IEnumerator getnewWord(GameObject obj)
    {
        yield return new WaitForSeconds(3);
        active = true;
        obj.transform.GetChild(0).gameObject.SetActive(false);
        // The word is hidden before the index changes; the next word is shown after the change.
        screenpanel.transform.GetChild(PlayerPrefs.GetInt("fill_words")).gameObject.SetActive(false);
        PlayerPrefs.SetInt("fill_words", PlayerPrefs.GetInt("fill_words") + 1);
        // The index wraps from 26 back to 0, so after word 25 the quiz restarts at word 0 and
        // screenpanel needs 26 children.
        if (PlayerPrefs.GetInt("fill_words") == 26)
        {
            PlayerPrefs.SetInt("fill_words", 0);
        }
        screenpanel.transform.GetChild(PlayerPrefs.GetInt("fill_words")).gameObject.SetActive(true);
        GetPointer();

    }
}
