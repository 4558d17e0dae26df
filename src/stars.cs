using UnityEngine;

public class stars : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all instances and kept across scene loads. Only add changes it.
    /// </summary>
    public static int count;

    public GameObject[] twinkle;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < twinkle.Length; i++)
        {

        }

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Activates every twinkle object. Private, so usable as an animation event.
    /// </summary>
    void showe()
    {
        for (int i = 0; i < twinkle.Length; i++)
        {
            twinkle[i].SetActive(true);
        }
    }
    public void add()
    {
        count++;
    }



}
