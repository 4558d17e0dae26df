using UnityEngine;

public class color_assign : MonoBehaviour
{

    /// <summary>
    /// Color components are 0–1. 255 is stored as given and displays like 1, giving yellow. It is
    /// static, so colorPickerTrac's pick applies to every fill.
    /// </summary>
    public static Color myColor = new Color(255, 255, 0);//instantiated a yellow colour
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Fills with whatever colour was picked last and needs a SpriteRenderer on this object.
    /// </summary>
    public void assign_color() //Function for assigning the colour
    {

        gameObject.GetComponent<SpriteRenderer>().color = myColor;
           //colour value is accessed through component through trailing index
    }
}
