using UnityEngine;

/// <summary>
/// Reacts to the static flags of shapes. It plays a wrong sound and animation, or particles with a
/// praise sound and the target's name. It also speaks the target after the scene starts.
/// </summary>
[RequireComponent(typeof(AudioSource))] // a component with AudioSource class is added automatically 

public class shapessscriptforbool : MonoBehaviour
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
        // The 2.5 s delay lets shapes.Start set s before it is read.
        Invoke("PlaySound", 2.5f); 
        //call the function PlaySound() after 2.5second delay
    }
    void PlaySound()
    {
        // s indexes right_audios, so the array needs the same order as sp and at least 14 clips.
        audiosource.clip = right_audios[shapes.s];//When this function is called 
        //gets accesss to shapes.cs script and get the variable s which stores the index of the shown shape
        //stores its value into the audoiclip component

        audiosource.Play();
        //play audiosource component
    }
    
    // Update is called once per frame
    void Update()
    {
        if (shapes.screenpanelbool) //gets access to the screenpanelbool(accesible because of static) variable from shapes.cs script
        {                       // if the variable is true contiue to execute code
            audiosource.clip = wrong_audio;//audiosource stores the audioclip wrong
            audiosource.Play();//playing the audiosource
            // "true" is the animator state's name.
            anim.Play("true");//playing the animation
            shapes.screenpanelbool = false;//setting the variable screenpanelbool to false
        }
        
        if (shapes.screenpanelparticle) //gets access to the screenpanelparticle(accesible because of static) variable from shapes.cs script
        {                       //if the variable is true contiue to execute code
            Instantiate(particle, particle.transform.position, particle.transform.rotation);
            //Creates an instance of particle type Transform whose properties are its position ,rotation
             audiosource2.clip = right_audio;//audiosource2 clip is assiged right_audio
             audiosource2.Play();//playing audiosource2 component
             // Lowering the volume after Play still affects the clip already playing.
             audiosource2.volume = 0.3f;//decreasing the volume of the audiosource2
            // Repeats the target's name alongside the praise sound.
            audiosource.clip = right_audios[shapes.s];//when this function is called 
             //it gets acces to shapes.cs script and get the access the variable s
             //variable s holds the index of the shown shape
             //the assign value is assigned to the sepecific audioclip 

            audiosource.Play();//playing audio source
            // Restored to full volume because the wrong-answer path shares this source.
            audiosource.volume = 1.0f;//setting the volume to 1
            shapes.screenpanelparticle = false;
            //setting the variable screenpanelparticle to false
        }
    }
}
