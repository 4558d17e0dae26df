/*
 * Every frame, once the saved PlayerPrefs flag named by ObjectName equals 1, disables the button
 * and shows the Purchased sprite.
 */
using UnityEngine;
using UnityEngine.UI; 

public class DisablePurchasedItems : MonoBehaviour {

	public string ObjectName;
	public Button button;
	public Sprite Purchased;



	
	// Update is called once per frame
	void Update () {


		if (PlayerPrefs.GetInt (ObjectName) == 1) {
			button.gameObject.GetComponent<Button> ().interactable = false;
			button.GetComponent<Image> ().sprite = Purchased;

		}






	}
}
