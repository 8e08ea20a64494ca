/*
 * Holds one static int, iBdestroy, that lasts for the whole process.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static int iBdestroy;
}
