/*
 * Lets the player draw straight lines with the mouse or a touch. A press starts a new LineRenderer
 * in a random palette colour, dragging moves its end point, and release fixes the end and clears
 * line so the next press starts another. Each line carries a small circle collider that follows
 * the pointer while drawing and is switched off on release. Update chooses the phase from the
 * mouse button state, and the move and release phases run only while a line is in progress. Static
 * fields such as collision are shared across instances and reset on each release.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class line_renderer : MonoBehaviour {

    private LineRenderer line;
    string word = string.Empty;
    private Vector3 mousePos;
    public static List<string> highlightedChar = new List<string>();

    private Vector3 startPos, endPos;
    public Material material;
    public static bool levelcomplete = false;
    int currLines;
    int arraySize;
    public static bool collision = false;
    GameObject Line_Coll;
    bool checkWord;
    int currColl;
    public Color32[] LineCompleteColor;
    int random_cologet;
    public List<string> arrayOfWords = new List<string>();
    int wordFounds;
	GameObject panel;
	int grid;
	float lineWidth;
	float lineRadius;
	public Animation CircleAnimaton;
	public Animation trumpetAnim;
	GameObject Rays;
	AudioSource levelwin;
	AudioClip lineComplete;
	AudioClip lineError;
	GameObject Trumpet;
	GameObject sounds;
	private List<int> randomColors = new List<int>();


	// Use this for initialization
	void Start () {
		// Fills the palette before the first random index is drawn, replacing any colours set in
		// the inspector.
		ColorInitialize_Fun();
		random_cologet =Random.Range (0,32);
		randomColors.Add(random_cologet);
        
	}



	// Update is called once per frame
	void Update () {

        // GetMouseButton is also true on the press frame, so the press check has to come first.
        if (Input.GetMouseButtonDown(0))
        {
            OnTouchBegin();


        }
        else if (Input.GetMouseButtonUp(0) && line)
        {
            OnTouchEnded();


        }
        else if (Input.GetMouseButton(0) && line)
        {
            OnTouchMoved();
        }
        
    }


    void OnTouchBegin()
    {
		if (line == null) {

			CreateCircleCollider();

			// Find locates the collider just created because currColl and currLines both start at
			// zero and each press and release pair advances both by one, so the names agree.
			Line_Coll = GameObject.Find ("line_coll" + currLines);
			Line_Coll.transform.localPosition=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			createLine ();

			mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// Zeroing z keeps the line's points in the z = 0 plane instead of at the camera's
			// depth.
			mousePos.z = 0;
			Line_Coll.transform.parent = line.transform;

			startPos = mousePos;
			// Both points start at the press, so the line has zero length until the pointer moves.
			line.SetPosition (0, startPos);
			line.SetPosition (1, startPos);


		}




    }

    void OnTouchEnded()
    {
		
			
        // Line objects are created at the origin with no parent, so the collider's local position
        // under the line equals its world position.
        Line_Coll.transform.parent = line.transform;
        Line_Coll.transform.localPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        endPos = mousePos;
        line.SetPosition(1, endPos);
        Line_Coll.SetActive(false);
        // Clearing line ends the drag; the incremented currLines names the next line and the next
        // collider lookup.
        line = null;
        collision = false;
        currLines++;
    }

    void OnTouchMoved()
    {

        Line_Coll.transform.localPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        line.SetPosition(1, mousePos);


    }


	void ColorInitialize_Fun(){
		// The 32 fixed colours match the exclusive Random.Range(0, 32) used when picking; entries
		// with alpha below 255 draw translucent.
		LineCompleteColor=new Color32[32];
		LineCompleteColor[0] =new Color32(128,0,128,255);
		LineCompleteColor[1] =new Color32(0,0,255,100);
		LineCompleteColor[2] =new Color32(0,128,0,255);
		LineCompleteColor[3] =new Color32(128,128,0,100);
		LineCompleteColor[4] =new Color32(255,178,102,255);
		LineCompleteColor[5] =new Color32(255,204,204,100);
		LineCompleteColor[6] =new Color32(128,128,128,255);
		LineCompleteColor[7] =new Color32(153,0,153,255);
		LineCompleteColor[8] =new Color32(51,255,255,100);
		LineCompleteColor[9] =new Color32(102,102,0,255);
		LineCompleteColor[10] =new Color32(0,128,0,100);
		LineCompleteColor[11] =new Color32(128,128,0,255);
		LineCompleteColor[12] =new Color32(186,85,211,255);
		LineCompleteColor[13] =new Color32(255,0,0,255);
		LineCompleteColor[14] =new Color32(165,42,42,255);
		LineCompleteColor[15] =new Color32(255,160,122,255);
		LineCompleteColor[16] =new Color32(160,128,0,255);
		LineCompleteColor[17] =new Color32(165,42,42,255);
		LineCompleteColor[18] =new Color32(238,232,170,255);
		LineCompleteColor[19] =new Color32(154,205,50,255);
		LineCompleteColor[20] =new Color32(50,205,50,255);
		LineCompleteColor[21] =new Color32(47,79,79,255);
		LineCompleteColor[22] =new Color32(205,92,92,255);
		LineCompleteColor[23] =new Color32(148,0,211,150);
		LineCompleteColor[24] =new Color32(218,112,114,255);
		LineCompleteColor[25] =new Color32(105,105,105,255);
		LineCompleteColor[26] =new Color32(0,128,0,255);
		LineCompleteColor[27] =new Color32(240,255,255,255);
		LineCompleteColor[28] =new Color32(216,91,216,255);
		LineCompleteColor[29] =new Color32(100,149,140,255);
		LineCompleteColor[30] =new Color32(46,139,87,255);
		LineCompleteColor[31] =new Color32(250,128,114,255);
	}

	void CreateCircleCollider()
	{
		// Each collider takes a fresh name from currColl, so OnTouchBegin can find it by name.
		Line_Coll = new GameObject("line_coll" + currColl);
		currColl++;
		CircleCollider2D coll = Line_Coll.AddComponent<CircleCollider2D>();
		coll.radius = 0.3f;

	}

	void createLine()
	{
		random_cologet=Random.Range(0,32);
		for (int i = 0; i < randomColors.Count; i++) {
			print (randomColors [i] + "..........." + random_cologet);
			if (randomColors.Equals (random_cologet)) {
				random_cologet = Random.Range (0, 32);
				randomColors.Add (random_cologet);
			}
		}


		// A new object is made for each line, and earlier lines remain in the scene with their own
		// colours.
		line = new GameObject("Line" + currLines).AddComponent<LineRenderer>();
        material = new Material(Shader.Find("Sprites/Default"));
		material.color = LineCompleteColor [random_cologet];

        line.material = material;

        // Twelve cap vertices round the line ends; two vertices make a single straight segment
        // with world-space points.
        line.numCapVertices = 12;
        line.SetVertexCount(2);
		line.SetWidth(0.2f, 0.2f);
        line.useWorldSpace = true;
    }


	void addColliderToLine(){
    
		BoxCollider2D collider =line.gameObject.AddComponent<BoxCollider2D>();
    
		collider.offset = new Vector2 (0, 0);

		// The box sits at the midpoint and is one unit shorter than the distance between the ends.
		float distance = Vector3.Distance(startPos,endPos);
		collider.size=new Vector3(distance - 1,0.1f, 1.0f );
		var centerPos = (startPos+endPos)/2;
		collider.transform.position=centerPos;
		// The slope's magnitude is made negative for lines rising leftward or falling rightward,
		// so atan gives -90 to 90 degrees: (0, 0) to (2, 2) gives 45, (2, 0) to (0, 2) gives -45,
		// and a vertical line divides by zero and gives 90.
		float angle=(Mathf.Abs(startPos.y-endPos.y))/Mathf.Abs(startPos.x-endPos.x);
		if((startPos.y<endPos.y && startPos.x>endPos.x)||(endPos.y<startPos.y && endPos.x>startPos.x)){
		
			angle*=-1;
		}
		angle=Mathf.Rad2Deg*Mathf.Atan(angle);
		collider.transform.Rotate(0f,0f,angle);
		collider.transform.localScale=new Vector3(line.transform.localScale.x+0.4f,
			line.transform.localScale.y+3.5f,line.transform.localScale.z);

	}

	void DestroyLine()
	{
		
		// currLines was incremented on release, so currLines - 1 names the most recently finished
		// line.
		int getCurrentLine = currLines - 1;
		GameObject deleteLine = GameObject.Find ("Line" + getCurrentLine);
		Destroy (deleteLine.gameObject);
	}
}
