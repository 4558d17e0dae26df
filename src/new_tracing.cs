/*
 * Tracing check: this object's children mark the path. While a touch is over this object's
 * collider, each frame advances count, hides a child of draw and moves draw's collider to the next
 * point. On touch end an incomplete path is reset. A complete one calls color_assign.assign_color,
 * hides the dots and sets check.
 */
using UnityEngine;

public class new_tracing : MonoBehaviour {
	public GameObject draw;
	public GameObject color;
	public static bool check = false;
	public static bool check2 = false;
	public int count = 0;
	private bool detect = false;

	public bool d;
	public   Vector2[] position;
	public Vector2 initial_pos;
	public Vector2 temp,pos;
	void OnEnable()
	{
		// The 0.2 second delay lets Start fill position before Reset reads position[0] on first
		// enable.
		Invoke ("Reset",0.2f);
	}

	void Start () {
		position = new Vector2[gameObject.transform.childCount];
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			position [i] = gameObject.transform.GetChild (i).localPosition;

		}
		if (count == 0) {
			draw.GetComponent<Collider2D> ().offset = position [0];

		}

	}

	// Update is called once per frame
	void Update () {
		if(Utility.isTouched() && GetComponent<Collider2D> ()== Physics2D.OverlapPoint(Utility.getPositionVector2())){
			detect = true;
			if (count <= position.Length) {
				if (count > 0) {

					draw.transform.GetChild (count - 1).gameObject.SetActive (false);
				}
				if (count < position.Length) {
					draw.GetComponent<Collider2D> ().offset =position [count];
				}

			}

			// For example, with five points count stops at 5, the value tested for completion on
			// release.
			if(count<position.Length)
				count = count + 1;
		}
					if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detect) {  
						detect = false;

							// Objects tagged "double" skip release handling here.
							if (draw.tag!="double") {
							if (count < position.Length) {
								draw.GetComponent<Collider2D> ().offset = position [0];
								count = 0;
								off ();
							}
							if (count == position.Length) {
								color.GetComponent<color_assign> ().assign_color ();
								dots_off ();
								Invoke ("off",3f);
								check = true;

							} else {
								reset ();
							}


						}
					}

	}
	public void reset()
	{

		for (int i = 0; i < gameObject.transform.childCount; i++) {
			gameObject.transform.GetChild (i).gameObject.SetActive (true);        
		}
		count = 0;

	}
	public void dots_off()
	{
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			gameObject.transform.GetChild (i).gameObject.SetActive (false);     
		}
	}
	public void off()
	{
	}
	public void Reset()
	{
		count = 0;
		draw.GetComponent<Collider2D> ().offset = position [0];
		Debug.Log ("Called");
	}
}
