/*
 * Holds one static int, indicator, readable without any instance.
 */
using UnityEngine;

public class php6 : MonoBehaviour
{
    public static int indicator;
}
