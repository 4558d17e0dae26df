using UnityEngine;

public class car : MonoBehaviour
{
    public static int no;
}
