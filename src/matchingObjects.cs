using System;
using UnityEngine;

/// <summary>
/// Draws a line from one touched picture to another. On release, a matching pair disables both
/// colliders and leaves its entry in ObjectmatchingScript.arrayOfImages. When that list is empty,
/// particles play and the scene reloads.
/// </summary>
public class matchingObjects : MonoBehaviour {
    
        private LineRenderer line;
        private  Vector3 mousePos;
        private Vector3 startPos;
        private Vector3 endPos;
        private  GameObject Line_Coll;
        private string first;
        private string last;
        private int currLines;
    
        private int imageFounds;
    
        #region Audio
        [SerializeField]
        private AudioClip rightAudio;
    
        [SerializeField]
        private AudioClip wrongAudio;
    
        [SerializeField]
        private AudioSource audioSource;
    
        #endregion
        
        [SerializeField]
        private Transform particles;

        [SerializeField]
        public AudioClip[] right_audios;

        void Start()
        {
            imageFounds = 0;
            // Replaces any AudioSource set in the Inspector with the one on this object.
            audioSource = GetComponent<AudioSource>();
        }
    
        void Update()
        {
            //If MouseButtonDown
           if (Input.GetMouseButtonDown(0))
            {
                //we first create Colliders and Line Renderer!
                if(line == null && DetectCollision.firstWord != null)
                {
                    //Calling The Method
                    CreateCircleCollider();
                    Line_Coll = GameObject.Find("line_coll");
                    mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    // Fixed depth for every line point. Without it, ScreenToWorldPoint returns the
                    // camera's z.
                    mousePos.z = -0.01f;
                    Line_Coll.transform.localPosition = mousePos;
                    createLine();
                    first = DetectCollision.firstWord;
                    first += "-";
                    last = DetectCollision.lastWord;
    
                    // Parenting to the line means DestroyLine removes this collider along with the
                    // line.
                    Line_Coll.transform.parent= line.transform;
    
                    //since we will be touching another objects we need to make enable of it
                    DetectCollision.firstWordFound = false;
                    
                    //check if the firstword is not equal to null
                    if(DetectCollision.firstWord != null)
                    {
                        //found the word make it the startpos instead of mousePos position!
                        startPos = DetectCollision.firstObject.transform.position;   
                    }
                    else
                    {
                        startPos = mousePos;
                    }
    
                    //Set The Line Renderer By Two Points Start And End
                    line.SetPosition(0, startPos);
                    // Both points start on the first object, so nothing shows until dragging moves
                    // point 1.
                    line.SetPosition(1, startPos); 
                }
    
            }
            
            //Check if Mousebutton up
            else if(Input.GetMouseButtonUp(0))
            {
                // Counts every release, even one with no line. The next line is named from this
                // value, and DestroyLine looks for currLines - 1.
                currLines++;
                //check the if the lineRendere is available
                if(line && DetectCollision.firstWord != null)
                {
                    DetectCollision.firstWordFound=false;
                    //the two touched objects must form a matching pair
                    if(!(DetectCollision.firstWord + "-").Equals(DetectCollision.lastWord) && !DetectCollision.firstWord.Equals(DetectCollision.lastWord + "-") )
                    {
                        //play Audio if neccessary
                        audioSource.clip = wrongAudio;
                        // A pair matches only when one name equals the other plus "-", such as
                        // "cat" and "cat-". Two identical names count as wrong.
                        audioSource.Play();
                        
                        DestroyLine();
                        
                    }
                    else
                    {
                        // A list entry matches either the plain name or the name with "-"
                        // appended.
                        for (int i = 0; i < ObjectmatchingScript.arrayOfImages.Count; i++)
                        {
                            //remove the matched image from the remaining ones
                            if(DetectCollision.firstWord.Equals(ObjectmatchingScript.arrayOfImages[i]) || DetectCollision.firstWord.Equals(ObjectmatchingScript.arrayOfImages[i]+ "-"))
                            {
                               GameObject firstObj = GameObject.Find(DetectCollision.firstWord);
                                
                                // Disabling both colliders keeps a matched pair from being picked
                                // again. Both objects must be findable by name.
                                firstObj.GetComponent<BoxCollider2D>().enabled = false;
                                
                                GameObject lastObj = GameObject.Find(DetectCollision.lastWord);
                                lastObj.GetComponent<BoxCollider2D>().enabled = false;
                                
                                ObjectmatchingScript.arrayOfImages.RemoveAt(i);
                                
                                imageFounds++;
                                
                                audioSource.clip = rightAudio;
                                audioSource.Play();
                            }
                            
                        }

                        ///<summary>
                        ///we calculate the mousePos that will be put on the line is on the same position of the child.localPositiion!
                        ///</summary>
                        ///
                        Line_Coll.transform.parent = line.transform;
                        
                        Line_Coll.transform.localPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        
                        //Check MousePos
                        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        mousePos.z = -0.01f;
                        
                        //set the ending position to the last word that has been touch
                        if(DetectCollision.lastWord != null)
                        {
                            // The line snaps to the centre of the last touched object, not to the
                            // finger.
                            endPos = DetectCollision.lastObject.transform.position;   
                        }
                        //otherwise end the line on the first object
                        else
                        {
                            endPos = DetectCollision.firstObject.transform.position;
                        }
                        
                        //set the lineRenderer to its second point position
                        line.SetPosition(1, endPos);
                        
                        //check if the first word and lastWord isnot null
                        if(DetectCollision.firstWord != null || DetectCollision.lastWord != null)
                        {
                            //set them to null
                            DetectCollision.firstWord = null;
                            // Cleared so the next press needs a fresh touch recorded by
                            // DetectCollision.
                            DetectCollision.lastWord = null;
                       
                            first = null;
                            last = null;
                        }

                        // Leaves the finished line in the scene and lets the next press create a
                        // new one.
                        line = null;
    
                        if (ObjectmatchingScript.arrayOfImages.Count == 0)
                        {
                             Instantiate(particles, particles.transform.position, particles.transform.rotation);  
                             
                        // The 3 s delay lets the particles and the right-answer sound play before
                        // the reload.
                        Invoke("LoadLevel",3.0f);
                        }
                                    
                    }
    
                }
    
            }
            
            //Check If Mouse Button still hold
            else if (Input.GetMouseButton(0) && line && DetectCollision.firstWord != null)
            {
               // The trigger collider follows the finger while dragging.
               Line_Coll.transform.localPosition =  Camera.main.ScreenToWorldPoint(Input.mousePosition);
    
                //Change Line Position
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                mousePos.z = -0.01f;
                // Only the end point follows the finger; the start stays on the first object.
                line.SetPosition(1, mousePos);
                
            }
        }
    
