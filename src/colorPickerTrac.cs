using UnityEngine;

public class colorPickerTrac : MonoBehaviour
{
    /// <summary>
    /// Needs a collider on this object. The swatch's sprite tint becomes the fill for later
    /// assign_color calls.
    /// </summary>
    void OnMouseDown()//On event touch 
    {
        color_assign.myColor = gameObject.GetComponent<SpriteRenderer>().color; //The value is assigned to color_assign script of color component
    }
}
