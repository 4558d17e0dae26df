/*
 * Drives the sound and music toggle buttons, whose icons and playback follow the saved "Muted" and
 * "music" preferences, where 0 means on. Each toggle plays a click clip, waits 0.3 seconds, asks
 * the scene's BGSoundScript to flip the setting, then re-reads the preference to refresh the icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundScript : MonoBehaviour
{
    private BGSoundScript sound;
    public GameObject musicOff;
    public GameObject soundOff;
    public AudioClip clickSound;

    // Use this for initialization
    void Start()
    {
        // Looked up once here, and both toggle coroutines call into it.
        sound = FindObjectOfType<BGSoundScript>();
        UpdaateVolumeIcon();
        UpdaateMusicIcon();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PauseSound()
    {
        UpdaateVolumeIcon();
        // Started by name, so the string must match the coroutine's method name.
        StartCoroutine("soundONOFFPlay");
    }

    public void PauseMusic()
    {
        UpdaateMusicIcon();
        StartCoroutine("musicONOFFPlay");
    }

    void UpdaateVolumeIcon()
    {
        if (PlayerPrefs.GetInt("Muted") == 0)
        {
            AudioListener.volume = 1;
            soundOff.SetActive(false);
        }
        else
        {
            AudioListener.volume = 0;
            soundOff.SetActive(true);
        }
    }

    void UpdaateMusicIcon()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            print(PlayerPrefs.GetInt("music") + "....music");
            // Music plays through the AudioSource on this same object.
            GetComponent<AudioSource>().Play();
            musicOff.SetActive(false);
        }
        else
        {
            GetComponent<AudioSource>().Pause();
            musicOff.SetActive(true);
        }
    }

    IEnumerator soundONOFFPlay()
    {
        AudioSource.PlayClipAtPoint(clickSound, transform.position);
        yield return new WaitForSeconds(0.3f);
        sound.ToggleSound();
        // Refreshed after ToggleSound so the icon matches the preference that call leaves.
        UpdaateVolumeIcon();
    }

    IEnumerator musicONOFFPlay()
    {
        AudioSource.PlayClipAtPoint(clickSound, transform.position);
        yield return new WaitForSeconds(0.3f);
        sound.ToggleMusic();
        UpdaateMusicIcon();
    }
}
