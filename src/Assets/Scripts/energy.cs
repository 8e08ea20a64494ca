/*
 * Holds one static int, indicator, readable without any instance.
 */
using UnityEngine;

public class energy : MonoBehaviour
{
    public static int indicator;
}
