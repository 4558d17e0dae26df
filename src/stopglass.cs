using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// When an object tagged "object" enters this trigger showing the target sprite, it sets
/// DrageHandler.objectfind and reloads after 3 s.
/// </summary>
public class stopGlass : MonoBehaviour
{
    public void OnTriggerEnter2D(Collider2D collision)//Used for detecting whenever a collider or trigger enters. 
                                               //This collider parameter provides us with a reference to the object which enterend in our collider.
    {
        // Colliders without the tag are ignored.
        if (collision.tag == "object") //if the collider object has the tag object then execute the below statements
        {

            SpriteRenderer spriteRenderer = collision.gameObject.GetComponent<SpriteRenderer>();//Getting spriteRenderer from the gameObject which contains Sprites.
            // Matched by sprite name against LoadRandomObjects.wordSpriteTouse.
            if (spriteRenderer.sprite.name == LoadRandomObjects.wordSpriteTouse.name)//if sprite is found then execute the following statements
            {

                DrageHandler.objectfind = true;//setting the variable as true

                // Each matching entry starts its own 3 s reload coroutine.
                StartCoroutine("ReloadLevel");// calling the IEnumerator realoaLevel 

            }

        }
    }


    IEnumerator ReloadLevel()// IEnumerator function named realoadlevel
    {
        yield return new WaitForSeconds(3f);//used for delay of 3 seconds

        // Reloads the current scene by index, which starts a new round.
        Application.LoadLevel(Application.loadedLevel);//reloading the level

    }
}
