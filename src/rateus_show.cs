/*
 * Start clears the ad pref; on the splash it counts launches up to 2 and sets each to_unlock key,
 * and on the main menu it shows the rate dialog at count 2.
 */
using UnityEngine;

public class rateus_show : MonoBehaviour {

	public GameObject dialog;
	public bool main;
	public bool splash;
	public string[] to_unlock;
	// Use this for initialization
	void Start () {

		PlayerPrefs.DeleteKey("ad");

		if(splash == true)
		{
			if(PlayerPrefs.GetInt("rateus") != 2)
			{
				PlayerPrefs.SetInt("rateus", PlayerPrefs.GetInt("rateus") + 1);
			}

			for (int i = 0; i < to_unlock.Length; i++) {
				PlayerPrefs.SetInt(to_unlock[i], 1);
			}
		}

		if(main == true)
		{

			if(PlayerPrefs.GetInt("rateus") == 2)
			{
				dialog.SetActive(true);
			}
			// Runs after the show check, so count 3 or a closed dialog hides it.
			if( (PlayerPrefs.GetInt("rateus") == 3) || (dialogclose.no >= 1))
			{
				dialog.SetActive(false);
			}
		}
	}
}
