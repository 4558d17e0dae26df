using UnityEngine.SceneManagement;
using UnityEngine;

public class playbutton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Clicks are ignored while a dialog is open.
        if (!AppController._isDialogue)
        {
            if (Utility.isClicked_2D(this.GetComponent<Collider2D>()))
            {
               SceneManager.LoadScene("selectionScreen");
            }
        }

	}
}
