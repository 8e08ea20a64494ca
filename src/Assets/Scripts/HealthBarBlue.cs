/*
 * Start sets static PlayerHP to 100 and clears controller.death; Update sets death to 1 once
 * PlayerHP drops below 1.
 */
using UnityEngine;

public class HealthBarBlue : MonoBehaviour
{
    public static int PlayerHP;

    void Start()
    {
        PlayerHP = 100;
        controller.death = 0;
    }

    void Update()
    {
        if (PlayerHP < 1) controller.death = 1;
    }
}
