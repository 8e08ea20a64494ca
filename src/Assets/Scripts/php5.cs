/*
 * Holds one static int, indicator, read and written without an instance.
 */
using UnityEngine;

public class php5 : MonoBehaviour
{
    public static int indicator;
}
