/*
 * Holds public steps of the spider rhyme scene, none of which is called within this class. The
 * steps enable animators, set the spider Animator's "fall", "rotate" and "walkup" bools, show or
 * hide the water and lyrics, and move between scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class triggerAnimationSpider : MonoBehaviour {
	public GameObject raindrops, waterflow, sunOut, water, spider, lyrics;
	public GameObject panel;
	
	public void Start()
	{
		
		// Sets the time scale to 1 when the scene starts, so animators and Invoke run at normal
		// speed whatever value it had before.
		Time.timeScale = 1f;
	}
	public void PlayRainAnim()
	{
		raindrops.GetComponent<Animator>().enabled = true;
	}
	public void FallSpider()
	{
		spider.GetComponent<Animator> ().SetBool ("fall", true);
	}
	public void waterFlowAnim()
	{
		waterflow.GetComponent<Animator>().enabled = true;
	}

	public void CameOutSun()
	{
		sunOut.GetComponent<Animator>().enabled = true;
	}
	public void DryUpWater()
	{
		waterflow.SetActive (false);
		water.SetActive (false);
		spider.GetComponent<Animator> ().SetBool ("rotate", true);
	}

	public void WaterSplash()
	{
		water.SetActive (true);
	}

	public void WalkupAgain()
	{
		// Clears both earlier bools so that only walkup is left true.
		spider.GetComponent<Animator> ().SetBool ("fall", false);
		spider.GetComponent<Animator> ().SetBool ("rotate", false);
		spider.GetComponent<Animator> ().SetBool ("walkup", true);
	}

	public void Lyrics()
	{
		lyrics.GetComponent<Image>().enabled = true;
	}

	public void ActivatePanel()
	{
		lyrics.GetComponent<Image>().enabled=false;
		// Replay reloads the active scene half a second after the lyrics are hidden.
		Invoke ("Replay", 0.5f);

	}

	public void GoBack()
	{
		// Looks for an object named GamePlayM and sets its music to 0.3 volume before loading the
		// selection screen.
		GameObject sound = GameObject.Find ("GamePlayM");
		sound.GetComponent<AudioSource> ().volume = 0.3f;

		SceneManager.LoadScene ("rhymesSelectionScreen");
	}

	public void Replay()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public void Home()
	{
		SceneManager.LoadScene ("selectionScreen");
		// LoadScene takes effect at the end of the frame, so ShowAds runs while this scene is
		// still loaded.
		UtilityAds.ShowAds ();

	}
}
