/*
 * Toggles background music, storing the choice under the PlayerPrefs key "music" (1 off, 0 on),
 * keeping AppController.isMusic in step and showing child 1 while muted.
 */
using UnityEngine;

public class MusicOn : MonoBehaviour
{
	void Awake ()
	{
		//Get the music bool
		if (PlayerPrefs.GetInt ("music")==1) {
			AppController.isMusic = false;
			transform.GetChild (1).gameObject.SetActive (true);
			GetComponent<AudioSource>().Stop ();
		}
	}
	
	public void Clicked ()
	{           
		// Clicks are ignored while a dialogue is open.
		if (!AppController._isDialogue) {
			if (AppController.isMusic) {
				//Save the music bool
				PlayerPrefs.SetInt ("music", 1);
				transform.GetChild (1).gameObject.SetActive (true);
				GetComponent<AudioSource>().Pause ();
				AppController.isMusic = false;
			} else {
				//Save the music bool
				PlayerPrefs.SetInt ("music", 0);
				transform.GetChild (1).gameObject.SetActive (false);
				GetComponent<AudioSource>().Play ();
				AppController.isMusic = true;
			}
		}
	}
}
