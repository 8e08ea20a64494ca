/*
 * Holds one static int, indicator, readable without any instance.
 */
using UnityEngine;

public class Rage : MonoBehaviour
{
    public static int indicator;
}
