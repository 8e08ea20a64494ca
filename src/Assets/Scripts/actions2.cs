/*
 * Public handlers set the static LootMaker.skillsBcheck flag to 1 or back to 0.
 */
using UnityEngine;

public class actions2 : MonoBehaviour
{

    public GameObject skillsB;
    public GameObject skillsFrame;



    public void skillsBchange()
    {
        LootMaker.skillsBcheck = 1;
    }
    public void skillsBchange2()
    {
        LootMaker.skillsBcheck = 0;
    }
}
