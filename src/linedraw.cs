/*
 * Draws a rubber-band line from this object to the mouse. A press enables the current LineRenderer
 * and anchors it here, each frame while dragging moves its end to the cursor, and a release
 * collapses it to zero width at its start point. Static fields publish the drag state and both
 * endpoints every frame.
 */
using UnityEngine;

public class linedraw : MonoBehaviour
{
    private float distance;
    private float x;
    public static bool dragging;
    public static Vector2 rayPoint;
    public static int i = 0;
    public LineRenderer[] obj;
    public GameObject button;
    public static Vector3 startPos;
    public static Vector3 finishPos;

    void Start()
    {
        i = 0;
        obj[i].GetComponent<LineRenderer>().enabled =false;
        x = transform.position.x;
    }

    void OnMouseDown()
    {
        obj[i].GetComponent<LineRenderer>().enabled = true;
        obj[i].SetPosition(0, transform.position);
        // The camera distance is kept so that, while dragging, the ray point is taken at this
        // object's depth rather than on the camera plane.
        distance = Vector3.Distance(transform.position, Camera.main.transform.position);
        dragging = true;
        obj[i].SetWidth(0.3f, 0.3f);
    }
    void OnMouseUp()
    {
        obj[i].SetPosition(0, startPos);
        obj[i].SetPosition(1, startPos);
        obj[i].SetWidth(0f , 0f);
        dragging = false;
    }
    void move()
    {
        if (dragging)
        {
            rayPoint = Camera.main.ScreenPointToRay(Input.mousePosition).GetPoint(distance);
            obj[i].SetPosition(1, rayPoint);
        }
    }
    void Update()
    {
        move();
        // The start position read here each frame is what OnMouseUp later uses to collapse both
        // ends.
        startPos = obj[i].GetComponent<LineRenderer>().GetPosition(0);
        finishPos = obj[i].GetComponent<LineRenderer>().GetPosition(1);
    }

}