        void LoadLevel()
        {
            // Reloads the current scene to start a new round.
            Application.LoadLevel(Application.loadedLevel);   
        }
    
        /// <summary>
        /// The name "Line" + currLines is what DestroyLine searches for.
        /// </summary>
        void createLine()
        {
            //Create the Line GameObject
            line = new GameObject("Line" + currLines).AddComponent<LineRenderer>();
            //Set The Mat For The Line
            line.material = new Material(Shader.Find("Diffuse"));
            //Set One Line End As a Round One
            line.numCapVertices = 12;
            //Line's CorderVertices 
            line.SetVertexCount(2);
            //Set Its Width
            line.SetWidth(0.2f, 0.2f);
            // World space, because every point comes from ScreenToWorldPoint or
            // transform.position.
            line.useWorldSpace = true;
            // Order 1 draws above sprites left at the default order 0.
            line.sortingOrder = 1;
            
            //Create a red sprite material
            Material material = new Material(Shader.Find("Sprites/Default"));
            material.color = Color.red;
            line.material = material;
        }
    
        void CreateCircleCollider()
        {
          //  Create The GaemObject
           Line_Coll = new GameObject("line_coll");
            CircleCollider2D newCircle = Line_Coll.AddComponent<CircleCollider2D>();
            //Set As A Trigger
            //Make its radius samller
            newCircle.isTrigger = true;
            newCircle.radius = 0.3f;
        }
    
        void DestroyLine()
        {
            // Example: a press creates "Line3" while currLines is 3, and the release raises it to
            // 4, so this finds "Line3".
            int tempLines = currLines - 1;
            GameObject lineobj = GameObject.Find("Line" + tempLines);
            Destroy(lineobj.gameObject);
        }
    
}
