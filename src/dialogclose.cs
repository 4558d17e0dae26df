using UnityEngine;

public class dialogclose : MonoBehaviour {
	public GameObject dialog;
	public GameObject sound;
	/// <summary>
	/// Shared across all instances, it counts closes of dialogs that have rate set.
	/// </summary>
	public static int no;
	public bool rate = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(GetComponent<Collider2D>())){
			sound.GetComponent<AudioSource>().Play();
			if(rate == true){
				no ++;
			}
			dialog.SetActive(false);
		}
	
	}
}
