/*
 * A button handler driven by two flags: accept saves Accepted as 1 and loads the splash scene,
 * decline saves 0 and quits, and a link opens a web page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AcceptConsentBtn : MonoBehaviour {
public bool isAcceptBtn;
public bool isLink;
	public void ClickMeBtnEvent()
	{
		// If isAcceptBtn is set, it wins even when isLink is also set.
		if(isAcceptBtn)
		{
			PlayerPrefs.SetInt("Accepted", 1);
			SceneManager.LoadScene("P-Splash");
		}else if(!isAcceptBtn && !isLink)
		{
			PlayerPrefs.SetInt("Accepted",0);
			Application.Quit();
		}else if(isLink){
			Application.OpenURL("https://privacy.example/policy/home");
		}
	}
}
