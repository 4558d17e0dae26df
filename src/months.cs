/*
 * Runs one round of a pick-the-picture quiz. Four distinct buttons are drawn from twelve, and the
 * last one drawn becomes the target, whose sprite is shown in img. The four are placed in shuffled
 * slots under btnpanel, with a hand pointer attached to the target. fun reads the currently
 * selected UI object's name and compares it with the target sprite's name. It reports the outcome
 * through static flags that monthsscriptforbool polls and clears, and a right answer reloads the
 * scene after one second.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class months : MonoBehaviour
{
    public static bool screenpanelparticle;
    public Image img;
    public Sprite[] sp;
    public GameObject[] btn;
    public GameObject btnpanel;
    [HideInInspector]
    public static int s;
    public static bool screenpanelbool = false;
    [SerializeField] private GameObject handPointer;
    List<Vector3> pos = new List<Vector3>();
    List<int> check = new List<int>();
    List<int> check2 = new List<int>();
    bool active = true;
    void Start()
    {
        pos.Add(new Vector3(-300, 0, 0));
        pos.Add(new Vector3(300, 0, 0));
        pos.Add(new Vector3(-100, 0, 0));
        pos.Add(new Vector3(100, 0, 0));
        initlistfor4Random();
        instantiate_buttons();
    }
	
    
    void Update()
    {
    }

    public void fun()
    {
        GameObject ButtonRef = EventSystem.current.currentSelectedGameObject;
        // Cuts the name at any parenthesis, e.g. "March(Clone)" leaves "March" in arr[0].
        var arr = ButtonRef.name.Split('(', ')');
        // Cleared on a right answer so further clicks do nothing until the reload.
        if (active)
        {
            if (sp[s].name == arr[0])
            {
                screenpanelparticle = true;
                Invoke("loadlevel", 1);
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
        // check[3] is the target, so its button is the one placed at slot check2[3].
        s = check[3];
        img.sprite = sp[check[3]];
        for (int i = 0; i < 4; i++)
        {
            GameObject obj = Instantiate(btn[check[i]], pos[check2[i]], Quaternion.identity);
            obj.transform.parent = btnpanel.transform;
            obj.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
            obj.transform.localPosition = pos[check2[i]];
            obj.name = btn[check[i]].name;
            // Button and sprite names must be equal for the target to be recognised here and in
            // fun.
            if(obj.name == img.sprite.name)
            {
                GameObject handpointer = Instantiate(handPointer, transform.position, transform.rotation);
                handpointer.name = "handPointer";
                handpointer.transform.parent = obj.transform;
                // Centres the pointer horizontally over the button while keeping the y and z it
                // was spawned with.
                handpointer.transform.localPosition = new Vector3(0f, handpointer.transform.position.y, handpointer.transform.position.z);
                handpointer.transform.localScale = new Vector3(1, 1, 1);
                handpointer.transform.localRotation = Quaternion.Euler(0, 0, 140.3f);
                StartCoroutine(DisplayHandPointer(handpointer));
            }
        }
    }
    IEnumerator DisplayHandPointer(GameObject obj)
    {
        yield return new WaitForSeconds(4f);
        obj.SetActive(true);
    }
    void  initlistfor4Random()
    {
        while (check.Count < 4)
        {
            // Values run 0-11, so btn and sp need twelve entries each, listed in the same order.
            int ran = UnityEngine.Random.Range(0, 12);
            if (!check.Contains(ran))
            {
                check.Add(ran);
            }
        }
        while (check2.Count < 4)
        {
            int ran = UnityEngine.Random.Range(0, 4);
            if (!check2.Contains(ran))
            {
                check2.Add(ran);
            }
        }
    }
    void loadlevel()
    {
        active = true;
        Application.LoadLevel("months");
    }
    
}
