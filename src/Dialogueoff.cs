/*
 * Keeps AppController._isDialogue matching whether this object is enabled.
 */
using UnityEngine;

public class Dialogueoff : MonoBehaviour
{
    void OnEnable(){
        AppController._isDialogue = true;
    }
    void OnDisable(){
        AppController._isDialogue = false;
    }
}
