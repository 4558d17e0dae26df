/*
 * Seeds a "RateUs" preference to 0 on first run; Clicked writes 3 under the separate lower-case
 * "rateus" key, opens the store page for GameId, clears TerminateScene.isRatus and hides dialog.
 */
using UnityEngine;
public class RateUs : MonoBehaviour {
    public string GameId = string.Empty;
	public  GameObject dialog;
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
		TerminateScene.isRatus=false;
		dialog.SetActive(false);

    }

    }
