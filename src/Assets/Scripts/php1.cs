/*
 * Holds one static int, indicator, read and written without an instance.
 */
using UnityEngine;

public class php1 : MonoBehaviour
{
    public static int indicator;
}
