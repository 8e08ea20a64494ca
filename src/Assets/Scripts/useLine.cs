/*
 * Holds one static int, indicator, readable without any instance.
 */
using UnityEngine;

public class useLine : MonoBehaviour
{
    public static int indicator;
}
