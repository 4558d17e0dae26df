using UnityEngine;

public class resume : MonoBehaviour {
    public GameObject dialog_to_close;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only hides the dialog; timeScale and dialog flags are left as they were.
		if (Utility.isClicked_2D (this.GetComponent<Collider2D> ())) {
			dialog_to_close.SetActive (false);
		}
		
	}
}
