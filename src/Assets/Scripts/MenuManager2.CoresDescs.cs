/*
 * Runs the core inventory screen and builds the description text for it. A slot button calls
 * cores(), which reads the slot number from the clicked object's name and loads that slot's saved
 * values through LoadScore2 into shared fields. It also sets the alpha of the create, use and
 * destroy buttons and the CCheck, UCheck and useCheck flags. useCore and destrCore then act on
 * those same fields, so cores() must run before either of them. coreDescs and rarityDescs build
 * stat lines by looking up tempDesc fields through reflection, and Ldescs computes item numbers
 * from LootMaker and picks English or Ukrainian strings. The rarity coroutines chain random rolls,
 * and cityGlows turns on background glows on a timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Firebase.Database;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using Firebase;
using Firebase.Auth;
public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Meant to be called from a UI click, because the selected GameObject's name is the slot
    /// number. A name that isn't an integer makes int.Parse throw after buttonName is set but
    /// before buttonNameN changes. For a button named "3" the keys read are core3a to core3d and
    /// coreC3b to coreC3d. A zero in the a value is treated as not acquired. The b to d values
    /// choose description fields in coreDescs, and the C values are the numbers shown with them.
    /// </summary>
    public void cores(){
        buttonName = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        buttonNameN = int.Parse(buttonName);

        GameObject coreInvMenu = newMain.transform.Find("coreInv").gameObject;
        GameObject coreItemDesc = coreInvMenu.transform.Find("itemDesc").gameObject;
        GameObject chosenFrame = coreInvMenu.transform.Find("chosen").gameObject;

        // Paths are relative to newMain. If a child is missing, Transform.Find returns null and
        // the .gameObject access throws.
        GameObject createB = newMain.transform.Find("core platform/createB").gameObject;
        GameObject useBx = newMain.transform.Find("core platform/useBx").gameObject;
        GameObject destrB = newMain.transform.Find("core platform/destrBx").gameObject;
        // soundX is a shared field set just before addSoundxC starts, the same pattern useCore
        // uses with "s3" and destrCore with "s4".
        soundX = "s" + 1.ToString();
        StartCoroutine(addSoundxC());
        string myCellX = buttonNameN.ToString() + "/cell";
        // The clicked slot's cell, used below to place the selection frame.
        GameObject selCore = coreInvMenu.transform.Find(myCellX).gameObject;
        StartCoroutine(coreA());

        string tempCoreStr1 = "core" + buttonName + "a";
        string tempCoreStr2 = "core" + buttonName + "b";
        string tempCoreStr3 = "core" + buttonName + "c";
        string tempCoreStr4 = "core" + buttonName + "d";
        string tempCoreStr5 = "coreC" + buttonName + "b";
        string tempCoreStr6 = "coreC" + buttonName + "c";
        string tempCoreStr7 = "coreC" + buttonName + "d";
        tempCella = LoadScore2(tempCoreStr1);
        tempCellb = LoadScore2(tempCoreStr2);
        tempCellc = LoadScore2(tempCoreStr3);
        tempCelld = LoadScore2(tempCoreStr4);
        tempCountb = LoadScore2(tempCoreStr5);
        tempCountc = LoadScore2(tempCoreStr6);
        tempCountd = LoadScore2(tempCoreStr7);
        Debug.Log("tempCellb: " + tempCellb.ToString());
        Debug.Log("tempCountb: " + tempCountb.ToString());

        // Owned slot. The body of coreDescs follows a yield, so it runs after this method returns
        // and sees the values loaded above. UCheck = 0 is what lets useCore save this core. Create
        // is dimmed to half alpha while use and destroy are shown at full alpha.
        if (tempCella != 0){
            StartCoroutine(coreDescs());
            CCheck = 1;
            UCheck = 0;
            coreItemDesc.SetActive(true);

            Image createBC = createB.GetComponent<Image>();
            Color createBC1 = createBC.color;
            createBC1.a = 0.5f;
            createBC.color = createBC1;

            Image useBxC = useBx.GetComponent<Image>();
            Color useBxC1 = useBxC.color;
            useBxC1.a = 1f;
            useBxC.color = useBxC1;

            Image destrBC = destrB.GetComponent<Image>();
            Color destrBC1 = destrBC.color;
            destrBC1.a = 1f;
            destrBC.color = destrBC1;
        }


        // The frame moves to the clicked cell in both branches, including unowned slots.
        chosenFrame.SetActive(true);
        chosenFrame.transform.position = selCore.transform.position;

        // Resetting useCheck lets useCore save once for each new selection; useCore sets it back
        // to 1 after saving.
        useCheck = 0;

        // The button alphas are the reverse of the owned case, and UCheck = 1 makes useCore skip
        // saving.
        if (tempCella == 0){ //не приобретена
            Image useBxC = useBx.GetComponent<Image>();
            Color useBxC1 = useBxC.color;
            useBxC1.a = 0.5f;
            useBxC.color = useBxC1;

            Image destrBC = destrB.GetComponent<Image>();
            Color destrBC1 = destrBC.color;
            destrBC1.a = 0.5f;
            destrBC.color = destrBC1;

            Image createBC = createB.GetComponent<Image>();
            Color createBC1 = createBC.color;
            createBC1.a = 1f;
            createBC.color = createBC1;

            coreItemDesc.SetActive(false);
            CCheck = 0;
            UCheck = 1;
        }
    }
    /// <summary>
    /// Fills coreDesc.text with up to three colored lines, one for each nonzero id in tempCellb,
    /// tempCellc and tempCelld. Each line is the prefix field tempDesc{id}, then the count, then
    /// the suffix field tempDesc{id}x. For example, in language 2 with id 1 and count 5 the line
    /// reads "+" + "5" + " до шкоди". The fields are read with GetValue(null), so every tempDescN
    /// and tempDescNx that is looked up must be a public static field of MenuManager2. If GetField
    /// finds no such field it returns null and the call throws.
    /// </summary>
    IEnumerator coreDescs(){
        yield return new WaitForSeconds(0f);
        // This branch sets only the tempDescN prefixes; the x suffix fields keep whatever they
        // held before.
        if (language == 1){
            tempDesc1 = "+3 до шкодиxxxxxxxx";
            tempDesc2 = "+10 до здоров яxxxxxxxxxx";
            tempDesc3 = "2% викрадення здоров яxxxxxxxxx";
            tempDesc4 = "+6 до шкоди при рівні здоров я менше 30%xxxxxxxxxx";
            tempDesc5 = "+10 енергіїxxxxxxxx";
            tempDesc6 = "10 до шкоди від уміньxxxxxx";
        }
        if (language == 2){
            tempDesc1 = "+";
            tempDesc1x = " до шкоди";
            tempDesc2 = "+";
            tempDesc2x = " до здоров я";
            tempDesc3 = "+";
            tempDesc3x = " до шкоди від умінь";
            tempDesc4 = "";
            tempDesc4x = "% крадіжка здоров я";
            tempDesc5 = "+";
            tempDesc5x = " енергії";
            tempDesc6 = "+";
            tempDesc6x = "спід";
            tempDesc7 = "Підсилення скіла 1";
            tempDesc8 = "Підсилення скіла 2";
            tempDesc9 = "Підсилення скіла 3";
            tempDesc10 = "Підсилення скіла 4";
            tempDesc11 = "Підсилення скіла 5";
            tempDesc12 = "Підсилення скіла 6";
        }
        // Reset so a zero id leaves its line empty instead of repeating the previous slot's text.
        cDesc1 = "";
        cDesc2 = "";
        cDesc3 = "";
        if (tempCellb != 0){
            string tempCoreDesc1S = (string)typeof(MenuManager2).GetField("tempDesc" + tempCellb.ToString()).GetValue(null);
            string tempCoreDesc1Sx = (string)typeof(MenuManager2).GetField("tempDesc" + tempCellb.ToString() + "x").GetValue(null);

            // Only ids 1 to 5 produce a line. An id of 6 or more leaves cDesc1 empty, but both
            // fields are still looked up above.
            if (tempCellb < 6){
                cDesc1 = "<color=#D1FF64>" + tempCoreDesc1S + tempCountb.ToString() + tempCoreDesc1Sx + "</color>";
            }
        }
        if (tempCellc != 0){
            string tempCoreDesc2S = (string)typeof(MenuManager2).GetField("tempDesc" + tempCellc.ToString()).GetValue(null);
            string tempCoreDesc2Sx = (string)typeof(MenuManager2).GetField("tempDesc" + tempCellc.ToString() + "x").GetValue(null);

            if (tempCellc < 6){
                cDesc2 = "<color=#64BEFF>" + tempCoreDesc2S + tempCountc.ToString() + tempCoreDesc2Sx + "</color>";
            }
        }
        if (tempCelld != 0){
            string tempCoreDesc3S = (string)typeof(MenuManager2).GetField("tempDesc" + tempCelld.ToString()).GetValue(null);
            string tempCoreDesc3Sx = (string)typeof(MenuManager2).GetField("tempDesc" + tempCelld.ToString() + "x").GetValue(null);
            if (tempCelld < 6){
                cDesc3 = "<color=#A064FF>" + tempCoreDesc3S + tempCountd.ToString() + tempCoreDesc3Sx + "</color>";
            }
        }
        if (tempCellb != 0){
            coreDesc.text = cDesc1;
        }
        if (tempCellc != 0){
            coreDesc.text = cDesc1 + "\n" + cDesc2;
        }
        if (tempCelld != 0){
            coreDesc.text = cDesc1 + "\n" + cDesc2 + "\n" + cDesc3;
        }
    }
    /// <summary>
    /// Equips the slot last opened by cores(), using the buttonNameN and tempCell/tempCount values
    /// loaded there. It saves only when the slot is owned (UCheck 0) and has not been saved since
    /// that selection (useCheck 0); the sound plays either way. myCore1 to myCore3 receive the stat
    /// ids and myCoreC1 to myCoreC3 their counts.
    /// </summary>
    public void useCore(){
        soundX = "s" + 3.ToString();
        StartCoroutine(addSoundxC());
        if (useCheck == 0 && UCheck == 0){
            useCheck = 1;
            // myCorePos records the equipped slot; destrCore compares it with the slot being
            // cleared.
            myCorePos = buttonNameN;
            SaveScore2("myCorePos", myCorePos);
            SaveScore2("myCore1", tempCellb);
            SaveScore2("myCore2", tempCellc);
            SaveScore2("myCore3", tempCelld);
            SaveScore2("myCoreC1", tempCountb);
            SaveScore2("myCoreC2", tempCountc);
            SaveScore2("myCoreC3", tempCountd);
            StartCoroutine(coreA());
            StartCoroutine(useX());
        }
    }
    /// <summary>
    /// Clears the slot last selected in cores() by writing 0 to all seven of its keys. It runs for
    /// any selected slot, owned or not.
    /// </summary>
    public void destrCore(){
        soundX = "s" + 4.ToString();
        StartCoroutine(addSoundxC());
        GameObject coreItemDesc = newMain.transform.Find("coreInv").gameObject.transform.Find("itemDesc").gameObject;

        string tempCoreStr1 = "core" + buttonName + "a";
        string tempCoreStr2 = "core" + buttonName + "b";
        string tempCoreStr3 = "core" + buttonName + "c";
        string tempCoreStr4 = "core" + buttonName + "d";
        string tempCoreStr5 = "coreC" + buttonName + "b";
        string tempCoreStr6 = "coreC" + buttonName + "c";
        string tempCoreStr7 = "coreC" + buttonName + "d";
        // A zero a key makes the next cores() call treat this slot as not acquired.
        SaveScore2(tempCoreStr1, 0);
        SaveScore2(tempCoreStr2, 0);
        SaveScore2(tempCoreStr3, 0);
        SaveScore2(tempCoreStr4, 0);
        SaveScore2(tempCoreStr5, 0);
        SaveScore2(tempCoreStr6, 0);
        SaveScore2(tempCoreStr7, 0);


        // When the cleared slot is also the equipped one, myCorePos and the six equipped keys are
        // zeroed, useX is restarted, and every non-null entry in ChosenCoresX is hidden.
        if(buttonNameN == myCorePos){
            myCorePos = 0;
            SaveScore2("myCorePos", myCorePos);
            SaveScore2("myCore1", 0);
            SaveScore2("myCore2", 0);
            SaveScore2("myCore3", 0);
            SaveScore2("myCoreC1", 0);
            SaveScore2("myCoreC2", 0);
            SaveScore2("myCoreC3", 0);
            StartCoroutine(useX());
            foreach (var chosenCore in ChosenCoresX){
                if(chosenCore != null){ chosenCore.SetActive(false);}
            }
        }

        StartCoroutine(coreA());

        // The description is hidden and use is dimmed whatever the slot held.
        coreItemDesc.SetActive(false);

        GameObject useBx = newMain.transform.Find("core platform/useBx").gameObject;
        Image useBxC = useBx.GetComponent<Image>();
        Color useBxC1 = useBxC.color;
        useBxC1.a = 0.5f;
        useBxC.color = useBxC1;

        // tempCella still holds the value cores() read before the keys were zeroed, so this checks
        // whether the slot had been owned. If it had, create is shown at full alpha again and
        // UCheck = 1 stops useCore from saving the now-empty slot.
        if (tempCella != 0){
            GameObject createB = newMain.transform.Find("core platform/createB").gameObject;
            Image createBC = createB.GetComponent<Image>();
            Color createBC1 = createBC.color;
            createBC1.a = 1f;
            createBC.color = createBC1;

            CCheck = 0;
            UCheck = 1;
        }
    }

    /// <summary>
    /// First of up to three chained rolls using RNGCryptoServiceProvider. Four random bytes become
    /// an Int32, and its absolute value mod 10 plus 1 gives 1 to 10. Results 7 to 10 become 0,
    /// while 1 to 6 are kept and start rarity2C, so rarity1 is nonzero about 6 times in 10. A draw
    /// that gives 4, for example, keeps 4 and goes on to the next roll.
    /// </summary>
    IEnumerator rarity1C(){
        // The zero wait delays the roll, so rarity1 is not yet set when StartCoroutine returns to
        // the caller.
        yield return new WaitForSeconds(0f);
        using (var rng = new RNGCryptoServiceProvider())
        {
            var bytes = new byte[4];
            rng.GetBytes(bytes);
            rarity1 = Mathf.Abs(BitConverter.ToInt32(bytes, 0)) % 10 + 1;
            if (rarity1 > 6){
                rarity1 = 0;
            }
            else{
                StartCoroutine(rarity2C());
            }
        }
    }
    /// <summary>
    /// Same scheme with mod 15: 1 to 6 is kept and starts rarity3C, and 7 to 15 becomes 0. It runs
    /// only after rarity1 was kept, so starting from rarity1C a nonzero rarity2 comes out about
    /// 6/10 × 6/15 = 0.24 of the time.
    /// </summary>
    IEnumerator rarity2C(){
        yield return new WaitForSeconds(0f);
        using (var rng = new RNGCryptoServiceProvider())
        {
            var bytes = new byte[4];
            rng.GetBytes(bytes);
            rarity2 = Mathf.Abs(BitConverter.ToInt32(bytes, 0)) % 15 + 1;
            if (rarity2 > 6){
                rarity2 = 0;
            }
            else{
                StartCoroutine(rarity3C());
            }
        }
    }
    /// <summary>
    /// Last roll, mod 20, keeping 1 to 6 (about 6 in 20) and starting nothing further. Counted from
    /// rarity1C, rarity3 ends nonzero about 0.6 × 0.4 × 0.3 = 0.072 of the time.
    /// </summary>
    IEnumerator rarity3C(){
        yield return new WaitForSeconds(0f);
        using (var rng = new RNGCryptoServiceProvider())
        {
            var bytes = new byte[4];
            rng.GetBytes(bytes);
            rarity3 = Mathf.Abs(BitConverter.ToInt32(bytes, 0)) % 20 + 1;
            if (rarity3 > 6){
                rarity3 = 0;
            }
        }
    }

    /// <summary>
    /// Builds item and skill text from LootMaker values and the language setting, and sets up the
    /// skill buttons unless menuXgame is 100. All strings are built when this runs, so later
    /// changes to LootMaker.item* or skillAddDMG show only after it runs again.
    /// </summary>
    public IEnumerator Ldescs(){
        yield return new WaitForSeconds(0f);
        if(LootMaker.menuXgame != 100){
            myChar = LootMaker.chosenRobot;
            GameObject sk1 = midleJoystick.transform.Find("skill1").gameObject;
            // Skill sprites are loaded from Resources. With chosenRobot 2 the first button loads
            // ui/skill2 and the second ui/skill5, so the second skill's sprite is always offset by
            // 3.
            string sk1Path = "ui/skill" + myChar.ToString();
            sk1.GetComponent<Image>().sprite = Resources.Load<Sprite>(sk1Path);

            GameObject sk2 = midleJoystick.transform.Find("skill2").gameObject;
            string sk2Path = "ui/skill" + (myChar + 3).ToString();
            sk2.GetComponent<Image>().sprite = Resources.Load<Sprite>(sk2Path);
            StartCoroutine(inventoryA());
            if(LootMaker.menuXgame == 0){
                StartCoroutine(useX());
            }
        }
        // Displayed numbers grow linearly with each item's LootMaker level; item2 at level 2 gives
        // 50 + 2·5 = 60. item7 shrinks instead (70 − 4·level, so level 3 gives 58). item6 and
        // item11 each produce two values, for example 1 + 7·level and 35 + 3·level for item11.
        item1S = 18 + LootMaker.item1;
        item2S = 50 + LootMaker.item2*5;
        item3S = 20 + LootMaker.item3;
        item4S = LootMaker.item4;
        item5S = 40 + LootMaker.item5*5;
        item6S = 35 + LootMaker.item6*3;
        item6Sx = 40 + LootMaker.item6*3;
        item7S = 70 - LootMaker.item7*4;
        item8S = LootMaker.item8 + 15;
        item9S = 35 + LootMaker.item9*3;
        item10S = 35 + LootMaker.item10*2;
        item11Sx = 1 + LootMaker.item11*7;
        item11S = 35 + LootMaker.item11*3;
        item12S = 40 + LootMaker.item12*3;
        if (language == 1){
            fullText1 = "Need new gear, huh? You know, bro, I'd help you out, but what do you have to offer in return?";
            fullText2 = "Among the piles of junk around here, you can find plenty of valuable parts. Bring me something useful, and we’ll talk";
            fullText3 = "So, bro, got anything worth showing off?";
            fullText4 = "*Looks like the Container can only be activated with the consent of each Gang’s representative.* \n \n Will you take part in the activation?";
            fullText5 = "Holy crap! Where did you get that? I knew you were a sharp kid, but not that sharp... You and I, we're gonna get along just fine, bro";
            iDescArmor = "Health bonus: ";
            iDescWeapon = "Damage bonus: ";
            iDescReagent = "Part for exchange for case.";
            iDescCase = "<color=#D1FF64>In this case you can find a random item.</color>";
            // Each skill shows a fixed base damage plus skillAddDMG scaled per skill: ×1 for
            // skills 1 and 5, ×4 for skill 2, and ×2 for skills 3 and 6. Skill 4 shows no damage
            // figure.
            skillDesc1 = "<color=#FFFFFF>Burst Fire</color> \n <color=#7DE3FF>Fires 6 powerful shots, each dealing <color=#FF8080>"+(10)+"</color> <color=#BA7DFF>(+" + skillAddDMG + ")</color> damage to the enemy.</color>";
            skillDesc2 = "<color=#FFFFFF>Rage Attack</color> \n <color=#7DE3FF>The character leaps up and slashes through the space ahead, dealing a total of<color=#FF8080> "+((10)*8)+"</color> <color=#BA7DFF>(+" + (skillAddDMG*4) + ")</color> damage to all enemies hit.</color>";
            skillDesc3 = "<color=#FFFFFF>Toxic Bomb</color> \n <color=#7DE3FF>Creates a toxic explosion at the targeted location. Enemies caught in the blast take <color=#FF8080>"+((10)*3)+"</color> <color=#BA7DFF>(+" + (skillAddDMG*2) + ")</color> damage.</color>";
            skillDesc4 = "<color=#FFFFFF>Force Shield</color> \n <color=#7DE3FF>Creates a shield for 5 seconds that absorbs 50% of the damage from regular enemy attacks.</color>";
            skillDesc5 = "<color=#FFFFFF>Air Surf</color> \n <color=#7DE3FF>The character dashes forward with a kick, dealing <color=#FF8080>"+((10)*3)+"</color> <color=#BA7DFF>(+" + skillAddDMG + ")</color> damage to enemies in front. Enemies in the air take 2x damage.</color>";
            skillDesc6 = "<color=#FFFFFF>Mutant Tentacles</color> \n <color=#7DE3FF>Summons a ring of tentacles in a wide area around the character. Enemies touched by the tentacles take <color=#FF8080>"+((10)*6)+"</color> <color=#BA7DFF>(+" + (skillAddDMG*2) + ")</color> damage.</color>";
            iName1 = "Сase";
            iName2 = "Charmed Gear";
            iName3 = "Special Module";
            iName4 = "Zombie Hand";
            iName5 = "ххх";
            iName6 = "ххх";
            iName7 = "Marauder's Breastplate";
            iName8 = "Cyber \u200B\u200BJacket";
            iName9 = "Purifier's Breastplate";
            iName10 = "Infantryman's Armor";
            iName11 = "Inquisitor's Armor";
            iName12 = "Stahlhelm";
            iName13 = "Kettle";
            iName14 = "Samurai Helmet";
            iName15 = "Android Head";
            iName16 = "Inquisitor's Mask";
            iName17 = "Lumberjack Gloves";
            iName18 = "Purifier's Gloves";
            iName19 = "Firefighter Gloves";
            iName20 = "Android Hands";
            iName21 = "Inquisitor's Gloves";
            iName22 = "Renegade Mace";
            iName23 = "Infantryman's Blade";
            iName24 = "Mutating Cleaver";
            iName25 = "Cyber \u200B\u200BBlade";
            iName26 = "Laser Saw";
            iName27 = "Mutant Beetle";
            iName28 = "Mutant Beetle";
            iName29 = "Mutant Beetle";
            iName30 = "Mutant Beetle";
            iDesc1 = "<color=#FFA07A>+" + item1S + "</color><color=#C5B8CC> to damage. After each use, increases your next bonus by </color><color=#FFA07A>+" + item1S + "</color>.";
            iDesc2 = "If you maneuver during this turn, gain a<color=#FFA07A> +" + item2S + "</color><color=#C5B8CC> damage bonus to the next attack.</color>";
            iDesc3 = "<color=#FFA07A>+"+item3S+"</color><color=#C5B8CC> damage for each enemy whose rage level is higher than yours.</color>";
            // The rage share shown is 100·(0.1·item4S + 0.5) percent, so item4 level 0 shows 50%
            // and level 2 shows 70%.
            iDesc4 = "Picks up enemy's item instead of destroying it.\nDamage bonus: <color=#FFA07A>"+(100d*(0.1*(double)(item4S)+0.5))+"%</color><color=#C5B8CC> of the difference in rage between you and attacked enemy.</color>";
            iDesc5 = "Heals you for <color=#FFA07A>"+item5S+"</color><color=#C5B8CC> HP if you don't maneuver during this turn. The enemy will heal for 40 HP if they destroy this item.</color>";
            iDesc6 = "Heals you for <color=#FFA07A>"+item6S+"%</color><color=#C5B8CC> of the damage dealt.\n</color><color=#FFA07A>+"+item6Sx+"</color><color=#C5B8CC> damage to an enemy with less than 100 HP.</color>";
            iDesc7 = "Refresh all your abilities cooldowns. Prevents you from taking more than <color=#FFA07A>"+item7S+"</color><color=#C5B8CC> damage.</color>";
            iDesc8 = "<color=#FFA07A>+"+item8S+"</color><color=#C5B8CC> to your rage.</color>";
            iDesc9 = "When you attack an empty position, enemies take <color=#FFA07A>"+item9S+"%</color><color=#C5B8CC> of the damage dealt, and it blocks that position for 1 turn.</color>";
            iDesc10 = "Notifies you when an enemy plans to attack you. All enemies take damage equal to <color=#FFA07A>"+item10S+"%</color><color=#C5B8CC> of your rage.</color>";
            iDesc11 = "Protects you from death, leaving you with <color=#FFA07A>"+item11Sx+"</color><color=#C5B8CC> HP. </color><color=#FFA07A>+"+item11S+"</color><color=#C5B8CC> damage to an enemy if your rage is below 30.</color>";
            iDesc12 = "When an enemy attacks you, they take <color=#FFA07A>"+item12S+"</color><color=#C5B8CC> damage. A bug eats the item of the enemy you attacked.</color>";

            // menuXgame 1 renames both mob health-bar labels. menuXgame 0 swaps the shadow and
            // glow children of ua and en, so in this branch the glow is on en and the shadow on
            // ua.
            if(LootMaker.menuXgame == 1){
                mobHP1.transform.Find("Name").gameObject.GetComponentInChildren<Text>().text = "Guardian Goblin";
                mobHP2.transform.Find("Name").gameObject.GetComponentInChildren<Text>().text = "Guardian Goblin";
            }
            if(LootMaker.menuXgame == 0){
                ua.transform.Find("shadow").gameObject.SetActive(true);
                en.transform.Find("shadow").gameObject.SetActive(false);
                ua.transform.Find("glow").gameObject.SetActive(false);
                en.transform.Find("glow").gameObject.SetActive(true);
            }
        }
        if (language == 2){
            fullText1 = "Кажеш потрібно нове спорядження? знаєш, бро, я б тобі допоміг, та що ти запропонуєш натомість?";
            fullText2 = "Серед куп брухту в околицях можна знайти багато цінних деталей, принеси мені щось толкове і продовжим розмову.";
            fullText3 = "Ну що, бро, маєш чим похизуватись?";
            fullText4 = "*Схоже для активації Конттейнера потрібна згода представника кожної Банди.* \n \n Долучитись до активації?";
            fullText5 = "Срань Господня! Де ти це взяв? Я здогадувався що ти здібний малий, але ж не на стільки... Ми з тобою зкентуємось, бро.";
            iDescArmor = "Бонус здоров я: ";
            iDescWeapon = "Бонус шкоди: ";
            iDescReagent = "Деталь для обміну на кейс";
            iDescCase = "<color=#D1FF64>В цьому кейсі ви можете знайти випадковий предмет</color>";
            skillDesc1 = "<color=#FFFFFF>Шквальний вогонь</color> \n <color=#7DE3FF>6 потужних пострілів, кожен з яких завдає ворогу <color=#FF8080>"+(10)+"</color> <color=#BA7DFF>(+" + skillAddDMG + ")</color> од. шкоди.</color>";
            skillDesc2 = "<color=#FFFFFF>Гнівна атака</color> \n <color=#7DE3FF>Підстрибнувши персонаж починає розсікати простір перед собою, завдаючи ворогам яких зачепить<color=#FF8080> "+((10)*8)+"</color> <color=#BA7DFF>(+" + (skillAddDMG*4) + ")</color> од. сумарної шкоди.</color>";
            skillDesc3 = "<color=#FFFFFF>Токсична бомба</color> \n <color=#7DE3FF>Створює токсичний вибух у вказаній точці. Вороги, яких зачепить вибух отримають <color=#FF8080>"+((10)*3)+"</color> <color=#BA7DFF>(+" + (skillAddDMG*2) + ")</color> од. шкоди.</color>";
            skillDesc4 = "<color=#FFFFFF>Силовий щит</color> \n <color=#7DE3FF>На 5 сек. створює щит, який поглинає 50% шкоди від звичайних ворожих ударів.</color>";
            skillDesc5 = "<color=#FFFFFF>Повітряний серфінг</color> \n <color=#7DE3FF>Персонаж робить ривок вперед ногою, завдає ворогам перед собою <color=#FF8080>"+((10)*3)+"</color> <color=#BA7DFF>(+" + skillAddDMG + ")</color> од. шкоди. Вороги які знаходяться в повітрі отримують 2х шкоду.</color>";
            skillDesc6 = "<color=#FFFFFF>Шупальці-мутанти</color> \n <color=#7DE3FF>Створює кількце з тентаклів в широкій області навколо персонажа, при контакті з якоми вороги отримують <color=#FF8080>"+((10)*6)+"</color> <color=#BA7DFF>(+" + (skillAddDMG*2) + ")</color> од. шкоди.</color>";
            iName1 = "Кейс";
            iName2 = "Заговорена Шестерня";
            iName3 = "Особливий Модуль";
            iName4 = "Муміфікована Рука";
            iName5 = "ххх";
            iName6 = "ххх";
            iName7 = "Нагрудник Мародера";
            iName8 = "Кібер Куртка";
            iName9 = "Нагрудник Чистильщика";
            iName10 = "Броня Піхотинця";
            iName11 = "Броня Інквізитора";
            iName12 = "Штальхельм";
            iName13 = "Чайник";
            iName14 = "Шолом Самурая";
            iName15 = "Голова Андроїда";
            iName16 = "Маска Інквізитора";
            iName17 = "Рукавиці Лісоруба";
            iName18 = "Рукавиці Чистильщика";
            iName19 = "Рукавиці Рятувальника";
            iName20 = "Руки Андроїда";
            iName21 = "Рукавиці Інквізитора";
            iName22 = "Булава Ренегата";
            iName23 = "Клинок Піхотинця";
            iName24 = "Мутуючий Тесак";
            iName25 = "Кібер Клинок";
            iName26 = "Лазерна Пила";
            iName27 = "Mutant Beetle";
            iName28 = "Mutant Beetle";
            iName29 = "Mutant Beetle";
            iName30 = "Mutant Beetle";
            iDesc1 = "<color=#FFA07A>+" + item1S + "</color><color=#C5B8CC> до шкоди. Після кожного використання збільшує ваш наступний бонус на </color><color=#FFA07A>+" + item1S + "</color> од.";
            iDesc2 = "Якщо в поточному ході ви маневруєте, отримаєте бонус шкоди<color=#FFA07A> +" + item2S + "</color><color=#C5B8CC> од. до наступної атаки.</color>";
            iDesc3 = "<color=#FFA07A>+"+item3S+"</color><color=#C5B8CC> од. шкоди за кожного ворога, показник люті якого вищий за ваш.</color>";
            iDesc4 = "Піднімає ворожий предмет, замість того щоб знищити.\nБонус шкоди: <color=#FFA07A>"+(100d*(0.1*(double)(item4S)+0.5))+"%</color><color=#C5B8CC> від вашої з ворогом різниці в люті.</color>";
            iDesc5 = "Зцілює вас на <color=#FFA07A>"+item5S+"</color><color=#C5B8CC> оз., якщо ви не маневруєте в поточному ході. Ворог цілиться на 40 оз., якщо знищить цей предмет.</color>";
            iDesc6 = "Зцілює вас на <color=#FFA07A>"+item6S+"%</color><color=#C5B8CC> від завданої шкоди.\n</color><color=#FFA07A>+"+item6Sx+"</color><color=#C5B8CC> од. шкоди по ворогу у якого менше 100 оз.</color>";
            iDesc7 = "Перезаряжає всі ваші вміння. Не дозволяє завдати вам більше ніж <color=#FFA07A>"+item7S+"</color><color=#C5B8CC> од. шкоди.</color>";
            iDesc8 = "<color=#FFA07A>+"+item8S+"</color><color=#C5B8CC> до показника люті.</color>";
            iDesc9 = "Коли ви атакуєте пусту позицію, вороги отримують <color=#FFA07A>"+item9S+"%</color><color=#C5B8CC> від завданої шкоди, блокує дану позицію на 1 хід.</color>";
            iDesc10 = "Повідомляє коли ворог планує вас атакувати. Всі вороги отримають шкоду в розмірі <color=#FFA07A>"+item10S+"%</color><color=#C5B8CC> від вашої люті.</color>";
            iDesc11 = "Захищає від смерті, залишивши вам <color=#FFA07A>"+item11Sx+"</color><color=#C5B8CC> оз. </color><color=#FFA07A>+"+item11S+"</color><color=#C5B8CC> од. шкоди ворогу, якщо показник вашої люті нижчий ніж 30.</color>";
            iDesc12 = "Атакувавши вас, ворог отримає <color=#FFA07A>"+item12S+"</color><color=#C5B8CC> од. шкоди. Жук з їсть предмет атакованого вами ворога.</color>";
            if(LootMaker.menuXgame == 1){
                mobHP1.transform.Find("Name").gameObject.GetComponentInChildren<Text>().text = "Сторожовий Гоблін";
                mobHP2.transform.Find("Name").gameObject.GetComponentInChildren<Text>().text = "Сторожовий Гоблін";
            }
            // Reverse of the English branch: the glow is on ua and the shadow on en.
            if(LootMaker.menuXgame == 0){
                en.transform.Find("shadow").gameObject.SetActive(true);
                ua.transform.Find("shadow").gameObject.SetActive(false);
                en.transform.Find("glow").gameObject.SetActive(false);
                ua.transform.Find("glow").gameObject.SetActive(true);
            }
        }
        // With menuXgame 0, the iDesc text becomes an equipment prompt in the current language; a
        // language value other than 1 or 2 leaves it unchanged.
        if(LootMaker.menuXgame == 0){
            Text iDescText = iDesc.GetComponentInChildren<Text>();
            if (language == 2){
                iDescText.text = "Оберіть своє спорядження:";
            }
            if (language == 1){
                iDescText.text = "Choose your equipment:";
            }
        }
    }


    /// <summary>
    /// Appends colored stat lines to iTempDesc in itemDesc.text, one for each nonzero id in
    /// tempCellc, tempCelld and tempCelle. The lines are looked up by reflection as in coreDescs,
    /// but with no counts or suffixes. Only tempDesc1 to tempDesc6 are set here, so a higher id
    /// shows whatever that field last held.
    /// </summary>
    IEnumerator rarityDescs(){
        yield return new WaitForSeconds(0f);
        if (language == 1){
            tempDesc1 = "+3 attack damage";
            tempDesc2 = "+25 health points";
            tempDesc3 = "Heal 3 hp per attack";
            tempDesc4 = "+6 attack damager when HP < 30%";
            tempDesc5 = "+20 energy points";
            tempDesc6 = "+10 skill damage";
        }
        if (language == 2){
            tempDesc1 = "+3 до сили атаки";
            tempDesc2 = "+25 одиниць здоров я";
            tempDesc3 = "Зцілює 3 оз. при атаці";
            tempDesc4 = "+6 сили атаки, при оз. < 30%";
            tempDesc5 = "+20 одиниць енергії";
            tempDesc6 = "+10 до шкоди від умінь";
        }

        // Cleared so a zero id adds an empty line instead of text left from an earlier item.
        rDesc1 = "";
        rDesc2 = "";
        rDesc3 = "";
        if (tempCellc != 0){
            string tempS = "tempDesc" + tempCellc.ToString();
            string tempDescR = (string)typeof(MenuManager2).GetField(tempS).GetValue(null);
            rDesc1 = "<color=#D1FF64>" + tempDescR + "</color>";
        }
        if (tempCelld != 0){
            string tempS = "tempDesc" + tempCelld.ToString();
            string tempDescR = (string)typeof(MenuManager2).GetField(tempS).GetValue(null);
            rDesc2 = "<color=#64BEFF>" + tempDescR + "</color>";
        }
        if (tempCelle != 0){
            string tempS = "tempDesc" + tempCelle.ToString();
            string tempDescR = (string)typeof(MenuManager2).GetField(tempS).GetValue(null);
            rDesc3 = "<color=#A064FF>" + tempDescR + "</color>";
        }

        // Same overwrite order as coreDescs: the last nonzero id decides how many lines follow
        // iTempDesc. If all three ids are zero, itemDesc.text is left unchanged.
        if (tempCellc != 0){
            itemDesc.text = iTempDesc + "\n\n" + rDesc1;
        }
        if (tempCelld != 0){
            itemDesc.text = iTempDesc + "\n\n" + rDesc1 + "\n" + rDesc2;
        }
        if (tempCelle != 0){
            itemDesc.text = iTempDesc + "\n\n" + rDesc1 + "\n" + rDesc2 + "\n" + rDesc3;
        }
    }

    /// <summary>
    /// Turns on three glow children of bg/Image at about 2, 4 and 9 seconds after starting, because
    /// the waits add up. GameObject.Find returns only active objects, so bg/Image must be active at
    /// each step, while Transform.Find also finds the inactive glow children.
    /// </summary>
    IEnumerator cityGlows(){
        yield return new WaitForSeconds(2f);
        GameObject.Find("bg/Image").transform.Find("city glow 1").gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        GameObject.Find("bg/Image").transform.Find("city glow 2").gameObject.SetActive(true);
        yield return new WaitForSeconds(5f);
        GameObject.Find("bg/Image").transform.Find("city glow 3").gameObject.SetActive(true);
    }
}
