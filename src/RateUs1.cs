/*
 * Performs the same first-run seeding and store-opening Clicked as RateUs, but leaves
 * TerminateScene.isRatus and any dialog untouched.
 */
using UnityEngine;
public class RateUs1 : MonoBehaviour {
    public string GameId = string.Empty;
	// Use this for initialization
	void Start () {
        if (!PlayerPrefs.HasKey("RateUs"))

        {

            PlayerPrefs.SetInt("RateUs", 0);

            PlayerPrefs.Save();

        }
    }
	
	 public void Clicked () {

        PlayerPrefs.SetInt("rateus", 3);

        PlayerPrefs.Save();

      

        Application.OpenURL("market://details?id=" + GameId);
		

    }
}
