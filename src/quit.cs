/*
 * QuitApp ends the application, and Close hides whatever panel object is passed to it.
 */
using UnityEngine;

public class quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	public void QuitApp()
    {
        Application.Quit();
    }

    public void Close(GameObject Quitpanel)
    {
        Quitpanel.SetActive(false);
    }
	}
