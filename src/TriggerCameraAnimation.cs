/*
 * One second after this object wakes, sets the main camera's orthographic size to 3.6, moves the
 * camera to the origin and shows the serialized story object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerCameraAnimation : MonoBehaviour
{
    [SerializeField]
    private GameObject RhymeStory;
    // Use this for initialization
    void Awake ()
    {
        Invoke("PlayRhyme", 1f);
	}
    void PlayRhyme()
    {
      
        Camera.main.orthographicSize = 3.6f;
        Camera.main.transform.position = new Vector3(0f, 0f, 0f);
        RhymeStory.SetActive(true);

    }
}
