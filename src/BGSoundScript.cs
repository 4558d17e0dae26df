using UnityEngine;

/// <summary>
/// Flips the stored sound and music settings; SoundScript sets the volume and icons from them.
/// </summary>
public class BGSoundScript : MonoBehaviour
{
    public void ToggleSound()
    {
        PlayerPrefs.SetInt("Muted", PlayerPrefs.GetInt("Muted") == 0 ? 1 : 0);
    }

    public void ToggleMusic()
    {
        PlayerPrefs.SetInt("music", PlayerPrefs.GetInt("music") == 0 ? 1 : 0);
    }
}
