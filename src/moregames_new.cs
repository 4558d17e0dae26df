using UnityEngine;

public class moregames_new : MonoBehaviour {
	
	public string accountName;
	private string[] _splitString;
	private string _newString;
	private bool _splitted;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
			MoreGames ();
		}
	}

	public void MoreGames(){

		// _newString keeps growing across calls, so it is built only once. Example: "A B C"
		// becomes "A+B+C".
		if (_splitted == false) {
			_splitString = accountName.Split (new string[]{ " " }, System.StringSplitOptions.None);
			for (int i = 0; i < _splitString.Length; i++) {
				_newString = _newString + _splitString [i];
				if (i < _splitString.Length - 1) {
					_newString = _newString + "+";
				}
				print (_newString);
			
			}
			_splitted=true;
		}
        // Opens the Play Store search for the publisher's games.
        Application.OpenURL("market://search?q=pub:" + _newString);
        print (_newString);
    }
}
