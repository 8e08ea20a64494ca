/*
 * Holds one static int, indicator, read and written without an instance.
 */
using UnityEngine;

public class LootLine : MonoBehaviour
{
    public static int indicator;
}
