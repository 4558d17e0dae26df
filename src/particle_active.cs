/*
 * Hides every object in stars on Start; active and off show or hide all of them together, and
 * increment raises the static no shared by all instances.
 */
using UnityEngine;

public class particle_active : MonoBehaviour {
    public GameObject[] stars;

    public static int no;

    void Start() {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(false);
        }
    }

    void Update() {

    }
    void active() {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(true);
        }
}
    void off()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].SetActive(false);
        }
    }

    void increment()
    {
        no++;

    }
}
