/*
 * Holds one static int, indicator, read and written without an instance.
 */
using UnityEngine;

public class repair : MonoBehaviour
{
    public static int indicator;
}
