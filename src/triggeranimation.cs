/*
 * On press, plays the sound and sets the Animator's AnimController integer to 1, and on release
 * sets it back to 0.
 */
using UnityEngine;

public class triggeranimation:MonoBehaviour
{
    void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
        
        GetComponent<Animator>().SetInteger("AnimController", 1);
        GetComponent<Animator>().playbackTime= 0f;

    }
        void OnMouseUp()
    {
        GetComponent<Animator>().SetInteger("AnimController", 0);
        GetComponent<Animator>().playbackTime =0f;
    }

}
