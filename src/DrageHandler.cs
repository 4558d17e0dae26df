/*
 * Lets the player drag a picture over the scene's "object" targets and checks it against the
 * sprite that LoadRandomObjects chose. While a drag is under way the picture follows the mouse.
 * Trigger callbacks mark the picture right or wrong and enlarge a target while it is touched.
 * Static flags carry the match result to the next drag frame, which snaps the picture to the
 * target, plays the right sound and spawns stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrageHandler : MonoBehaviour
{

    private Vector2 offset;
    public float YMinValue;
    public float YMaxValue;
    public static bool p1 = false;
    public static bool objectfind;

    public Text textinfo;
    public AudioSource audiosource;
    public AudioClip right_audio;
    public AudioClip wrong_audio;

    [SerializeField] private Transform starparticles;
    private Vector3 posObject;
    private static bool particlesActive;

    void Start()
    {
        textinfo.text = string.Empty;

        objectfind = false;
        particlesActive = false;
    }

    public void OnMouseDown()
    {
        // Full size while held; released pictures shrink to half size unless a match was found.
        transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void OnMouseDrag()
    {
        if (!objectfind)
        {
            // The mouse position is in screen pixels, so it is converted to world space before
            // moving; assigning the Vector2 to position sets z to 0.
            Vector2 currentPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            Vector2 objPos = Camera.main.ScreenToWorldPoint(currentPos);
            transform.position = objPos;
        }
        else
        {
            transform.position = posObject;
            audiosource.clip = right_audio;
            audiosource.Play();
            // Set true by a correct trigger and cleared here, so each match spawns the star
            // particles once even though this runs every drag frame.
            if (particlesActive)
            {
                Instantiate(starparticles, starparticles.transform.position, starparticles.transform.rotation);
                particlesActive = false;
            }
        }
    }

    public void OnMouseUp()
    {
        if (!objectfind)
        transform.localScale = new Vector3(0.5f, 0.5f, 1f);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "object")
        {
            SpriteRenderer spr = collision.gameObject.GetComponent<SpriteRenderer>();
            // A target matches when its sprite's name equals the name of the sprite
            // LoadRandomObjects chose.
            if (spr.sprite.name == LoadRandomObjects.wordSpriteTouse.name)
            {
                textinfo.text = "True !!!";
                particlesActive = true;
                // Remembered so that later drag frames place the picture on the matched target.
                posObject = collision.transform.localPosition;
            }
            else
            {
                textinfo.text = "False !!!";
                audiosource.clip = wrong_audio;
                audiosource.Play();
            }
        }

    }

    public void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "object")
        {
            // A touched target grows to 1.6 and, once left, settles at 1.3 rather than its
            // original scale.
            collision.gameObject.transform.localScale = new Vector3(1.6f, 1.6f, 1f);
        }
    }
    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "object")
        {
            collision.gameObject.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
        }
    }
}
