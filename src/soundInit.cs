using UnityEngine;

/// <summary>
/// Starts looping background music at most once per run when music is enabled.
/// </summary>
public class SoundInit : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene loads. A later copy of this object sees it true and does not
    /// start a second track.
    /// </summary>
    public static bool AudioBegin = false; //Declared a boolean variable with static since it needs to accessed from any other scope 
    public AudioClip SoundClip; //an audio clip file created whose value is got from Inspector window of unity editor

    private AudioSource SoundSource; //a AudioSource component created which is added with audio file

    void Awake()
    {
        // If music was off at first load, AudioBegin stays false, and a later load with music on
        // starts it.
        if (AppController.isMusic &&  !AudioBegin)
        {
            // Kept across scenes so the music continues through scene changes.
            DontDestroyOnLoad(gameObject);//this functionality ensures us the gameobject to not get destroyed when we change the scenes
                                          //cube be used with Multi scene Edititng or Single scene Editing
            SoundSource = gameObject.AddComponent<AudioSource>();//Get the AudioSource component added by the gameobject
            SoundSource.loop = true;// set the audio to loop
            SoundSource.clip = SoundClip;// assign the audio file to audiosource component
            SoundSource.volume = 0.3f;//set the volume of audio to 0.3 which decreased the originals volume of sound
            SoundSource.Play();//play the audio source
            AudioBegin = true;//assign the valriable AudioBegin to true
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
