/*
 * Builds a three-pair matching board: three distinct sprites from the first fourteen entries of sp
 * go onto the three btn objects, and each object is cloned twice, once into a top row and once
 * into a bottom row. The column orders of the two rows are shuffled separately. Start fills the
 * fixed slot positions and defers InitlistforRandom by 0.1 seconds. That method fills checkList,
 * checkList1 and Objects, then calls instantiate_objs, which needs all three lists to hold three
 * entries. Top-row clones are named after their sprite and recorded in arrayOfImages, and
 * bottom-row clones get a trailing "-".
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectmatchingScript : MonoBehaviour {
    List<Vector3> pos;
    List<Vector3> pos2;
    List<int> checkList;
    List<int> checkList1;
    List<int> Objects;
    public Sprite[] sp;
    public GameObject[] btn;
    /// <summary>
    /// Static, so it outlives scene reloads; this script only appends to it, three names per board.
    /// </summary>
    public static List<string> arrayOfImages = new List<string>();
	// Use this for initialization
	void Start () {
        pos = new List<Vector3>();
        pos2 = new List<Vector3>();
        checkList = new List<int>();
        checkList1 = new List<int>();
        Objects = new List<int>();
        // Slot i of the top row sits at pos[i], and pos2 mirrors the same x values at y -1.6 for
        // the bottom row.
        pos.Add(new Vector3(-3.5f,1.6f,0));
        pos.Add(new Vector3(0.4f, 1.6f, 0));
        pos.Add(new Vector3(4.3f, 1.6f, 0));
        pos2.Add(new Vector3(-3.5f, -1.6f, 0));
        pos2.Add(new Vector3(0.4f, -1.6f, 0));
        pos2.Add(new Vector3(4.3f, -1.6f, 0));
        Invoke("InitlistforRandom",0.1f);
    }
    void instantiate_objs() {
        for (int j = 0; j < checkList1.Count; j++) {
            // The sprite is set on btn[j] before any cloning so that the clones inherit it; sp
            // needs at least 14 entries and btn at least 3.
            btn[j].GetComponent<SpriteRenderer>().sprite = sp[Objects[j]];
        }
        for (int i = 0; i < checkList1.Count; i++)
        {
            // Top slot i gets the object at index checkList[i]; for example, checkList {2,0,1}
            // puts btn[2] in the leftmost top slot.
            GameObject g = Instantiate(btn[checkList[i]], pos[i], Quaternion.identity);
            g.name = btn[checkList[i]].GetComponent<SpriteRenderer>().sprite.name;
             arrayOfImages.Add(g.name);
        }
        for (int i = 0; i < checkList1.Count; i++)
        {
            GameObject g = Instantiate(btn[checkList1[i]], pos2[i], Quaternion.identity);
            g.name = btn[checkList1[i]].GetComponent<SpriteRenderer>().sprite.name+"-";
        }
    }
    void InitlistforRandom() {
        int column;
        int spriteIndex;
        // Draws repeatedly until checkList holds 0, 1 and 2 in random order.
        while (checkList.Count < 3)
        {
            column = Random.Range(0, 3);
           if (!checkList.Contains(column))
            {
                checkList.Add(column);
            }
        }
        int n=0;
       
        while (checkList1.Count < 3)
        {
            
            column = Random.Range(0, 3);
            // Because of the break, this body runs at most once: a draw equal to checkList[n] is
            // redrawn once, and the redraw may hit the same value again.
            while (checkList[n] == column && !checkList1.Contains(column))
            {
                column = Random.Range(0, 3);
                break;
            }

            if (!checkList1.Contains(column))
            {
                
                checkList1.Add(column);
                // n only advances when a column is accepted, so it always indexes the bottom slot
                // being filled and stays below 3.
                n++;

            }
        
        }
        while (Objects.Count < 3)
        {
            // The integer Random.Range excludes its upper bound, so the three distinct picks come
            // from indices 0 to 13.
            spriteIndex = Random.Range(0, 14);
            if (!Objects.Contains(spriteIndex))
            {
                Objects.Add(spriteIndex);
            }
        }
        instantiate_objs();
    }
}
