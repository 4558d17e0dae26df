/*
 * Tracks a word pick: a mouse press records the first word and object once, and later trigger
 * contacts replace the last word and object, all in static fields other scripts can read.
 */
using UnityEngine;

public class DetectCollision : MonoBehaviour
{
    string myword;

    public static string firstWord;
    public static string lastWord;

    public static GameObject firstObject;
    public static GameObject lastObject;

    public static bool firstWordFound = false;

    bool flag;
    // Start is called before the first frame update
    void Start()
    {
        lastWord = null;
        firstWord = null;
    }

    void OnMouseDown()
    {
        // Nothing in this class clears firstWordFound, so only the first click on an enabled
        // BoxCollider2D is recorded.
        if (!firstWordFound && gameObject.GetComponent<BoxCollider2D>().enabled)
        {
            firstWordFound = true;
            firstWord = gameObject.name;
            firstObject = gameObject;
        }
    }

    void OnTriggerEnter2D(Collider2D other) 
    {
        
        lastWord = gameObject.name;
        lastObject = gameObject;
    }
}
