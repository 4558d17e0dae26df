/*
 * Plays the attached AudioSource once, 3.3 seconds after starting.
 */
using UnityEngine;

public class playPlusSound : MonoBehaviour {
	
			void Start()
	{
		Invoke("PlaySound", 3.3f);
	}
	
	void PlaySound()
	{
		GetComponent<AudioSource>().Play();
	}
}
