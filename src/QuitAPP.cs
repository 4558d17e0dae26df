using UnityEngine;

public class QuitAPP : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			// Escape is the Android back key. Back presses while a cross-promotion interstitial is
			// showing do not quit.
			if(!CrossPromotion.cp.InterstitialShowing())
			    Application.Quit();
		}
	}
}
