/*
 * Plays this object's AudioSource when its collider is clicked.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class triggerAbcSound: MonoBehaviour 
{
    void OnMouseDown()
	{
        
        GetComponent<AudioSource>().Play();
    }
}
