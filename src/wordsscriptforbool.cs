/*
 * Gives audio feedback for the words quiz by checking its static flags each frame. A miss plays
 * wrong_audio. A match spawns the particle and plays right_audio at 0.3 volume together with the
 * target word's clip, and each flag is cleared once handled. Two seconds after start it plays the
 * target word's clip.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class wordsscriptforbool : MonoBehaviour
{

    public Animator anim;
    public Transform particle;
    public AudioSource audiosource;
    public AudioSource audiosource2;
    public AudioClip right_audio;
    public AudioClip[] right_audios;
    public AudioClip wrong_audio;

    // Use this for initialization
    void Start()
    {
        
        Invoke("PlaySound", 2f);
    }

    void PlaySound()
    {
        // words.s is an index from 0 to 25 that words sets in its Start, so right_audios needs a
        // clip for every possible target.
        audiosource.clip = right_audios[words.s];
        audiosource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (words.screenpanelbool)
        {
            audiosource.clip = wrong_audio;
            audiosource.Play();
            words.screenpanelbool = false;
            
        }


        if (words.screenpanelparticle)
        {
           Instantiate(particle, particle.transform.position, particle.transform.rotation);
            audiosource2.clip = right_audio;
            audiosource2.Play();
            audiosource2.volume = 0.3f;
            audiosource.clip = right_audios[words.s];
            audiosource.Play();
            audiosource.volume = 1f;
            words.screenpanelparticle = false;
            
            
        }

    }

}
