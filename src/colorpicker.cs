/*
 * Colour swatches for painting: a click copies the swatch's sprite colour into the shared
 * AppControllerNew.c. The object named "rubber" instead picks transparent white as an eraser.
 * Either way, newColoring is then enabled on the coloring child selected by PlayerPrefs "image".
 */
using UnityEngine;

public class colorpicker : MonoBehaviour {

    public GameObject coloring;
    GameObject objectTocolor;

	private void Start () {
	
	}
	public void OnMouseDown()
	 {
        if (gameObject.name == "rubber")
        {
             // Zero alpha makes the paint invisible.
             AppControllerNew.c = new Color(1, 1, 1, 0);
            GameObject myObject = coloring.transform.GetChild(PlayerPrefs.GetInt("image")).gameObject;
            myObject.GetComponent<newColoring>().enabled = true;
        }
        else
        {
            samecolor();
        }
	}
	
	private void samecolor()
	{
        AppControllerNew.c = this.gameObject.GetComponent<SpriteRenderer>().color;
        GameObject myObject = coloring.transform.GetChild(PlayerPrefs.GetInt("image")).gameObject;
        myObject.GetComponent<newColoring>().enabled = true;
    }
}
