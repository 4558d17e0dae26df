/*
 * Runs one round of a word-matching quiz. Start picks four distinct random indices from 0 to 25
 * and a random order of the four screen slots. It shows the sp item at the fourth index as the
 * target and places the four btn buttons under btnpanel. A click compares the button's name with
 * the target: a match sets screenpanelparticle and reloads the scene after one second, and a miss
 * sets screenpanelbool. The static flags and s are read and cleared by wordsscriptforbool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class words : MonoBehaviour
{

    public static bool screenpanelbool = false;
    public static bool screenpanelparticle;

    public GameObject[] sp;
    public GameObject[] btn;
    public GameObject btnpanel;
    [HideInInspector]
    public static int s;
    [SerializeField]
    private GameObject handPointer;
    private List<Vector3> pos = new List<Vector3>();
    private List<int> check = new List<int>();
    private List<int> check2 = new List<int>();
    private bool active=true;
    
    void Start()
    {
        pos.Add(new Vector3(-300f, 0f, 0f));
        pos.Add(new Vector3(300f, 0f, 0f));
        pos.Add(new Vector3(-100f, 0f, 0f));
        pos.Add(new Vector3(100f, 0f, 0f));

        initlistfor4Random();
        instantiate_buttons();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void fun()
    {

        GameObject sp_temp = EventSystem.current.currentSelectedGameObject;
        // Splitting on parentheses drops a "(Clone)" suffix, so "Cat(Clone)" gives "Cat" as the
        // first part.
        string[] name_split = sp_temp.name.Split(new char[] {'(',')'});
        
       
        // After a correct answer, active stays false and blocks further clicks until loadlevel
        // runs.
        if (active)
        {
            if (sp[s].name == name_split[0])
            {
                screenpanelparticle = true;
                Invoke("loadlevel", 1f);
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
        

       // The last random pick becomes the target. The same index is also one of the four buttons,
       // so the answer is always shown when the btn and sp names line up.
       s= check[3];
       sp[check[3]].SetActive(true);
        for (int i = 0; i < 4; i++)
        {
   
            GameObject temp = Instantiate(btn[check[i]], pos[check2[i]], Quaternion.identity);

            temp.transform.parent = btnpanel.transform;
            temp.transform.localScale = new Vector3(1, 1, 1);
            // The local position is set again after parenting, so pos values such as -300 to 300
            // on x are measured in the panel's space.
            temp.transform.localPosition = pos[check2[i]];
            temp.name = btn[check[i]].name;
            

            if (temp.name == sp[s].name)
            {
                GameObject pointer = Instantiate(handPointer, this.transform.position, this.transform.rotation);

                pointer.name = "handPointer";
                pointer.transform.parent = temp.transform;

                pointer.transform.localPosition = new Vector3(0f, pointer.transform.position.y, pointer.transform.position.z);
               
                pointer.transform.localScale = new Vector3(1f, 1f , 1f);
                pointer.transform.localRotation = Quaternion.Euler(0f, 0f, 140.3f);

                
                // The pointer is activated four seconds after it is created.
                StartCoroutine(DisplayHandPointer(pointer));
            }
        }

    }

    IEnumerator DisplayHandPointer(GameObject obj)
    {
        yield return new WaitForSeconds(4);
        obj.SetActive(true);
    }

    void initlistfor4Random()
    {
        // Draws again until four distinct values are found. Range(0, 26) leaves out 26, so sp and
        // btn need at least 26 entries.
        while (check.Count < 4)
        {
            int rand = Random.Range(0 , 26);

            if (!check.Contains(rand))
            {
                check.Add(rand);
            }
        }

        // Builds a permutation of the slot indices 0 to 3, so each position in pos gets exactly
        // one button.
        while (check2.Count < 4)
        {
            int rand = Random.Range(0, 4);

            if (!check2.Contains(rand))
            {
                check2.Add(rand);
            }
        }
    }
    void loadlevel()
    {
        active = true;
        // Reloading the scene runs Start again, which gives a fresh random round.
        Application.LoadLevel("words");
    }

}
