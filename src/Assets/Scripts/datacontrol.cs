/*
 * One static flag, sang, read and set without an instance.
 */
using UnityEngine;

public class datacontrol : MonoBehaviour
{
    public static bool sang;
}
