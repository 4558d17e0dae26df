/*
 * After a delay, shows story and steps through its children, hiding each one as the next appears,
 * and leaves the last child showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class playStory : MonoBehaviour {
    public GameObject story;
    // Use this for initialization
    void Start () {
        // The coroutine is started by name, so renaming PlayStoryBoard also requires changing this
        // string.
        StartCoroutine("PlayStoryBoard");
	}
	
    IEnumerator PlayStoryBoard() 
    {
        // WaitForSeconds uses scaled time, so the pacing stops while the time scale is 0.
        yield return new WaitForSeconds(3.5f);
        story.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        // Timeline: story appears at 3.5 s, then children 1 to 7 appear at 5.5, 7.5, 9, 11, 12.5,
        // 14.3 and 16.3 s; story needs at least eight children or GetChild throws.
        story.transform.GetChild(0).gameObject.SetActive(false);
        story.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        story.transform.GetChild(1).gameObject.SetActive(false);
        story.transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        story.transform.GetChild(2).gameObject.SetActive(false);
        story.transform.GetChild(3).gameObject.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        story.transform.GetChild(3).gameObject.SetActive(false);
        story.transform.GetChild(4).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        story.transform.GetChild(4).gameObject.SetActive(false);
        story.transform.GetChild(5).gameObject.SetActive(true);
        yield return new WaitForSeconds(1.8f);
        story.transform.GetChild(5).gameObject.SetActive(false);
        story.transform.GetChild(6).gameObject.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        story.transform.GetChild(6).gameObject.SetActive(false);
        // Child 7 stays visible, and the coroutine ends here.
        story.transform.GetChild(7).gameObject.SetActive(true);
    }
}
