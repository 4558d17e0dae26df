using UnityEngine;

public class tower_next : MonoBehaviour {
    public GameObject book;
    public static int count;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
        // Copies next_anim.count into the Animator integer "no" every frame, so transitions follow
        // it. Needs an Animator on this object.
        gameObject.GetComponent<Animator>().SetInteger("no", next_anim.count);
    }
    /// <summary>
    /// Private and parameterless, suiting an animation event.
    /// </summary>
    void next()
    {
        book.SetActive(true);
    }

    public void SkipSplash()
    {
        Application.LoadLevel("mainmenu");

    }
}
