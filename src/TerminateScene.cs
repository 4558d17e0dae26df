/*
 * Holds one static flag, isRatus, shared through the type by all code.
 */
using UnityEngine;

public class TerminateScene : MonoBehaviour
{
    public static bool isRatus;
}
