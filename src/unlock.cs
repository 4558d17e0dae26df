/*
 * Keeps the PlayerPrefs unlock flags in step every frame. When UnlockFullGame is 1 it sets all
 * fourteen section flags to 1, and when all fourteen are already 1 it sets UnlockFullGame to 1, so
 * unlocking every section one by one also unlocks the full game.
 */
using UnityEngine;


public class unlock: MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// GetInt returns 0 for a key that is missing, so a fresh install counts as locked.
		if (PlayerPrefs.GetInt("UnlockFullGame") == 1)
        {
			    PlayerPrefs.SetInt ("UnlockSeasons", 1);
				PlayerPrefs.SetInt ("UnlockColors", 1);
				PlayerPrefs.SetInt ("UnlockSounds", 1);
				PlayerPrefs.SetInt ("UnlockFillWords", 1);
				PlayerPrefs.SetInt ("UnlockSums", 1);
				PlayerPrefs.SetInt ("UnlockBodyParts", 1);
				PlayerPrefs.SetInt ("UnlockPaint", 1);
				PlayerPrefs.SetInt ("UnlockfindObject", 1);
				PlayerPrefs.SetInt ("UnlockSentences", 1);
				PlayerPrefs.SetInt ("Unlocktracing", 1);
				PlayerPrefs.SetInt ("UnlockBuckleShoe", 1);
				PlayerPrefs.SetInt ("UnlockHumpty", 1);
				PlayerPrefs.SetInt ("UnlockSpider", 1);
				PlayerPrefs.SetInt ("Unlocktwinkle", 1);
        }

		// Keys are case-sensitive, so spellings such as Unlocktracing and UnlockfindObject must
		// match the code that writes them exactly.
		if(PlayerPrefs.GetInt("UnlockSeasons")==1 && PlayerPrefs.GetInt ("UnlockColors")==1 && PlayerPrefs.GetInt ("UnlockSounds")==1 && PlayerPrefs.GetInt ("UnlockFillWords")==1 && PlayerPrefs.GetInt ("UnlockSums")==1 && PlayerPrefs.GetInt ("UnlockBodyParts")==1 && PlayerPrefs.GetInt ("UnlockPaint")==1 && PlayerPrefs.GetInt ("UnlockfindObject")==1 && PlayerPrefs.GetInt ("UnlockSentences")==1 && PlayerPrefs.GetInt ("Unlocktracing")==1 && PlayerPrefs.GetInt ("UnlockBuckleShoe")==1 && PlayerPrefs.GetInt ("UnlockHumpty")==1 && PlayerPrefs.GetInt ("UnlockSpider")==1 && PlayerPrefs.GetInt ("Unlocktwinkle")==1){
				Debug.Log ("inn");
				PlayerPrefs.SetInt("UnlockFullGame", 1);
		}
	}
}
