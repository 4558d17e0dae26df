/*
 * Sets the AudioSource volume of the GamePlayM object to zero when this object awakes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class turnbackgroundmusicOff : MonoBehaviour {
	

	GameObject sound;

	void Awake(){
		sound = GameObject.Find ("GamePlayM");
		sound.GetComponent<AudioSource> ().volume=0f;
	}
}
