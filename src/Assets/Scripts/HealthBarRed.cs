/*
 * Holds two static ints, BossHP and maxHealth, that outlive scene loads.
 */
using UnityEngine;

public class HealthBarRed : MonoBehaviour
{
    public static int BossHP;
    public static int maxHealth;
}
