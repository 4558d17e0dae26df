/*
 * Lays out a pairs board. Random permutations pick the column of each copy and the sprite each of
 * the four btn prefabs gets. Every chosen prefab is then instantiated twice under btnpanel, once
 * in the top row and once in the bottom row. Start fills the slot lists, shuffles, builds the
 * board, and one second later hides colobj1 and colobj2.
 */
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;

public class matching : MonoBehaviour
{
    public Image img;
    public Sprite[] sp;
    public GameObject[] btn;
    public GameObject btnpanel;
    public GameObject colobj1;
    public GameObject colobj2;
    static int s;
    List<Vector3> pos = new List<Vector3>();
    List<Vector3> pos2 = new List<Vector3>();
    List<int> check = new List<int>();
    List<int> check2 = new List<int>();
    List<int> check3 = new List<int>();
    List<int> check4 = new List<int>();

    void Start()
    {
        // Top-row slots sit at y 1.6; pos2 below mirrors them at y -1.6.
        pos.Add(new Vector3(-3.5f, 1.6f, 0));
        pos.Add(new Vector3(-0.8f, 1.6f, 0));
        pos.Add(new Vector3(1.8f, 1.6f, 0));
        pos.Add(new Vector3(4.3f, 1.6f, 0));
        pos2.Add(new Vector3(-3.5f, -1.6f, 0));
        pos2.Add(new Vector3(-0.8f, -1.6f, 0));
        pos2.Add(new Vector3(1.8f, -1.6f, 0));
        pos2.Add(new Vector3(4.3f, -1.6f, 0));
        initlistfor4Random();
        instantiate_objs();
        Invoke("destroy", 1f);
    }
    
    void Update()
    {
    }
    void  instantiate_objs()
    {
        for (int j = 0; j < 4; j++)
        {
            // Sprites are set on the btn entries themselves, so the copies made below carry them.
            // check3 holds values 0-13, so sp needs at least 14 entries.
            btn[j].GetComponent<SpriteRenderer>().sprite = sp[check3[j]];
        }
        for (int i = 0; i < 4; i++)
        {
            GameObject obj = Instantiate(btn[check[i]], pos[check2[i]], Quaternion.identity);
            obj.transform.parent = btnpanel.transform;
            obj.transform.localScale = new Vector3(1, 1, 1);
            // Re-applied after parenting so the slot is relative to btnpanel rather than world
            // space.
            obj.transform.localPosition = pos[check2[i]];
        }
        for (int j = 0; j < 4; j++)
        {
            // check4 is shuffled apart from check2, so a prefab's bottom copy usually sits in a
            // different column from its top copy.
            GameObject obj = Instantiate(btn[check[j]], pos[check4[j]], Quaternion.identity);
            obj.transform.parent = btnpanel.transform;
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = pos2[check4[j]];
        }
       
    }
    void  initlistfor4Random()
    {
        // Rejection sampling draws repeatedly until four distinct values 0-3 are collected, giving
        // a permutation such as [2,0,3,1].
        while (check.Count < 4)
        {
            int ran = UnityEngine.Random.Range(0, 4);
            if (!check.Contains(ran))
            {
                check.Add(ran);
            }
        }
        while (check2.Count < 4)
        {
            int ran = UnityEngine.Random.Range(0, 4);
            if (!check2.Contains(ran))
            {
                check2.Add(ran);
            }
        }
        for (int i = 0; i < 4; i++)
        {
            print(check2[i]);
        }
        while (check4.Count < 4)
        {
            int ran;
            ran = UnityEngine.Random.Range(0, 4);
            if (!check4.Contains(ran))
            {
                check4.Add(ran);
            }
        }
        while (check3.Count < 14)
        {
            int ran;
            ran = UnityEngine.Random.Range(0, 14);
            if (!check3.Contains(ran))
            {
                check3.Add(ran);
            }
        }
    }
    public void destroy()
    {
        colobj1.SetActive(false);
        colobj2.SetActive(false);
    }
}
