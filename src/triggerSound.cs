/*
 * Plays this object's AudioSource each time its collider receives a mouse press.
 */
using UnityEngine;

public class TriggerSound: MonoBehaviour
{
    void OnMouseDown()
    {
        GetComponent<AudioSource>().Play();
    }
}
