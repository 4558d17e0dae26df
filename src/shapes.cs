using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds one round: four distinct buttons chosen from fourteen, placed in four shuffled slots,
/// with one of them shown as the target picture. A correct pick reloads this scene for a new round.
/// </summary>
public class shapes : MonoBehaviour
{
    /// <summary>
    /// Set on a correct pick. shapessscriptforbool polls it in Update and clears it, so it is
    /// handled once.
    /// </summary>
    public static bool screenpanelparticle = false;//declear a varaible screenpanelparticle as boolean also public static so that it can be accessed from any where

    public Image img;//Declare a variable named img of Image datatype

    public Sprite[] sp;//Declare a Sprite datatype variable named sp for storing sprites

    public GameObject[] btn;//Declare a GameObject datatype variable named btn for storing buttons

    public GameObject btnpanel;//Declare a GameObject datatype variable named btnpanel

    /// <summary>
    /// s is the target's index into sp and btn. It is static so shapessscriptforbool can play
    /// right_audios[s], which means right_audios must follow the same order as sp.
    /// </summary>
    [HideInInspector]
    public static int s;

    [SerializeField]//this attribute serializes the private variable which normally cannot be seen from inspector window
    private GameObject handPointer;
    
    /// <summary>
    /// These are four slot positions in btnpanel's local space. check2 is a permutation of their
    /// indices, so no two buttons share a slot.
    /// </summary>
    private List<Vector3> pos = new List<Vector3>(); //Declared a list of Vector3 datatype named pos for storing 4 values of type vector3
    /// <summary>
    /// Holds four distinct indices in 0..13 into btn and sp, so both arrays need at least 14
    /// entries in matching order.
    /// </summary>
    private List<int> check = new List<int>(); //Declared a list of int datatype named check for storing 4 values of type int
    private List<int> check2 = new List<int>(); //Declared a list of int datatype named check2 for storing 4 values of type int
    /// <summary>
    /// Blocks further picks between a correct answer and the reload one second later.
    /// </summary>
    private bool active = true; //Declared a boolean variable named active

    void Start()
    {
        pos.Add(new Vector3(-300.0f, 0, 0));//Declared a list named pos and adding 4 values to it 
        pos.Add(new Vector3(300.0f, 0, 0));
        pos.Add(new Vector3(-100, 0, 0));
        pos.Add(new Vector3(100, 0, 0));
        initlistfor4Random();//Calling the intlistfor4Random() function for storing random values in check and check2 list
        instantiate_buttons();//calling the function instantiate_buttons() for instantiating the buttons

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void fun()
    {
        GameObject g = EventSystem.current.currentSelectedGameObject; //check the present current game object and store it into Gameobject g

        char[] ch = { '(', ')' };//Declared a char array with charecters ( and ) 

        // A name like "circle(Clone)" splits into "circle", "Clone" and "", so str[0] is the text
        // before any bracket.
        string[] str = g.name.Split(ch);//Declared a string array which contains the 2 parts of the name of button2 before and after the charecters ( and ) which is stored in the char array

        if (active)// if condition with a boolean variable named active
        {

            // The match is by name only: the sprite name must equal the button name exactly.
            if (sp[s].name == str[0])//compares the name of sprite with the name of button and it true executes the continuing statements
            {
                screenpanelparticle = true; //If this condition is true the boolean variable screepanelparticle is set to true
                // The string form of Invoke only works while the method keeps the name loadlevel.
                Invoke("loadlevel", 1.0f);//calls the loadlevel function after 1second delay
                active = false; //If this condition is true the boolean variable active is set to false
            }
            else //if any one of the condition is false then executes code  
            {
                // A wrong pick only raises the flag. active stays true, so the child can try
                // again.
                screenpanelbool = true;// If the condition is false the variable screepanelbool is set to true
            }
        }
    }
    /// <summary>
    /// Read and cleared by shapessscriptforbool.
    /// </summary>
    public static bool screenpanelbool = false; //decleared a screenpanelbool varaible as public static bool

    private void instantiate_buttons()
    {
        // The target is always one of the four buttons drawn, so exactly one button matches it.
        s = check[3];//stores 4th item of the list check into the int variable s
        img.sprite = sp[check[3]];//Based on s variable value the button corresponing to that sprite is assigned to image.

        for (int i = 0; i < 4; i++)//for loop which continues for 4 times with variable i initialized to 0
        {
            // check[i] picks the prefab and check2[i] picks its slot.
            GameObject temp = Instantiate(btn[check[i]], pos[check2[i]], Quaternion.identity);// creates an instance of  button and positions into random place
            temp.transform.parent = btnpanel.transform;//Assigns the parent class of button to resective btnpanel
            // Reparenting keeps world scale, so the local scale is reset to the prefab's intended
            // size.
            temp.transform.localScale = new Vector3(1, 1,1);
            temp.transform.localPosition = pos[check2[i]];
            // Drops the "(Clone)" suffix so the name compare below and in fun matches the sprite
            // name.
            temp.name = btn[check[i]].name; //na me is assigned to instantiated grey button

            if (temp.name == img.sprite.name)//we compare the names both instantiated name(temp.name) and image name to see which buttin has image name to tell handpointer to point on it
            {
                //instantiating the handpointer
                GameObject handpointer = Instantiate(handPointer, this.transform.position, this.transform.rotation);
                handpointer.name = "handPointer";
                handpointer.transform.parent = temp.transform;
                // Centred on the button in x. The world y and z values are reused as local values.
                handpointer.transform.localPosition = new Vector3(0f, handpointer.transform.position.y, handpointer.transform.position.z);
                handpointer.transform.localScale = new Vector3(1f, 1f, 1f);
                handpointer.transform.localRotation = Quaternion.Euler(0f, 0f, 140.3f);
                // displaying the hand pointer after some delay.
                StartCoroutine(DisplayHandPointer(handpointer));
            }
        }
    }
    /// <summary>
    /// The hint only appears late if the handPointer prefab is saved inactive. If the scene reloads
    /// within 4 s, the coroutine ends with it.
    /// </summary>
    IEnumerator DisplayHandPointer(GameObject obj)
    {
        yield return new WaitForSeconds(4f);
        obj.SetActive(true);
    }

    private void initlistfor4Random()
    {
       
        // Redraws until four distinct values are held. This always ends, since 14 values are
        // available for 4 places.
        while (check.Count < 4) //while loop which continues until check list count is 4
        {
            // The upper bound of the int Range is exclusive, so values run from 0 to 13.
            int i = UnityEngine.Random.Range(0, 14);//generating a random number from 0 to 13 and storing the value into int variable i

            if (!check.Contains(i))
            //if check list already has a random value as i does not continue execution of code
            {
                check.Add(i); // if  the condition is true then add the random value into check list
                             
            }
        }
      
        while (check2.Count < 4)//while loop which continues until check2 list count is 4
        {
            // Only 0..3 exist here, so the loop ends once each has been drawn, giving a shuffled
            // order of the four slots.
            int i = UnityEngine.Random.Range(0, 4);//generating a random number from 0 to 3 and storing the value into int variable i
            
            if (!check2.Contains(i))//if check2 list already has a random value as i does not continue execution of code
            {
                
                check2.Add(i); // if  the condition is true then add the random value into check2 list
            }
        }
        
    }

    private void loadlevel() //function named loadlevel
    {
        active = true; //set's the active variable to true
        // Reloading builds a fresh instance and a new round. The static s and flags survive and
        // are overwritten by the next Start or poll.
        Application.LoadLevel("shapes");//application loads to the required level 
    }

}
