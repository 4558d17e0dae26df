/*
 * Sets up one round of a picture-matching level. Six distinct sprite indices from 0 to 12 are
 * drawn, and one of them is chosen as the target, whose word image is shown and whose audio clip
 * plays after a delay. Each index becomes a clone placed on a fixed two-row grid and tagged
 * "object". Only the target clone is named "MyObj" and given an animator. Start seeds the index
 * list before IntiLevel fills and uses it, and the target's word sprite is kept in a static field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadRandomObjects : MonoBehaviour
{
    public Sprite[] Sprites;
    public Sprite[] WordSprites;
    Sprite spriteTouse;
    public GameObject panel;
    public GameObject randomWord;
    public AudioSource audiosource;
    public AudioClip[] right_audios;
   
    List<int> RandomObjects = new List<int>();
    List<Vector2> PosList = new List<Vector2>();
    public AnimationClip popping;
    public Animator abc;

    int randomwordIndex;
    public static Sprite wordSpriteTouse;
   

    private void Start()
    {
       // The integer Range excludes 13, so Sprites, WordSprites and right_audios each need at
       // least 13 entries.
       int  RandomNumber = UnityEngine.Random.Range(0, 13);
        RandomObjects.Add(RandomNumber);
        
        IntiLevel();        
    }
    void Update()
    {
        
    }
    void IntiLevel()
    {
      
        initlistforRandomNbrs();
        // randome is a position in the list and randomwordIndex is the sprite index stored there;
        // the clone at that position becomes the target.
        int randome = UnityEngine.Random.Range(0, RandomObjects.Count);
        randomwordIndex = RandomObjects[randome];
       
        for (int i = 0; i < RandomObjects.Count; i++)
        {
            GameObject newObj = new GameObject();
            int spriteindex = RandomObjects[i];
        
            spriteTouse = Sprites[spriteindex];
            
            newObj.AddComponent<SpriteRenderer>().sprite = spriteTouse;
            intiPostions();

            audiosource.clip = right_audios[randomwordIndex];
            
            Invoke("playSound",1.7f);
            
            // The clone carries the template's SpriteRenderer, and the template itself is
            // destroyed at the end of the iteration.
            GameObject innitial_object = Instantiate(newObj, PosList[i], Quaternion.identity);
            innitial_object.AddComponent<PolygonCollider2D>();
            innitial_object.tag = "object";
            innitial_object.transform.localScale = new Vector3(1.3f, 1.3f, 1);



            if (i==randome)
            {

                innitial_object.name = "MyObj";
                innitial_object.AddComponent<Animator>();
                innitial_object.GetComponent<Animator>().runtimeAnimatorController = abc.runtimeAnimatorController;
                
            }
            Destroy(newObj);
        }
        wordSpriteTouse = WordSprites[randomwordIndex];
        randomWord.GetComponent<Image>().sprite = WordSprites[randomwordIndex];
        randomWord.SetActive(true);
      
    }
    void playSound()
    {
        audiosource.Play();
    }
    void initlistforRandomNbrs()
    {
       
        // Duplicates are rejected, so the loop runs until six different indices are found.
        while (RandomObjects.Count < 6)
        {
            int RandomNum = UnityEngine.Random.Range(0, 13);
            if (!RandomObjects.Contains(RandomNum))
            {
                RandomObjects.Add(RandomNum);
            }
        }
    }
    void intiPostions()
    {
        // Each step adds 3.8 first, giving x of -3.3, 0.5 and 4.3 at y 1.4, then -3.5, 0.3 and 4.1
        // at y -1.5.
        float x_val = -7.1f;
        float y_val = 1.4f;
       
        for (int i = 0; i < 6; i++)
        {
            if (i == 3)
            {
                x_val = -7.3f;
                y_val = -1.5f;
            }
            x_val = x_val + 3.8f;
            Vector2 position_val = new Vector2(x_val, y_val);
            PosList.Add(position_val);

        }
    }
}
