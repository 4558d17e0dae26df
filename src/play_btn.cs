/*
 * Loads the selection scene on each press and shows an ad from the second press in a session
 * onward.
 */
using UnityEngine;

public class play_btn : MonoBehaviour {
	public static int ad_no;

	void Start () {

		
	}

	void Update () {

		if(Utility.isClicked_2D(GetComponent<Collider2D>()) && !AppController._isDialogue)
		{
		}
	}

	public void pressed()
	{
		ad_no++;
			Application.LoadLevel("selectionScreen");

			// The flag persists in PlayerPrefs until rateus_show deletes it.
			if(ad_no>1)
			{
				PlayerPrefs.SetInt("ad",1);
			}

			if(PlayerPrefs.GetInt("ad") == 1)
			{
				UtilityAds.ShowAds();
			}
	}
}
