using UnityEngine;

// The solo player's state that the boss, the hazards and the bonuses share.
public class controller : MonoBehaviour
{
    public static int death;
    public static int AirAttackCheck;
    public static int shieldCheck;
    public static int trapCheck;
    public static int trapCheck0;
    public static int cameraCheck;
    public static int dmgCheck;
    public static int AgrCheck;
    public static int demonicCast0;
    public static int AOtherAnimC;
    public static int dirM;
    public static int BC;
    public static int fbDir;
}
