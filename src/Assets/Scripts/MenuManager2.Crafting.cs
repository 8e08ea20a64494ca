/*
 * Drives the core and box crafting screen of the menu: it shows reagent counts and core slots,
 * rolls random stats for new cores, and deducts reagents, with every count read and written
 * through LoadScore2 and SaveScore2 keys. createCoreB checks that each reagent total is at least
 * 10 and then starts createCore. createCore runs the chain CoreRarity1 → CoreRarity2 →
 * CoreRarity3, which shares the rarity, proc and procX fields, then saves the rolled values under
 * the slot chosen by buttonNameN and refreshes the panel through coreA. createBoxB and createBox
 * spend one of each reagent to add a box, and coreB opens and closes the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Chat;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase;
using Firebase.Database;
using Photon.Realtime;
using Firebase.Auth;
using ExitGames.Client.Photon;
using System;
using System.Security.Cryptography;
using Photon.Pun;
using UnityEngine.Audio;
using Random = UnityEngine.Random;
using Color = UnityEngine.Color;

public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Refreshes the core inventory panel. It reads the three reagent counts into fields, writes
    /// them to their labels, and, in one menu mode, redraws the eight core slots and the marker for
    /// the equipped core.
    /// </summary>
    IEnumerator coreA()
    {
        // A zero-second wait still suspends until a later frame, so this refresh runs after the
        // code that started it has finished its current step.
        yield return new WaitForSeconds(0f);
        GameObject Inv = newMain.transform.Find("dialogue frame 1/coreInv").gameObject;
        // These fields also serve as the starting values for createBox, after createBoxB reloads
        // them.
        gearCount = LoadScore2("gearCell");
        chipCount = LoadScore2("chipCell");
        handCount = LoadScore2("handCell");
        GameObject gearC = Inv.transform.Find("reagent1/count").gameObject;
        GameObject chipC = Inv.transform.Find("reagent3/count").gameObject;
        GameObject handC = Inv.transform.Find("reagent2/count").gameObject;
        // A count of zero or less shows as "0", so a negative stored value is never displayed.
        if (gearCount > 0)
        {
            gearC.GetComponentInChildren<Text>().text = gearCount+"";
        }
        else
        {
            gearC.GetComponentInChildren<Text>().text = ""+0;
        }
        if (chipCount > 0)
        {
            chipC.GetComponentInChildren<Text>().text = chipCount+"";
        }
        else
        {
            chipC.GetComponentInChildren<Text>().text = ""+0;
        }
        if (handCount > 0)
        {
            handC.GetComponentInChildren<Text>().text = handCount+"";
        }
        else
        {
            handC.GetComponentInChildren<Text>().text = ""+0;
        }

            // Slot sprites and markers are redrawn only when LootMaker.menuXgame is 50. In any
            // other mode only the reagent labels are updated.
            if (LootMaker.menuXgame == 50)
            {
                GameObject coreUsedA = Inv.transform.Find("1/used").gameObject;
                ChosenCores.Add(coreUsedA);
                GameObject coreUsedB = Inv.transform.Find("2/used").gameObject;
                ChosenCores.Add(coreUsedB);
                GameObject coreUsedC = Inv.transform.Find("3/used").gameObject;
                ChosenCores.Add(coreUsedC);
                GameObject coreUsedD = Inv.transform.Find("4/used").gameObject;
                ChosenCores.Add(coreUsedD);
                GameObject coreUsedE = Inv.transform.Find("5/used").gameObject;
                ChosenCores.Add(coreUsedE);
                GameObject coreUsedF = Inv.transform.Find("6/used").gameObject;
                ChosenCores.Add(coreUsedF);
                GameObject coreUsedG = Inv.transform.Find("7/used").gameObject;
                ChosenCores.Add(coreUsedG);
                GameObject coreUsedH = Inv.transform.Find("8/used").gameObject;
                ChosenCores.Add(coreUsedH);
                // Every collected "used" marker is hidden first, so at most the equipped slot is
                // re-marked below.
                foreach (GameObject a in ChosenCores)
                {
                if(a!= null)
                {
                    a.SetActive(false);
                }
                    
                }


                // Each slot key "coreNa" holds the type stored for slot N. createCore writes 1
                // there when it crafts a core into that slot.
                cell1 = LoadScore2("core1a");
                cell2 = LoadScore2("core2a");
                cell3 = LoadScore2("core3a");
                cell4 = LoadScore2("core4a");
                cell5 = LoadScore2("core5a");
                cell6 = LoadScore2("core6a");
                cell7 = LoadScore2("core7a");
                cell8 = LoadScore2("core8a");
                // Emptying this list keeps an earlier equipped slot from being re-shown when
                // myCorePos has since changed.
                ChosenCoresX.Clear();
                myCore = LoadScore2("myCore");
                myCorePos = LoadScore2("myCorePos");
                cellN = 0;
                Debug.Log("cell1: " + cell1+"");
                // The sprite path is built from the stored type. For example, cell1 = 1 loads
                // "items/core1". Unity's Resources.Load returns null for a missing path, which
                // leaves the slot without a sprite.
                Inv.transform.Find("1/item").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/core" + cell1);
                Inv.transform.Find("2/item").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/core" + cell2);
                Inv.transform.Find("3/item").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/core" + cell3);
                Inv.transform.Find("4/item").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/core" + cell4);
                Inv.transform.Find("5/item").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/core" + cell5);
                Inv.transform.Find("6/item").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/core" + cell6);
                Inv.transform.Find("7/item").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/core" + cell7);
                Inv.transform.Find("8/item").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/core" + cell8);
                // myCorePos 0 means no core is equipped. Otherwise it names the slot child, for
                // example 4 → "4/used".
                if (myCorePos != 0)
                {
                    GameObject coreUsedI = Inv.transform.Find(myCorePos + "/used").gameObject;
                    ChosenCoresX.Add(coreUsedI);
                }
                foreach (GameObject b in ChosenCoresX)
                {
                if (b != null)
                {
                    b.SetActive(true);
                }
                    
                }

                // The equipped-core animation starts only after myCorePos has been reloaded above,
                // because myCharC reads that field.
                StartCoroutine(myCharC());

            }
        

    }


    /// <summary>
    /// Crafts a core into the slot numbered buttonNameN. It rolls three rarities and three values,
    /// saves them, spends reagents, plays an effect, sets the button states and reloads the slot's
    /// data into the static temp fields.
    /// </summary>
    IEnumerator createCore()
    {
        yield return new WaitForSeconds(0f);
        // Marking the panel as open means the next coreB call takes its closing branch.
        cInvOnOff = 1;
        StartCoroutine(coreA());
        yield return new WaitForSeconds(0.1f);
        // For example, buttonNameN 3 gives the keys "core3a" to "core3d" and "coreC3b" to
        // "coreC3d".
        string tempCellax = "core" + buttonNameN + "a";
        string tempCellbx = "core" + buttonNameN + "b";
        string tempCellcx = "core" + buttonNameN + "c";
        string tempCelldx = "core" + buttonNameN + "d";

        string tCountb = "coreC" + buttonNameN + "b";
        string tCountc = "coreC" + buttonNameN + "c";
        string tCountd = "coreC" + buttonNameN + "d";


        // The rarity coroutines run as a chain, each waiting at least one frame. The 0.5 s wait
        // lets all three finish before their fields are saved. With a shorter wait, values left
        // over from an earlier roll could be written.
        StartCoroutine(CoreRarity1());
        yield return new WaitForSeconds(0.5f);

        Debug.Log("rarity1: " + rarity1+"");
        Debug.Log("rarity2: " + rarity2+"");
        Debug.Log("rarity3: " + rarity3+"");
        Debug.Log("tCountb: " + tCountb);
        Debug.Log("tempCellb: " + MenuManager2.tempCellb+"");
        // Slot flag "a" is set to 1. "b" to "d" get the rarity kinds (1–6), and the "coreC" keys
        // get the rolled values.
        SaveScore2(tempCellax, 1);
        SaveScore2(tempCellbx, rarity1);
        SaveScore2(tempCellcx, rarity2);
        SaveScore2(tempCelldx, rarity3);

        SaveScore2(tCountb, rarity1X);
        SaveScore2(tCountc, rarity2X);
        SaveScore2(tCountd, rarity3X);

        // The creation effect is cloned at the crafted slot's position and parented under newMain,
        // so it lives with the menu.
        GameObject Inv = newMain.transform.Find("coreInv").gameObject;
        GameObject coreCell = Inv.transform.Find(buttonNameN+"").gameObject;
        GameObject newC = Instantiate(newMain.transform.Find("create eff").gameObject, coreCell.transform.position, Quaternion.identity);
        newC.transform.rotation = this.gameObject.transform.rotation;
        newC.transform.parent = newMain.transform;
        newC.SetActive(true);
        // Reagent totals start from the stored counts. Each of cells 1–12 can then replace one of
        // them below.
        tempGear = LoadScore2("gearCell");
        tempChip = LoadScore2("chipCell");
        tempHand = LoadScore2("handCell");
        // A cell whose "cellNa" value is 2, 3 or 4 overrides the gear, chip or hand total with its
        // "cellNb" value. Cells are checked in order 1 to 12, so the last match wins. For example,
        // if cell3a = 2 and cell7a = 2, tempGear becomes cell7b.
        int cc1 = LoadScore2("cell1a");
        int n1 = 1;
        if (cc1 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc1 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc1 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc2 = LoadScore2("cell2a");
        n1 = 2;
        if (cc2 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc2 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc2 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc3 = LoadScore2("cell3a");
        n1 = 3;
        if (cc3 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc3 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc3 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc4 = LoadScore2("cell4a");
        n1 = 4;
        if (cc4 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc4 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc4 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc5 = LoadScore2("cell5a");
        n1 = 5;
        if (cc5 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc5 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc5 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc6 = LoadScore2("cell6a");
        n1 = 6;
        if (cc6 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc6 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc6 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc7 = LoadScore2("cell7a");
        n1 = 7;
        if (cc7 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc7 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc7 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc8 = LoadScore2("cell8a");
        n1 = 8;
        if (cc8 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc8 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc8 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc9 = LoadScore2("cell9a");
        n1 = 9;
        if (cc9 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc9 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc9 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc10 = LoadScore2("cell10a");
        n1 = 10;
        if (cc10 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc10 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc10 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc11 = LoadScore2("cell11a");
        n1 = 11;
        if (cc11 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc11 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc11 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc12 = LoadScore2("cell12a");
        n1 = 12;
        if (cc12 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc12 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc12 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        // The craft costs 10 of each reagent, and the result is floored at 0. For example, 25 → 15
        // is saved, while 4 → -6 is saved as 0.
        tempGear -= 10;
        tempChip -= 10;
        tempHand -= 10;
        SaveScore2("gearCell", Mathf.Max(tempGear, 0));
        SaveScore2("chipCell", Mathf.Max(tempChip, 0));
        SaveScore2("handCell", Mathf.Max(tempHand, 0));
        Inv.transform.Find("itemDesc").gameObject.SetActive(true);
        GameObject createB = newMain.transform.Find("core platform/createB").gameObject;
        GameObject useBx = newMain.transform.Find("core platform/useBx").gameObject;
        GameObject destrBx = newMain.transform.Find("core platform/destrBx").gameObject;
        // After crafting, the create button is dimmed to half alpha and the use and destroy
        // buttons are shown at full alpha.
        UnityEngine.UI.Image I1 = createB.GetComponent<UnityEngine.UI.Image>();
        Color A = I1.color;
        A.a = 0.5f;
        I1.color = A;
        UnityEngine.UI.Image I2 = useBx.GetComponent<UnityEngine.UI.Image>();
        Color A2 = I2.color;
        A2.a = 1f;
        I2.color = A2;
        UnityEngine.UI.Image I3 = destrBx.GetComponent<UnityEngine.UI.Image>();
        Color A3 = I3.color;
        A3.a = 1f;
        I3.color = A3;


        // These keys use the string buttonName, while the saves above use the int buttonNameN. The
        // static temp fields get whatever is stored for the buttonName slot.
        string cellaKey = "core" + buttonName + "a";
        string cellbKey = "core" + buttonName + "b";
        string cellcKey = "core" + buttonName + "c";
        string celldKey = "core" + buttonName + "d";
        string countbKey = "coreC" + buttonName + "b";
        string countcKey = "coreC" + buttonName + "c";
        string countdKey = "coreC" + buttonName + "d";

        MenuManager2.tempCella = LoadScore2(cellaKey);
        MenuManager2.tempCellb = LoadScore2(cellbKey);
        MenuManager2.tempCellc = LoadScore2(cellcKey);
        MenuManager2.tempCelld = LoadScore2(celldKey);

        MenuManager2.tempCountb = LoadScore2(countbKey);
        MenuManager2.tempCountc = LoadScore2(countcKey);
        MenuManager2.tempCountd = LoadScore2(countdKey);

        // The panel and descriptions are refreshed after the new values have been stored.
        StartCoroutine(coreA());
        StartCoroutine(coreDescs());
        // Both selection flags are cleared, so a slot must be chosen again before it can be used.
        UCheck = 0;
        useCheck = 0;
    }
    /// <summary>
    /// Button handler for crafting a core. It recomputes the reagent totals the same way createCore
    /// does and starts createCore only if each total can pay the cost of 10.
    /// </summary>
    public void createCoreB()
    {
        // Each total must be greater than 9, which is at least 10. This matches the 10 that
        // createCore deducts, so the deduction never needs its floor in that case.
        int i = 9;
        tempGear = LoadScore2("gearCell");
        tempChip = LoadScore2("chipCell");
        tempHand = LoadScore2("handCell");
        // This is the same cell 1–12 override as in createCore. The last cell whose "cellNa" is 2,
        // 3 or 4 decides each total.
        int cc1 = LoadScore2("cell1a");
        int n1 = 1;
        if (cc1 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc1 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc1 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc2 = LoadScore2("cell2a");
        n1 = 2;
        if (cc2 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc2 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc2 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc3 = LoadScore2("cell3a");
        n1 = 3;
        if (cc3 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc3 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc3 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc4 = LoadScore2("cell4a");
        n1 = 4;
        if (cc4 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc4 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc4 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc5 = LoadScore2("cell5a");
        n1 = 5;
        if (cc5 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc5 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc5 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc6 = LoadScore2("cell6a");
        n1 = 6;
        if (cc6 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc6 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc6 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc7 = LoadScore2("cell7a");
        n1 = 7;
        if (cc7 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc7 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc7 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc8 = LoadScore2("cell8a");
        n1 = 8;
        if (cc8 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc8 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc8 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc9 = LoadScore2("cell9a");
        n1 = 9;
        if (cc9 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc9 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc9 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc10 = LoadScore2("cell10a");
        n1 = 10;
        if (cc10 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc10 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc10 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc11 = LoadScore2("cell11a");
        n1 = 11;
        if (cc11 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc11 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc11 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }
        int cc12 = LoadScore2("cell12a");
        n1 = 12;
        if (cc12 == 2)
        {
            tempGear = LoadScore2("cell" + n1 + "b");
        }
        if (cc12 == 3)
        {
            tempChip = LoadScore2("cell" + n1 + "b");
        }
        if (cc12 == 4)
        {
            tempHand = LoadScore2("cell" + n1 + "b");
        }

        // A CCheck value of 90 blocks crafting even when the reagents are enough.
        if (tempGear > i && tempChip > i && tempHand > i && CCheck != 90)
            {
                UnityEngine.UI.Image I6 = newMain.transform.Find("core platform/createB").gameObject.GetComponent<UnityEngine.UI.Image>();
                Color A6 = I6.color;
                A6.a = 0.5f;
                I6.color = A6;
                // CCheck is set to 1 before the coroutine starts, and the create button is dimmed
                // at once.
                CCheck = 1;
            StartCoroutine(createCore());


            }
        

    }

    /// <summary>
    /// Spends one gear, one chip and one hand to add a box, saves the results, refreshes the panel
    /// and plays a pickup animation above the player's character.
    /// </summary>
    IEnumerator createBox()
        {

        yield return new WaitForSeconds(0f);

        // The decrements apply to the counts createBoxB has just loaded, which it has checked are
        // each at least 1.
        gearCount -= 1;
        chipCount -= 1;
        handCount -= 1;
        // boxCount is not reloaded here, so the increment builds on the field's current value.
        boxCount += 1;
        // Results below 1 are stored as 0.
        if (gearCount < 1)
        {
            SaveScore2("gearCell", 0);
        }
        else
        {
            SaveScore2("gearCell", gearCount);
        }
        if (chipCount < 1)
        {
            SaveScore2("chipCell", 0);
        }
        else
        {
            SaveScore2("chipCell", chipCount);
        }
        if (handCount < 1)
        {
            SaveScore2("handCell", 0);
        }
        else
        {
            SaveScore2("handCell", handCount);
        }
        // The stored box count is capped at 99. For example, 99 + 1 is saved as 99, and the field
        // is reset to 99 as well.
        if (boxCount > 99)
        {
            boxCount = 99;
            SaveScore2("boxCell", boxCount);
        }
        else
        {
            SaveScore2("boxCell", boxCount);
        }
        StartCoroutine(coreA());
        // The pickup object is moved under the menu root. Its icon is placed 0.7 units above the
        // character child named "char" plus myPlace.
        pickA.transform.parent = newMain.transform;
        GameObject pick = newMain.transform.Find("pick").gameObject;
        GameObject pickC = newMain.transform.Find("pick/pick anim").gameObject;
        GameObject boxChar = newMain.transform.Find("char" + myPlace).gameObject;

        pickC.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/item1");
        pick.transform.position = boxChar.transform.position + Vector3.up * 0.7f;
        pickC.SetActive(true);
        // Playing from normalized time 0 restarts the pickup animation even if it is already
        // running.
        pickC.GetComponent<Animator>().Play("pick anim", 0, 0f);


    }
    /// <summary>
    /// Button handler for crafting a box. It reloads the reagent counts and crafts only when each
    /// is at least 1.
    /// </summary>
    public void createBoxB()
    {
        int i = 0;
        gearCount = LoadScore2("gearCell");
        chipCount = LoadScore2("chipCell");
        handCount = LoadScore2("handCell");

        Debug.Log(" gearCount: " + gearCount+"");
        Debug.Log(" chipCount: " + chipCount + "");
        if (gearCount > i && chipCount > i && handCount > i)
        {
            // The sound key "s1" goes with a successful craft and "s4" with a refusal. addSoundxC
            // reads soundX, so soundX is set before that coroutine starts.
            soundX = "s" + 1;
            StartCoroutine(addSoundxC());
            StartCoroutine(createBox());

        }
        else
        {
            soundX = "s" + 4;
            StartCoroutine(addSoundxC());
        }

    }

    /// <summary>
    /// First roll of the chain. It picks rarity1 from 1 to 6, sets proc and procX from it, rolls
    /// rarity1X, and then starts CoreRarity2.
    /// </summary>
    IEnumerator CoreRarity1()
    {
        yield return new WaitForSeconds(0f);

        // Four random bytes become an int, and its absolute value mod 6 plus 1 gives 1–6. For
        // example, 1234 gives 1234 % 6 = 4, so rarity1 = 5.
        using (var rng = new RNGCryptoServiceProvider())
        {
            var randomNumber = new byte[4];
            rng.GetBytes(randomNumber);
            rarity1 = Mathf.Abs(BitConverter.ToInt32(randomNumber, 0)) % 6 + 1;
            // The kinds map to these value ranges: 1 → 5–54, 2 → 20–219, 3 → 10–109, 4 → 3–22, 5 →
            // 15–164. Kind 6 matches no branch, so proc and procX keep whatever an earlier roll
            // left in them.
            if (rarity1 == 1)
            {
                proc = 50;
                procX = 5;
            }
            if (rarity1 == 2)
            {
                proc = 200;
                procX = 20;
            }
            if (rarity1 == 3)
            {
                proc = 100;
                procX = 10;
            }
            if (rarity1 == 4)
            {
                proc = 20;
                procX = 3;
            }
            if (rarity1 == 5)
            {
                proc = 150;
                procX = 15;
            }
        }

        using (var rng = new RNGCryptoServiceProvider())
        {
            var randomNumber = new byte[4];
            rng.GetBytes(randomNumber);
            // The value is the random int mod proc plus procX. For example, with kind 5, 1000 %
            // 150 + 15 = 115.
            rarity1X = Mathf.Abs(BitConverter.ToInt32(randomNumber, 0)) % proc + procX;
        }

        // The next roll starts only after this one has written its fields, which keeps the three
        // rolls in order.
        StartCoroutine(CoreRarity2());
    }
    /// <summary>
    /// Second roll. It uses the same kind table and value formula as CoreRarity1, storing into
    /// rarity2 and rarity2X, and then starts CoreRarity3.
    /// </summary>
    IEnumerator CoreRarity2()
    {
        yield return new WaitForSeconds(0f);

        using (var rng = new RNGCryptoServiceProvider())
        {
            var randomNumber = new byte[4];
            rng.GetBytes(randomNumber);
            rarity2 = Mathf.Abs(BitConverter.ToInt32(randomNumber, 0)) % 6 + 1;
            if (rarity2 == 1)
            {
                proc = 50;
                procX = 5;
            }
            if (rarity2 == 2)
            {
                proc = 200;
                procX = 20;
            }
            if (rarity2 == 3)
            {
                proc = 100;
                procX = 10;
            }
            if (rarity2 == 4)
            {
                proc = 20;
                procX = 3;
            }
            if (rarity2 == 5)
            {
                proc = 150;
                procX = 15;
            }
            if (rarity2 > 6)
            {
                rarity2 = 0;
                yield break;
            }
        }

        using (var rng = new RNGCryptoServiceProvider())
        {


            var randomNumber = new byte[4];
            rng.GetBytes(randomNumber);
            // proc and procX here are the values set just above, or the earlier ones when rarity2
            // is 6.
            rarity2X = Mathf.Abs(BitConverter.ToInt32(randomNumber, 0)) % proc + procX;
        }

        StartCoroutine(CoreRarity3());
    }
    /// <summary>
    /// Last roll of the chain. It fills rarity3 and rarity3X with the same table and formula.
    /// createCore reads all six fields after its 0.5 s wait.
    /// </summary>
    IEnumerator CoreRarity3()
    {
        yield return new WaitForSeconds(0f);

        using (var rng = new RNGCryptoServiceProvider())
        {


            var randomNumber = new byte[4];
            rng.GetBytes(randomNumber);
            rarity3 = Mathf.Abs(BitConverter.ToInt32(randomNumber, 0)) % 6 + 1;
            if (rarity3 == 1)
            {
                proc = 50;
                procX = 5;
            }
            if (rarity3 == 2)
            {
                proc = 200;
                procX = 20;
            }
            if (rarity3 == 3)
            {
                proc = 100;
                procX = 10;
            }
            if (rarity3 == 4)
            {
                proc = 20;
                procX = 3;
            }
            if (rarity3 == 5)
            {
                proc = 150;
                procX = 15;
            }
            if (rarity3 > 6)
            {
                rarity3 = 0;
                yield break;
            }
        }

        using (var rng = new RNGCryptoServiceProvider())
        {


            var randomNumber = new byte[4];
            rng.GetBytes(randomNumber);
            // No further coroutine is started, so the chain ends here.
            rarity3X = Mathf.Abs(BitConverter.ToInt32(randomNumber, 0)) % proc + procX;
        }
    }



    /// <summary>
    /// Button handler that toggles the core inventory panel. It hides the general inventory either
    /// way, then opens or closes the panel based on cInvOnOff.
    /// </summary>
    public void coreB()
    {
        StartCoroutine(coreA());
        GameObject Inv = newMain.transform.Find("coreInv").gameObject;
        GameObject itemDesc = Inv.transform.Find("itemDesc").gameObject;
        GameObject chosenA = Inv.transform.Find("chosen").gameObject;
        GameObject createB = newMain.transform.Find("core platform/createB").gameObject;
        GameObject useBx = newMain.transform.Find("core platform/useBx").gameObject;
        GameObject destrBx = newMain.transform.Find("core platform/destrBx").gameObject;
        inventory.SetActive(false);
        invOnOff = 0;
        // Opening branch. All three action buttons are shown at half alpha, and the description
        // and "chosen" highlight are hidden until a slot is picked.
        if (cInvOnOff == 0)
        {

            play.GetComponent<Animator>().Play("playX");
            createB.SetActive(true);
            UnityEngine.UI.Image I1 = createB.GetComponent<UnityEngine.UI.Image>();
            Color A = I1.color;
            A.a = 0.5f;
            I1.color = A;
            useBx.SetActive(true);
            UnityEngine.UI.Image I2 = useBx.GetComponent<UnityEngine.UI.Image>();
            Color A2 = I2.color;
            A2.a = 0.5f;
            I2.color = A2;
            destrBx.SetActive(true);
            UnityEngine.UI.Image I3 = destrBx.GetComponent<UnityEngine.UI.Image>();
            Color A3 = I3.color;
            A3.a = 0.5f;
            I3.color = A3;
            UCheck = 1;
            itemDesc.SetActive(false);
            chosenA.SetActive(false);
            cInvOnOff = 1;
            Inv.SetActive(true);
            useCheck = 0;

            // Clearing the static slot type drops any slot data loaded during an earlier visit.
            tempCella = 0;
        }
        else
        {

            // Closing branch. Everything is hidden, and the selection is reset to "0" / 0, so a
            // later createCore has no slot chosen until one is picked.
            cInvOnOff = 0;
            chosenA.SetActive(false);
            Inv.SetActive(false);
            createB.SetActive(false);
            useBx.SetActive(false);
            destrBx.SetActive(false);
            useB.SetActive(false);
            destrB.SetActive(false);
            buttonName = "0";
            buttonNameN = 0;
        }
        // The click sound plays on both open and close.
        soundX = "s" + 1;
        StartCoroutine(addSoundxC());

    }

    /// <summary>
    /// Plays the equipped-core animation on coreb. It runs one frame later and only when a slot is
    /// equipped, that is, when myCorePos is not 0.
    /// </summary>
    IEnumerator myCharC()
    {
        yield return new WaitForSeconds(0f);
        if (myCorePos != 0)
        {
            coreb.GetComponent<Animator>().Play("core");
        }
    }
}
