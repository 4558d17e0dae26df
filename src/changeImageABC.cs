/*
 * Cycles through a set of alphabet images one at a time, with the current position held in the
 * persisted PlayerPrefs key "imageABC" rather than in a field. Each child of images is one image,
 * and only the child at the saved index is meant to be active. Onpressed and OnpressedBack share
 * one sequence: reset the current image, hide it, step the index with wraparound between 0 and 25,
 * then show the new one. CallWakeup re-shows the saved image without stepping.
 */
using UnityEngine;

public class changeImageABC : MonoBehaviour {

    [SerializeField]
    public static GameObject images;

    public static void CallWakeup()
    {
        // Only activates the saved child and hides no others, so other children stay as they were
        // left.
        images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).gameObject.SetActive(true);
    }

    public void Onpressed()
    {
        print(PlayerPrefs.GetInt("imageABC")); 
        // Resets the image being left so it starts fresh on the next visit: child 1 of the image
        // is made fully transparent (alpha 0), and every child of child 0 is reactivated.
        images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        for (int i = 0; i < images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).GetChild(0).transform.childCount; i++)
        {
            images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).GetChild(0).transform.GetChild(i).gameObject.SetActive(true);
        }
        images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).gameObject.SetActive(false);

        // Wraps forward, for example from 25 to 0, so images needs at least 26 children (indices 0
        // to 25).
        if (PlayerPrefs.GetInt("imageABC") >= 25)
        {
            PlayerPrefs.SetInt("imageABC", 0);
        }
        else
        {
            PlayerPrefs.SetInt("imageABC", PlayerPrefs.GetInt("imageABC") + 1);
        }
        images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).gameObject.SetActive(true);
    }

	public void OnpressedBack()
    {
        print( PlayerPrefs.GetInt("imageABC"));
        images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        for (int i = 0; i < images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).GetChild(0).transform.childCount; i++)
        {
            images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).GetChild(0).transform.GetChild(i).gameObject.SetActive(true);
        }
        images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).gameObject.SetActive(false);
        
        // Wraps backward, for example from 0 to 25, the mirror of the forward step in Onpressed.
        if (PlayerPrefs.GetInt("imageABC") <= 0)
        {
            PlayerPrefs.SetInt("imageABC", 25);
        }
        else
        {
            PlayerPrefs.SetInt("imageABC", PlayerPrefs.GetInt("imageABC") - 1);
        }
        images.transform.GetChild(PlayerPrefs.GetInt("imageABC")).gameObject.SetActive(true);
    }    
}
