using UnityEngine;

public class splashscene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Loads by build index 1, so the build order decides the target. It is private and
    /// parameterless, suiting an animation event or SendMessage.
    /// </summary>
    void scene()
    {
        Application.LoadLevel(1);
    }
}
