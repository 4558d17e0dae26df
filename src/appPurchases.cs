/*
 * Hides purchase panels for items whose saved PlayerPrefs unlock flag equals 1, and shows or hides
 * a panel on request. Each Buy method reads one item key and only closes the panel. FullGame
 * writes all fourteen item keys as 1 once the full-game key is 1. Update works the other way,
 * setting the full-game key on every frame that all fourteen item keys read 1, so either route
 * leaves both kinds of flag set.
 */
using UnityEngine;

public class appPurchases : MonoBehaviour {

	/// <summary>
	/// An unset key reads as 0, so the panel stays open until that key has been stored as 1; every
	/// Buy method below follows this pattern.
	/// </summary>
	public void BuySeasons(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockSeasons") ==1 ) {
			Panel.SetActive (false);
		}


	}

	public void BuyColors(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockColors") ==1 ) {
			Panel.SetActive (false);
		}

	}

	public void BuySounds(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockSounds") ==1 ) {
			Panel.SetActive (false);
		}

	}

	public void BuyFillwords(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockFillWords") ==1 ) {
			Panel.SetActive (false);
		}

	}

	public void BuySums(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockSums") ==1 ) {
			Panel.SetActive (false);
		}

	}

	public void BuyBodyParts(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockBodyParts") ==1 ) {
			Panel.SetActive (false);
		}

	}

	public void BuyPaint(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockPaint") ==1 ) {
			Panel.SetActive (false);
		}

	}




	public void BuyfindObject(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockfindObject") ==1 ) {
			Panel.SetActive (false);
		}

	}


	public void BuySentences(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockSentences") ==1 ) {
			Panel.SetActive (false);
		}

	}


	public void Buytracing(GameObject Panel){
		
		if (PlayerPrefs.GetInt("Unlocktracing") ==1 ) {
			Panel.SetActive (false);
		}

	}


	public void BuyBuckleShoe(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockBuckleShoe") ==1 ) {
			Panel.SetActive (false);
		}

	}


	/// <summary>
	/// The key here is UnlockHumpty, which matches the spelling in FullGame and Update rather than
	/// the method name.
	/// </summary>
	public void Buyhumptydumpty(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockHumpty") ==1 ) {
			Panel.SetActive (false);
		}

	}


	public void Buyspider(GameObject Panel){
		
		if (PlayerPrefs.GetInt("UnlockSpider") ==1 ) {
			Panel.SetActive (false);
		}

	}



	public void Buytwinkle(GameObject Panel){
		
		if (PlayerPrefs.GetInt("Unlocktwinkle") ==1 ) {
			Panel.SetActive (false);
		}

	}




	/// <summary>
	/// Does nothing unless UnlockFullGame is already 1; it then unlocks each item and closes the
	/// panel.
	/// </summary>
	public void FullGame(GameObject Panel){

		if (PlayerPrefs.GetInt ("UnlockFullGame") == 1) {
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
			Panel.SetActive (false);
		}


	}


	public void BuyOneItem(GameObject Panel1){
	
		Panel1.SetActive (true);

	}


	public void CancelPurchase(GameObject Panel1){

		Panel1.SetActive (false);

	}



	// Update is called once per frame
	void Update () {

		Debug.Log (PlayerPrefs.GetInt ("UnlockSeasons"));

		// Example: thirteen keys at 1 with Unlocktracing at 0 fails the test and leaves
		// UnlockFullGame as it was; nothing here resets it to 0.
		if (PlayerPrefs.GetInt ("UnlockSeasons") == 1 && PlayerPrefs.GetInt ("UnlockColors") == 1
			&& PlayerPrefs.GetInt ("UnlockSounds") == 1 && PlayerPrefs.GetInt ("UnlockFillWords") == 1 &&
			PlayerPrefs.GetInt ("UnlockSums") == 1 && PlayerPrefs.GetInt ("UnlockBodyParts") == 1 &&
			PlayerPrefs.GetInt ("UnlockPaint") == 1
			&& PlayerPrefs.GetInt ("UnlockfindObject") == 1 && PlayerPrefs.GetInt ("UnlockSentences") == 1
			&& PlayerPrefs.GetInt ("Unlocktracing") == 1
			&& PlayerPrefs.GetInt ("UnlockBuckleShoe") == 1 && PlayerPrefs.GetInt ("UnlockHumpty") == 1
			&& PlayerPrefs.GetInt ("UnlockSpider") == 1
			&& PlayerPrefs.GetInt ("Unlocktwinkle") == 1) {
			Debug.Log ("inn");
			// Runs again on every frame while the condition holds, rewriting the same value.
			PlayerPrefs.SetInt ("UnlockFullGame", 1);
		}



	

		
	}
}
