/*
 * Displays the first operand from the File_Reading on fr as a sprite, 0.1 seconds after Start,
 * then makes the Image fully opaque white.
 */
using UnityEngine;
using UnityEngine.UI;

public class getoperants : MonoBehaviour {
    public Sprite[] imageSprites;
    private Sprite image;
    private int number;
    public GameObject fr;
    private File_Reading file;

    void Start () {
        file = fr.GetComponent<File_Reading> ();
        Invoke ("ShowNumber", 0.1f);

    }

    void ShowNumber(){
        number = int.Parse (file.getOperant1());
        // Operand 1 maps to imageSprites[0]; zero or a non-numeric string throws.
        image = imageSprites[(number-1)];
        gameObject.GetComponent<Image>().sprite = image;
        GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
    }

}
