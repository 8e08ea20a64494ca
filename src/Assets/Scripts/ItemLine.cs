/*
 * Holds one static int, indicator, readable without any instance.
 */
using UnityEngine;

public class ItemLine : MonoBehaviour
{
    public static int indicator;
}
