/*
 * Drag-and-drop piece: a mouse press picks it up and Update makes it follow the pointer. On
 * release it locks onto an overlapping object with the same name, or springs back to where it was
 * picked up. The trigger callbacks keep other set to the object currently under the piece.
 */
using UnityEngine.UI;
using UnityEngine;

public class movepiece1 : MonoBehaviour
{
    private string check = string.Empty;
    private string hor = string.Empty;
    private GameObject other;
    private Vector3 pickupPosition;
    private Vector3 scale;
    private bool canPickUp;
    private bool fillamount;
    float tme;
    /// <summary>
    /// Static, so one count is shared by every piece.
    /// </summary>
    private static int matchedCount = 0;
    public Image[] line;
    string status = "idle";
    private static int a = 0;

    // Start is called before the first frame update
    void Start()
    {
        canPickUp = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (status == "pickedup")
        {
            Vector2 mouse = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // Going through Vector2 leaves the piece at z 0.
            Vector2 npos = Camera.main.ScreenToWorldPoint(mouse);
            transform.position = npos;
        }


        if (Input.GetKeyUp(KeyCode.Mouse0) && status == "pickedup")
        {
            print(fillamount);
            canPickUp = true;
            transform.localScale = scale;
            check = "y";
            status = "idle";
            // A match means the overlapped object has exactly this object's name.
            if (other != null && other.gameObject.name == gameObject.name)
            {
                // The loop finishes within this frame, so line[0] is full before Update returns.
                while (line[0].fillAmount < 1f)
                {
                    line[0].fillAmount += Time.deltaTime;
                }

                status = "locked";
                check = "n";
                matchedCount += 1;
                print("match");
                transform.position = other.gameObject.transform.position;

                other.GetComponent<BoxCollider2D>().enabled = false;
                // With its collider off the piece no longer receives OnMouseDown, so it stays
                // locked even though canPickUp was set back to true.
                GetComponent<BoxCollider2D>().enabled = false;
            }

            fillamount = false;
            if (other == null || other.gameObject.name != gameObject.name)
            {
                print("hello");
                transform.position = pickupPosition;
            }
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {
        print("hi");
        other = col.gameObject;
    }

    // A place the piece has left no longer counts as the one it is dropped on.
    void OnTriggerExit2D(Collider2D col)
    {
        if (other == col.gameObject) other = null;
    }


    void OnMouseDown()
    {
        if (AppController._isDialogue == false)
        {
            if (canPickUp)
            {
                // The original scale is kept so release can restore it after the 1.2 enlargement.
                scale = transform.localScale;
                transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                pickupPosition = transform.position;
                status = "pickedup";
                check = "n";
                canPickUp = false;
                GetComponent<SpriteRenderer>().sortingOrder = 10;
            }
        }
    }


    }
