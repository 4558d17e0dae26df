/*
 * On enable, when isConsent is set, shows the consent object if no acceptance is stored, or else
 * shows the next object and loads the splash scene after one second. It then keeps the screen
 * awake, targets 60 frames per second and sets the main camera's aspect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PotraitKroScreneko : MonoBehaviour
{
    public bool isConsent;
    public GameObject consentObj;
    public GameObject consentNext;
    void OnEnable()
    {
        if(isConsent)
        {
            // GetInt returns 0 for a missing key, so a first run shows the consent object.
            if (PlayerPrefs.GetInt("Accepted") == 0)
                consentObj.SetActive(true);
            else
            {
                consentObj.SetActive(false);
                consentNext.SetActive(true);
                // The method name is looked up by string, so renaming LoadSplash breaks the
                // delayed splash load silently.
                Invoke("LoadSplash", 1f);
            }
        }
        
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;

        Vector2 PortraitScreen = AspectRatio.GetAspectRatio(Screen.width, Screen.height);
        Camera.main.aspect = PortraitScreen.x / PortraitScreen.y;
    }

    void LoadSplash()
    {
        SceneManager.LoadScene("P-Splash");
    }
}
