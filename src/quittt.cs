using UnityEngine;

public class quittt : MonoBehaviour {

	string name;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isClicked_2D(this.GetComponent<Collider2D>())){
			// Logs the name of whichever object is clicked.
			name=this.gameObject.name;
			Debug.Log(name);
		}
	}
}
