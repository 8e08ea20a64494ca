/*
 * Holds one static int, indicator, readable without any instance.
 */
using UnityEngine;

public class php2 : MonoBehaviour
{
    public static int indicator;
}
