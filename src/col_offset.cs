using UnityEngine;

/// <summary>
/// Tracing: each touch on this collider moves draw's collider offset to the next point. If all
/// points are reached before release, the object color is filled.
/// </summary>
public class col_offset : MonoBehaviour
{

    public GameObject draw;
    public GameObject color;
    /// <summary>
    /// count is static, so it is shared by all instances and kept across scene loads. It is the
    /// index of the next point in position.
    /// </summary>
    public static bool check2;
    public static int count;
    bool detect;
    public bool d; //Declared a boolean variable
    public GameObject other; //Declared a GameObject variable named other
    public static bool check=false;// Declared a boolean variable check false
    public Vector2[] position; // declare a Vector2 array named position
    public Vector2 initial_pos; //Declare a Vector2 variable named initial_pos
    public Vector2 temp;//Declare a Vector2 variable named temp
    public Vector2 pos;//Declare a Vector2 variable named pos

    void OnEnable() //We need to call OnEnable as soon as the object is loaded in the scene
                    //We can directly access our scripts variables and methods in our MonoBehaviour script from OnEnable()
    {
        // Puts draw on the first point only when no trace is in progress.
        if (count == 0) //count variable defines the index of array so if count is equal to 0 the
                        //draw is positioned with 0th item in the array
        {

            draw.GetComponent<Collider2D>().offset = position[0];//Getting the access to the components collider2d which is attached with gameobject draw
                                                                 //Created by grabbing component and by using trailing index
                                                                 //storing position[0]th object into offset component of collider2d of gameobject draw
        }
    }
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        // OverlapPoint returns a single collider, so this counts only when it is the one returned.
        if (Utility.isTouched() && GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
        {
            detect = true;

            Debug.Log(count + string.Empty);
            // The guard keeps the index in range. At count == position.Length draw stays where it
            // is.
            if (count < position.Length)//If count(since it is an array index) variable is less than
                                        //position array size directly assign position [0]th item into           
                                        //the draw gameobject
            {
                draw.GetComponent<Collider2D>().offset = position[count];//assigning the position array item
                                                                         //into the draw component's offset
            }
            if (count < position.Length)//if count is less than the position array lenth presen it by 1
            {

                count++;
            }
        }
        // Only touch index 0 is checked, and only after a hit on this collider.
        if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detect) //on the event of touch has ended
        {

            detect = false;//set the boolean detect to false
            Debug.Log(gameObject.name); //Logging the game object name onto the console.
            // Objects tagged "double" keep count across releases, so their trace can span several
            // touches.
            if (draw.tag != "double")//if the gameobject tag is other than double
            {
                
                // Releasing early restarts the trace. With 3 points and count 2, draw goes back to
                // position[0] and count to 0.
                if (count < position.Length)//if count is less than the position array lenth 
                {
                    draw.GetComponent<Collider2D>().offset = position[0];//assign draw gameobject offset as position[0]th object 
                    count = 0;//and sets the count to 0

                }
                // With an empty position array, count and Length are both 0, so the first release
                // colours at once.
                if (count == position.Length)// if count has incremnented to the position array length assign the color
                {
                    color.GetComponent<color_assign>().assign_color();//taking the access of the color assgin component of gameobject and calls the funcion assign color
                    check = true;//sets the boolean variable check to true 
                    // Without d, count stays at position.Length, so later touches no longer move
                    // draw until count is reset elsewhere.
                    if (d)//if d is true
                    {
                        count = 0;//set the count variable to 0
                        other.SetActive(true);//taking the access of the game object variable other which is a gameobject variable and set it to true
                    }


                }
                else
                {

                    count = 0;//set variable count to 0
                }
            }
        }
    }


}
