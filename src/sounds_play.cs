using UnityEngine;

public class sounds_play : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	/// <summary>
	/// Public so a UI event can call it; plays this object's AudioSource.
	/// </summary>
	public void sound_on()
	{
		this.gameObject.GetComponent<AudioSource>().Play ();
		Debug.Log ("hey");
	}
}
