/*
 * Shows the hand pointer at start and offers toggles for buttons. imageholder hides the pointer,
 * shows the given holder and hands it to changeImage123 or changeImageABC.
 */
using UnityEngine;

public class triggered123: MonoBehaviour {

	[SerializeField]
	private GameObject HandPointer;
	private void Start()
	{
		HandPointer.SetActive (true);
	}
	void Update () {
		
	}

	public void imageholder(GameObject imagehold){
		HandPointer.SetActive (false);
		imagehold.SetActive (true);
		// Only the exact name imageHold123 goes to changeImage123, and any other name goes to
		// changeImageABC.
		if (imagehold.name == "imageHold123") {
			changeImage123.images = imagehold;
			changeImage123.CallWakeup ();
		} else {
			changeImageABC.images = imagehold;
			changeImageABC.CallWakeup();
		}
	}

	public void Buttonactive(GameObject btn){
		btn.SetActive (true);
	}


	public void ButtonactiveBack(GameObject btn){
		btn.SetActive (true);
	}

	public void disableImageHold(GameObject imagehold){
		imagehold.SetActive (false);	
	}
	public void disablebutton(GameObject btn){
		btn.SetActive (false);
	}

	public void disablebuttonBack(GameObject btn){
		btn.SetActive (false);
	}
}
