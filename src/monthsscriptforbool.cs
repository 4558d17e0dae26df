/*
 * Plays the sound feedback for the months quiz. It plays the target's clip 1.7 seconds after
 * start, and each frame it reacts to the static flags set by months, clearing each so a click is
 * answered once.
 */
using UnityEngine.UI;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class monthsscriptforbool : MonoBehaviour
{
    public Animator anim;
    public Transform particle;
    public AudioSource audiosource;
    public AudioSource audiosource2;
    public AudioClip right_audio;
    public AudioClip[] right_audios;
    public AudioClip wrong_audio;
    [SerializeField] private GameObject handPointer;
    void Start()
    {
        // The delay leaves time for months.Start to choose months.s.
        Invoke("PlaySound", 1.7f);
    }
    
    void PlaySound()
    {
        // right_audios is indexed like the sp array in months, so the two must list items in the
        // same order.
        audiosource.clip = right_audios[months.s];
        audiosource.Play();
    }
    void Update()
    {
        if (months.screenpanelbool)
        {
            audiosource.clip = wrong_audio;
            audiosource.Play();
            anim.Play("true");
            months.screenpanelbool = false;
        }
        if (months.screenpanelparticle)
        {
            Instantiate(particle, particle.transform.position, particle.transform.rotation);
            audiosource2.clip = right_audio;
            audiosource2.Play();
            audiosource2.volume = 0.3f;
           audiosource.clip = right_audios[months.s];
            audiosource.Play();
            audiosource.volume = 1f;
            months.screenpanelparticle = false;
        }
    }
}
