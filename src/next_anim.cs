/*
 * Each frame copies car.no into this object's Animator integer "no"; plus raises the static count.
 */
using UnityEngine;

public class next_anim : MonoBehaviour {
    public static int count;

	void Start () {
        
    }
	
	void Update () {
        this.gameObject.GetComponent<Animator>().SetInteger("no", car.no);    
	}
    void plus() {
        count++;
        
    }
}
