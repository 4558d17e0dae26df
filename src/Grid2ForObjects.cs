/*
 * Builds a grid of copies of one chosen sprite under this object, keeps only as many cells as a
 * count read from the File_Reading component on fr, and plays a clip matching that count. Start
 * fetches the component and defers InitCells. InitCells reads the second set of row, column and
 * operand values, then sizes one template cell to fit gridSize. It clones the template into every
 * slot from the top row down and left to right, and destroys the clones past the count. The gizmo
 * outlines the same gridSize area in the editor.
 */
using UnityEngine;

public class Grid2ForObjects : MonoBehaviour {

    [SerializeField] private int rows;
    [SerializeField] private int cols;
    [SerializeField] private Vector2 gridSize; 
    [SerializeField] private Vector2 gridOffset; 
    [SerializeField] private Sprite cellSprite;
    private Vector2 cellSize;
    private Vector2 cellScale;
    public GameObject fr;
    private File_Reading file;
    public Sprite[] imageSprites;
    private int key;
    private int counter;
    private string image_name;
    private Sprite spriteTouse;
    private float x;
    private float y;
    [SerializeField] private AudioClip[] operant;
    private AudioSource Audio;

    // Use this for initialization
    void Start () {
        file = fr.GetComponent<File_Reading> ();
        // InitCells is deferred rather than called here, so Audio, assigned on the next line, is
        // already set when InitCells gives it a clip.
        Invoke ("InitCells", 0.001f);
        Audio = GetComponent <AudioSource>();
    }

    void PlaySound(){
        Audio.Play ();
    }


    void InitCells() { 
        rows = file.Rows_2();
        cols = file.Cols_2();
        image_name = file.getImageName();
        key = file.getKey ();
        counter = int.Parse(file.getOperant2 ());
        // The operand is 1-based: a value of 3 selects operant[2]. Zero, or a value above the
        // array length, throws.
        Audio.clip = operant [counter - 1];
        Invoke ("PlaySound", 4f);
        // Every sprite with a matching name is taken in turn, so the last match wins; with no
        // match the cells have no sprite.
        for (int i = 0; i < imageSprites.Length; i++) {
            if (image_name.Equals (imageSprites [i].name)) {
                spriteTouse = imageSprites [i];
            }
        }
        GameObject cell = new GameObject();
        cell.AddComponent<SpriteRenderer>().sprite = spriteTouse;
        // Scale comes from cellSprite's bounds, not from the chosen sprite. Example: gridSize (6,
        // 4) with 3 columns and 2 rows gives expectedSize (2, 2); bounds of (1, 0.5) then give a
        // scale of (2, 4).
        cellSize = (Vector2)cellSprite.bounds.size;
        Vector2 expectedSize = new Vector2(gridSize.x / cols, gridSize.y / rows);
        cellScale.x = expectedSize.x / cellSize.x;
        cellScale.y = expectedSize.y / cellSize.y;
        cellSize = expectedSize;

        cell.transform.localScale = new Vector2(cellScale.x, cellScale.y);

        // Rows count down from rows to 1, so row * cellSize.y plus this y offset puts the top row
        // half a cell below the top edge and row 1 half a cell above the bottom.
        gridOffset.x = -gridSize.x / 2 + cellSize.x / 2;
        gridOffset.y = -gridSize.y / 2 - cellSize.y / 2;

        int counting = 0;
	
        for (int row = rows; row > 0; --row) {
            for (int col = 0; col < cols; col++) {
                counting++;
                Vector2 position = new Vector2(col * cellSize.x + gridOffset.x + transform.position.x, row * cellSize.y + gridOffset.y + transform.position.y);
                GameObject go = Instantiate(cell, position, Quaternion.identity);
                x = go.transform.localScale.x;
                y = go.transform.localScale.y;
                // Both axes take the larger scale factor, keeping the sprite's proportions; the
                // (2, 4) example becomes (4, 4).
                if (x > y) {
                    go.transform.localScale = new Vector2 (go.transform.localScale.x,x);
                } else {
                    go.transform.localScale = new Vector2 (y,go.transform.localScale.y);
                }
                go.transform.parent=transform;
                // counting numbers cells in reading order, so only the first counter cells
                // survive: a 2 by 3 grid with counter 4 keeps the whole top row and the first cell
                // of the second.
                if (counting > counter) {
                    Destroy (go);
                }
            }
        }
        // The template served only as a source for clones.
        Destroy(cell);

    }

    private void OnDrawGizmos (){
        Gizmos.DrawWireCube (transform.position, gridSize);
    }


}
