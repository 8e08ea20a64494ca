/*
 * Holds one static int, indicator, readable without any instance.
 */
using UnityEngine;

public class MobHp1 : MonoBehaviour
{
    public static int indicator;
}
