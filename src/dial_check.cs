using UnityEngine;

public class dial_check : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The flag is shared, so it reflects whichever instance was enabled or disabled last.
	/// </summary>
	void OnEnable(){
		AppController._isDialog = true;
		
	}
	void OnDisable(){
		AppController._isDialog = false;
		
	}
}
