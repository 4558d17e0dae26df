using UnityEngine;

/// <summary>
/// Polls the static flags of sounds. It plays wrong sound and animation, or particles, praise and
/// the target's sound. It also plays the target sound once after start.
/// </summary>
[RequireComponent(typeof(AudioSource))] // a component with AudioSource class is added automatically 

public class soundsscriptforbool : MonoBehaviour
{
    //These properties are public so can be accessed and changed by other classes and objects

    public Animator anim; // an animator component declared of type Animator
    public Transform particle; //Transform component declared as transform(can be provided by unity)
    public AudioSource audiosource; //AudioSource component declared of type AudioSource
    public AudioSource audiosource2;//AudioSource component declared of type AudioSource
    public AudioClip right_audio;//AudioClip component declared of type AudioClip
    public AudioClip[] right_audios;//AudioClip component declared of type AudioClip array
    public AudioClip wrong_audio;//AudioClip component declared of type AudioClip
    

    // Use this for initialization
    void Start()
    {
        // The 3 s delay lets sounds.Start set s first.
        Invoke("PlaySound", 3f); 
        //call the function PlaySound() after 3second delay
    }
    void PlaySound()
    {
        // right_audios must be ordered like sounds.sp and hold at least 14 clips.
        audiosource.clip = right_audios[sounds.s];//When this function is called 
        //gets accesss to sounds.cs script and get the variable s which stores the index of the shown picture
        //stores its value into the audoiclip component

        audiosource.Play();
        //play audiosource component
    }
    // Update is called once per frame
    void Update()
    {
        if (sounds.screenpanelbool) //gets access to the screenpanelbool(accesible because of static) variable from sounds.cs script
        {                       // if the variable is true contiue to execute code
            audiosource.clip = wrong_audio;//audiosource stores the audioclip wrong
            audiosource.Play();//playing the audiosource
            // "true" is the name of the animator state played.
            anim.Play("true");//playing the animation
            sounds.screenpanelbool = false;//setting the variable screenpanelbool to false
        }

        if (sounds.screenpanelparticle) //gets access to the screenpanelparticle(accesible because of static) variable from sounds.cs script
        {                       //if the variable is true contiue to execute code
            Instantiate(particle, particle.transform.position, particle.transform.rotation);
            //Creates an instance of particle type Transform whose properties are its position ,rotation
            audiosource2.clip = right_audio;//audiosource2 clip is assiged right_audio
            audiosource2.Play();//playing audiosource2 component
            // Setting the volume after Play still lowers the clip already playing.
            audiosource2.volume = 0.3f;//decreasing the volume of the audiosource2
            // Plays the target's sound again with the praise.
            audiosource.clip = right_audios[sounds.s];//when this function is called 
                                                        //it gets acces to sounds.cs script and get the access the variable s
                                                        //variable s holds the index of the shown picture
                                                        //the assign value is assigned to the sepecific audioclip 

            audiosource.Play();//playing audio source
            // The wrong path plays on this source too, so its volume is reset to full here.
            audiosource.volume = 1.0f;//setting the volume to 1
            sounds.screenpanelparticle = false;
            //setting the variable screenpanelparticle to false
        }
    }
}
