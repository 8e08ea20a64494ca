using UnityEngine;

public class HealthBarBlue : MonoBehaviour
{
    public static int PlayerHP;
}
