/*
 * Plays the sounds and effects of the colour quiz by reading the static flags that colors sets. On
 * each frame it handles any raised flag once and then clears it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class colorsscriptforbool : MonoBehaviour
{
    public Animator anim;
    public Transform particle;
    public AudioSource audiosource;
    public AudioSource audiosource2;
    public AudioClip[] right_audios;
    public AudioClip right_audio;
    public AudioClip wrong_audio;

    // Start is called before the first frame update
    void Start()
    {
        // The delay lets colors.Start set colors.s before the target's spoken clip is picked.
        Invoke("PlaySound", 2f);
    }

    private void PlaySound()
    {
        // right_audios is indexed by the target sprite index, so it needs an entry for every index
        // colors can pick.
        audiosource.clip = right_audios[colors.s];
        audiosource.volume = 1f;
        audiosource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (colors.screenpanelbool)
        {
            audiosource.clip = wrong_audio;
            audiosource.Play();
            print("ya script for bool wali script ha.");
            anim.Play("true"); 
            // Clearing the flag makes one wrong click produce one sound and one animation.
            colors.screenpanelbool = false;
        }
        if (colors.screenpanelparticle)
        {
            print("22 ya script for bool wali script ha.");
            Instantiate(particle, particle.transform.position, particle.transform.rotation);
            audiosource.clip = right_audios[colors.s];
            audiosource.volume = 1f;
            audiosource.Play();
            audiosource2.clip = right_audio;
            audiosource2.volume = 0.3f;
            // A second source plays the cheer at lower volume alongside the colour's own clip.
            audiosource2.Play();
            
            colors.screenpanelparticle = false;
        }

    }
}
