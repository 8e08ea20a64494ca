/*
 * Keeps game state in static fields that last until the process ends; most start at zero, but
 * server starts as "1", both robot choices as 1, cryptogram as 11111111, and headP, handRP, handLP
 * and bodyP as 2222.
 */
using UnityEngine;

// What the game carries from scene to scene: static fields survive scene loads.
public class LootMaker : MonoBehaviour
{
    public static int menuXgame;
    public static string server = "1";
    public static int serverCheck;
    public static int chosenRobot = 1;
    public static int chosenRobot0 = 1;
    public static int AvaChoice;
    public static int chosenItem;
    public static int item1, item2, item3, item4, item5, item6, item7, item8, item9, item10, item11, item12;
    public static int lvlDone;
    public static int progress;
    public static int cryptogram = 11111111;
    public static int headP = 2222, handRP = 2222, handLP = 2222, bodyP = 2222;
    public static int targetCheck;
    public static int pChoiceSave;
    public static int skillsBcheck;
    public static int collectedB0, collectedB1, collectedB2, collectedB3;
}
