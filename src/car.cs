/*
 * Keeps one counter, no, shared through the type; plus raises it by one.
 */
using UnityEngine;

public class car : MonoBehaviour
{
    public static int no;

    void plus()
    {
        no++;
    }
}
