/*
 * Removes its own GameObject when DestroyFadingObj is called.
 */
using UnityEngine;

public class DestroyFader : MonoBehaviour {

	public void DestroyFadingObj () {
		Destroy(gameObject);
	}
}
