using UnityEngine;

public class smoke : MonoBehaviour {

    
    public GameObject pol;

	// Use this for initialization
	void Start () {
        pol.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Private and parameterless, so usable as an animation event or SendMessage target, like off.
    /// </summary>
    void show()
    {
        pol.SetActive(true);
    }
    void off()
    {
        pol.SetActive(false);
    }
}
