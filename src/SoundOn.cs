/*
 * Mutes or unmutes all audio through a saved preference and a click handler, where "sound" set to
 * 1 means muted and the object's second child is shown as the muted marker.
 */
using UnityEngine;

public class SoundOn : MonoBehaviour
{
    void Awake()
    {

        // A missing key reads as 0, so sound stays on until the player mutes it once.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AppController.isSound = false;
            transform.GetChild(1).gameObject.SetActive(true);
            AudioListener.volume = 0;
        }

    }
    public void Clicked()
    {
        // Clicks do nothing while AppController._isDialogue is set.
        if (!AppController._isDialogue)
        {
            if (AppController.isSound)
            {
                PlayerPrefs.SetInt("sound", 1);
                transform.GetChild(1).gameObject.SetActive(true);
                AppController.isSound = false;
                AudioListener.volume = 0;
            }
            else
            {
                transform.GetChild(1).gameObject.SetActive(false);
                PlayerPrefs.SetInt("sound", 0);
                AppController.isSound = true;
                AudioListener.volume = 1;
            }
        }
    }
}
