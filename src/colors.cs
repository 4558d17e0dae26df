/*
 * Runs a colour quiz: four different colour buttons are placed at four slots in random order, and
 * one of them is the target shown in img. Start fills the slot positions, picks four distinct
 * sprite indices and a random order for the slots, and then builds the buttons. The target index
 * goes into the static s. A button click goes to fun. It reports a wrong answer or a right one
 * through static flags, which colorsscriptforbool reads and clears. A right answer reloads the
 * "colors" scene a second later, and the new scene makes a fresh random pick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class colors : MonoBehaviour
{
    public static bool screenpanelbool = false;

    public static bool screenpanelparticle;
    public Image img;
    public Sprite[] sp;
    public GameObject[] btn;
    public GameObject btnpanel;
    [HideInInspector]
    public static int s;

    List<Vector3> pos = new List<Vector3>();
    List<int> check = new List<int>();
    List<int> check2 = new List<int>();
    [SerializeField] private GameObject handPointer;
    private bool active = true;

    void Start()
    {
        // The x offsets of the four slots, applied as local positions inside btnpanel.
        pos.Add(new Vector3(-300f, 0, 0));
        pos.Add(new Vector3(300f, 0, 0));
        pos.Add(new Vector3(-100f, 0, 0));
        pos.Add(new Vector3(100f, 0, 0));
        initlistfor4Random();
        instantiate_buttons();
    }

    void Update()
    {

    }

    public void fun()
    {

        GameObject thisBtn = EventSystem.current.currentSelectedGameObject;
        // Splitting on the parentheses keeps only the text before "(", so "Red(Clone)" would
        // compare as "Red".
        string[] str = thisBtn.name.Split(new char[] { '(', ')' });
        if (active)
        {
            if (sp[s].name == str[0])
            {
                screenpanelparticle = true;
                Invoke("loadlevel", 1f);
                // Stops more clicks until the scene reloads, so one right answer schedules only
                // one reload.
                active = false;
            }
            else
            {
                screenpanelbool = true;
            }
        }

    }
    void instantiate_buttons()
    {
        /************ for 4 random ************/
        s = check[3];
        // The last of the four picks is the target, so it is always among the buttons created
        // below.
        img.sprite = sp[check[3]];
        for (int i = 0; i < 4; i++)
        {
            GameObject Btn = Instantiate(btn[check[i]], pos[check2[i]], Quaternion.identity);
            // The local position is set again after parenting, because Instantiate placed the
            // button at these coordinates in world space.
            Btn.transform.parent = btnpanel.transform;
            Btn.transform.localScale = new Vector3(1f, 1f, 1f);
            Btn.transform.localPosition = pos[check2[i]];
            Btn.name = btn[check[i]].name;
            // Only the button whose name matches the target sprite gets the hand pointer.
            if (Btn.name == img.sprite.name)
            {
                GameObject handpointer = Instantiate(handPointer, transform.position, transform.rotation);
                handpointer.name = "handPointer";
                handpointer.transform.parent = Btn.transform;
                handpointer.transform.localPosition = new Vector3(0, handpointer.transform.position.y, handpointer.transform.position.z);
                handpointer.transform.localScale = new Vector3(1f, 1f, 1f);
                handpointer.transform.localRotation = Quaternion.Euler(0f, 0f, 140.3f);
                StartCoroutine(DisplayHandPointer(handpointer));
            }
        }
    }
    IEnumerator DisplayHandPointer(GameObject obj)
    {
        // The pointer is activated four seconds after the button is built.
        yield return new WaitForSeconds(4.0f);
        obj.SetActive(true);
    }
    private void initlistfor4Random()
    {

        while (check.Count < 4)
        {
            // Integer Random.Range(0, 9) gives 0 to 8, so sp and btn need at least nine entries;
            // repeated values are discarded and drawn again.
            int n1 = Random.Range(0, 9);
            if (!check.Contains(n1))
            {
                check.Add(n1);
            }
        }

        while (check2.Count < 4)
        {
            // Four distinct values from 0 to 3 form a random order of the slots.
            int n2 = Random.Range(0, 4);
            if (!check2.Contains(n2))
            {
                check2.Add(n2);
            }
        }

    }
    void loadlevel()
    {

        active = true;
        // Reloading the scene rebuilds the objects of this scene; the static flags and s keep
        // their values.
        Application.LoadLevel("colors");
    }
}
