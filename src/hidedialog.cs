using UnityEngine;

public class hidedialog : MonoBehaviour {
    public GameObject dialogbox;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // This is checked every frame, and a click on this object's 2D collider hides the dialog.
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            dialogbox.SetActive(false);
        }


	
	}
}
