/*
 * Recomputes the player's equipment stats from saved slot data and shows them either in the
 * inventory stats panel or in the in-game joystick panel. useX walks the weapon, head, body and
 * hands slots in order, and for each one sets the shared field tempValue and starts useC, which
 * reads that slot's cell values and adds to myDMG, myAddHP and the bonus1 to bonus6 counters. useX
 * then turns those counters and the three core slots into final stat totals. The rest of the class
 * handles sound prefabs, the three gift item boxes with their randomly rolled pictures, language
 * switching, rerolling the visible finds, and Photon RPCs that store each seat's X position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Firebase;
using Firebase.Database;
using Firebase.Auth;
using TMPro;
using System.Security.Cryptography.X509Certificates;
using Photon.Pun;
using UnityEngine.SceneManagement;

public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Rebuilds all stat totals from zero on every run, so calling it again never stacks bonuses.
    /// The 0.1 second waits between slots matter: useC reads tempValue only after its own first
    /// yield, so each slot's value must stay in place until that coroutine has read it before the
    /// next slot overwrites the field. At the end it resets useCheck to 0; languageUA and
    /// languageEN only switch language while useCheck is 0.
    /// </summary>
    IEnumerator useX()
    {


        yield return new WaitForSeconds(0.1f);
        // All totals and bonus counters are cleared here because each useC call only adds to them.
        myDMG = 0;
        myAddHP = 0;
        myAddMP = 0;
        vamp = 0;
        limites = 0;
        skillAddDMG = 0;

        bonus1 = 0;
        bonus2 = 0;
        bonus3 = 0;
        bonus4 = 0;
        bonus5 = 0;
        bonus6 = 0;

        // Weapon
        tempValue = LoadScore2("myWeaponPos");
        StartCoroutine(useC());

        yield return new WaitForSeconds(0.1f);
        // Head
        tempValue = LoadScore2("myHeadPos");
        StartCoroutine(useC());

        yield return new WaitForSeconds(0.1f);
        // Body
        tempValue = LoadScore2("myBodyPos");
        StartCoroutine(useC());

        yield return new WaitForSeconds(0.1f);
        // Hands
        tempValue = LoadScore2("myHandsPos");
        StartCoroutine(useC());

        yield return new WaitForSeconds(0.1f);
        // Check bonus - dmg 1
        myDMG += (bonus1 * 3);
        if (myCore1 == 1) { myDMG += myCoreC1; }
        if (myCore2 == 1) { myDMG += myCoreC2; }
        if (myCore3 == 1) { myDMG += myCoreC3; }

        // hp 2
        myAddHP += (bonus2 * 25);
        if (myCore1 == 2) { myAddHP += myCoreC1; }
        if (myCore2 == 2) { myAddHP += myCoreC2; }
        if (myCore3 == 2) { myAddHP += myCoreC3; }

        // vamp 4
        vamp+= (bonus3 * 3);
        if (myCore1 == 4) { vamp += myCoreC1; }
        if (myCore2 == 4) { vamp += myCoreC2; }
        if (myCore3 == 4) { vamp += myCoreC3; }

        // limits
        limites += (bonus4 * 6);

        // MaxMP 5
        myAddMP += (bonus5 * 20);
        if (myCore1 == 5) { myAddMP += myCoreC1; }
        if (myCore2 == 5) { myAddMP += myCoreC2; }
        if (myCore3 == 5) { myAddMP += myCoreC3; }
        // energyVolume is the energy pool, a base of 100 plus all added energy. For example,
        // bonus5 = 2 gives 140.
        energyVolume = myAddMP + 100;

        // skillAddDMG 3
        skillAddDMG += (bonus6 * 10);
        if (myCore1 == 3) { skillAddDMG += myCoreC1; }
        if (myCore2 == 3) { skillAddDMG += myCoreC2; }
        if (myCore3 == 3) { skillAddDMG += myCoreC3; }

        // Max HP
        myMaxHP = initialHP + myAddHP;

        // When LootMaker.menuXgame is 111, the totals go into the inventory stats panel under ui.
        // Each row shows only the added amount, prefixed with +.
        if (LootMaker.menuXgame == 111)
        {

            // Update descriptions in inventory
            GameObject attackStat = ui.transform.Find("inventory/stats/attack").gameObject;
            GameObject hpStat = ui.transform.Find("inventory/stats/hp").gameObject;
            GameObject vampStat = ui.transform.Find("inventory/stats/vamp").gameObject;
            GameObject limitesStat = ui.transform.Find("inventory/stats/limites").gameObject;
            GameObject mpStat = ui.transform.Find("inventory/stats/mp").gameObject;
            GameObject skillDmgStat = ui.transform.Find("inventory/stats/skill dmg").gameObject;

            attackStat.GetComponentInChildren<Text>().text = "<color=#E2FFBD>+" + myDMG.ToString() + "</color>";
            hpStat.GetComponentInChildren<Text>().text = "<color=#E2FFBD>+" + myAddHP.ToString() + "</color>";
            vampStat.GetComponentInChildren<Text>().text = "<color=#E2FFBD>+" + vamp.ToString() + "</color>";
            limitesStat.GetComponentInChildren<Text>().text = "<color=#E2FFBD>+" + limites.ToString() + "</color>";
            mpStat.GetComponentInChildren<Text>().text = "<color=#E2FFBD>+" + myAddMP.ToString() + "</color>";
            skillDmgStat.GetComponentInChildren<Text>().text = "<color=#E2FFBD>+" + skillAddDMG.ToString() + "</color>";
        }

        // When LootMaker.menuXgame is 0, the totals go into the midleJoystick panel, with one text
        // per language value (1 English, 2 Ukrainian). Any other language value leaves these texts
        // as they were.
        if (LootMaker.menuXgame == 0)
        {
            // tempDesc1 to tempDesc6 hold the per-count wording for the six bonus codes, in the
            // same order as bonus1 to bonus6.
            tempDesc1 = "+3 attack damage";
            tempDesc2 = "+25 health points";
            tempDesc3 = "Heal 3 hp per attack";
            tempDesc4 = "+6 attack damager when HP < 30%";
            tempDesc5 = "+20 energy points";
            tempDesc6 = "+10 skill damage";

            Text textAtt = midleJoystick.transform.Find("attack/count").gameObject.GetComponentInChildren<Text>();
            // The base amounts shown in front of the added values (8, 200 and 100) are fixed text
            // here and are not read from initialHP or energyVolume.
            if (language == 1) { textAtt.text = "<color=#F6F2F9>8</color><color=#E2FFBD> (+" + myDMG.ToString() + ")</color><color=#F6F2F9> attack damage</color>"; }
            if (language == 2) { textAtt.text = "<color=#F6F2F9>8</color><color=#E2FFBD> (+" + myDMG.ToString() + ")</color><color=#F6F2F9> сила атаки</color>"; }

            Text textHP = midleJoystick.transform.Find("hp/count").gameObject.GetComponentInChildren<Text>();
            if (language == 1) { textHP.text = "<color=#F6F2F9>200</color><color=#E2FFBD> (+" + myAddHP.ToString() + ")</color><color=#F6F2F9> health points</color>"; }
            if (language == 2) { textHP.text = "<color=#F6F2F9>200</color><color=#E2FFBD> (+" + myAddHP.ToString() + ")</color><color=#F6F2F9> од. здоровʼя</color>"; }

            Text textMP = midleJoystick.transform.Find("mp/count").gameObject.GetComponentInChildren<Text>();
            if (language == 1) { textMP.text = "<color=#F6F2F9>100</color><color=#E2FFBD> (+" + myAddMP.ToString() + ")</color><color=#F6F2F9> energy points</color>"; }
            if (language == 2) { textMP.text = "<color=#F6F2F9>100</color><color=#E2FFBD> (+" + myAddMP.ToString() + ")</color><color=#F6F2F9> од. енергії</color>"; }

            GameObject gSkillDmg = midleJoystick.transform.Find("skillDMG/count").gameObject;
            // The skill damage row is switched on and drawn in the bright colour only when the
            // total is positive. Otherwise only its text changes, to the dim colour, and its
            // active state is left as it was.
            if (skillAddDMG > 0)
            {
                gSkillDmg.SetActive(true);
                Text textSkillDmg = gSkillDmg.GetComponentInChildren<Text>();
                if (language == 1) { textSkillDmg.text = "<color=#E2FFBD>+" + skillAddDMG.ToString() + " skill damage</color>"; }
                if (language == 2) { textSkillDmg.text = "<color=#E2FFBD>+" + skillAddDMG.ToString() + " до шкоди від умінь</color>"; }
            }
            else
            {
                Text textSkillDmg = gSkillDmg.GetComponentInChildren<Text>();
                if (language == 1) { textSkillDmg.text = "<color=#A796B5>+" + skillAddDMG.ToString() + " skill damage</color>"; }
                if (language == 2) { textSkillDmg.text = "<color=#A796B5>+" + skillAddDMG.ToString() + " до шкоди від умінь</color>"; }
            }

            GameObject gVamp = midleJoystick.transform.Find("vamp/count").gameObject;
            // The vamp row follows the same rule: it is activated only for a positive total and
            // only recoloured otherwise.
            if (vamp > 0)
            {
                gVamp.SetActive(true);
                Text Vamp = gVamp.GetComponentInChildren<Text>();
                if (language == 1) { Vamp.text = "<color=#E2FFBD>Heal  " + vamp.ToString() + " HP per attack</color>"; }
                if (language == 2) { Vamp.text = "<color=#E2FFBD>Зцілює  " + vamp.ToString() + " оз. при атаці</color>"; }
            }
            else
            {
                Text Vamp = gVamp.GetComponentInChildren<Text>();
                if (language == 1) { Vamp.text = "<color=#A796B5>Heal " + vamp.ToString() + " HP per attack</color>"; }
                if (language == 2) { Vamp.text = "<color=#A796B5>зцілює " + vamp.ToString() + " оз. при атаці</color>"; }
            }

            GameObject gLimites = midleJoystick.transform.Find("limites/count").gameObject;
            // The limites row only changes colour with the total. SetActive is never called on it
            // here.
            if (limites > 0)
            {
                Text Limites = gLimites.GetComponentInChildren<Text>();
                if (language == 1) { Limites.text = "<color=#E2FFBD>+" + limites.ToString() + " damage when HP < 30%</color>"; }
                if (language == 2) { Limites.text = "<color=#E2FFBD>+" + limites.ToString() + " до сили при оз. < 30%</color>"; }
            }
            else
            {
                Text Limites = gLimites.GetComponentInChildren<Text>();
                if (language == 1) { Limites.text = "<color=#A796B5>+" + limites.ToString() + " damage when HP < 30%</color>"; }
                if (language == 2) { Limites.text = "<color=#A796B5>+" + limites.ToString() + " до сили при оз. < 30%</color>"; }
            }

        }


        yield return new WaitForSeconds(0.1f);
        // Clearing useCheck after one last wait allows language changes again.
        useCheck = 0;

    }

    /// <summary>
    /// Handles one equipment slot, whose number useX has placed in tempValue. It builds that slot's
    /// five cell keys, so a slot number of 7 gives "cell7c" to "cell7g", and loads them with
    /// LoadScore2. It adds the slot's main value to damage or health and counts its three bonus
    /// codes. It also reloads the three core types and core values on every call, so useX always
    /// sums the latest saved cores.
    /// </summary>
    IEnumerator useC()
    {
        yield return new WaitForSeconds(0.0f);
        string tempWord1 = "cell" + tempValue.ToString() + "c";
        string tempWord2 = "cell" + tempValue.ToString() + "d";
        string tempWord3 = "cell" + tempValue.ToString() + "e";
        string tempWord4 = "cell" + tempValue.ToString() + "f";
        string tempWord5 = "cell" + tempValue.ToString() + "g";

        myCore1 = LoadScore2("myCore1");
        myCore2 = LoadScore2("myCore2");
        myCore3 = LoadScore2("myCore3");

        myCoreC1 = LoadScore2("myCoreC1");
        myCoreC2 = LoadScore2("myCoreC2");
        myCoreC3 = LoadScore2("myCoreC3");

        tempCellc = LoadScore2(tempWord1);
        tempCelld = LoadScore2(tempWord2);
        tempCelle = LoadScore2(tempWord3);
        tempItype = LoadScore2(tempWord4);
        tempCellg = LoadScore2(tempWord5);

        // Cell f picks where cell g goes: 1 adds it to damage, any value above 1 adds it to
        // health, and 0 or below adds nothing.
        if (tempItype == 1) { myDMG += tempCellg; }
        else if (tempItype > 1) { myAddHP += tempCellg; }


        // Cells c, d and e are three independent bonus codes from 1 to 6. Each matching code adds
        // one to its counter, so one item can raise the same counter up to three times, and codes
        // outside 1 to 6 are ignored.
        if (tempCellc == 1) { bonus1++; }
        if (tempCellc == 2) { bonus2++; }
        if (tempCellc == 3) { bonus3++; }
        if (tempCellc == 4) { bonus4++; }
        if (tempCellc == 5) { bonus5++; }
        if (tempCellc == 6) { bonus6++; }

        if (tempCelld == 1) { bonus1++; }
        if (tempCelld == 2) { bonus2++; }
        if (tempCelld == 3) { bonus3++; }
        if (tempCelld == 4) { bonus4++; }
        if (tempCelld == 5) { bonus5++; }
        if (tempCelld == 6) { bonus6++; }

        if (tempCelle == 1) { bonus1++; }
        if (tempCelle == 2) { bonus2++; }
        if (tempCelle == 3) { bonus3++; }
        if (tempCelle == 4) { bonus4++; }
        if (tempCelle == 5) { bonus5++; }
        if (tempCelle == 6) { bonus6++; }

    }

    /// <summary>
    /// After one yield, clears the stop flag that matches the local seat myPlace. A seat outside 1
    /// to 6 changes nothing.
    /// </summary>
    private IEnumerator myStop()
    {
        yield return new WaitForSeconds(0f);
        if (myPlace == 1) { stop1 = 0; }
        if (myPlace == 2) { stop2 = 0; }
        if (myPlace == 3) { stop3 = 0; }
        if (myPlace == 4) { stop4 = 0; }
        if (myPlace == 5) { stop5 = 0; }
        if (myPlace == 6) { stop6 = 0; }
    }

    /// <summary>
    /// Each of the three public entry points picks a child name ("s1", "s2" or "s3") and starts
    /// addSoundxC. addSoundX plays whatever name soundX already holds.
    /// </summary>
    public void addSound()
    {
        soundX = "s" + 1.ToString();
        StartCoroutine(addSoundxC());

    }

    public void addSound2()
    {
        soundX = "s" + 2.ToString();
        StartCoroutine(addSoundxC());
    }

    public void addSound3()
    {
        soundX = "s" + 3.ToString();
        StartCoroutine(addSoundxC());
    }
    public void addSoundX()
    {
        StartCoroutine(addSoundxC());
    }

    /// <summary>
    /// Spawns a copy of the sound1 prefab at this object's position and turns on its child named
    /// s2. addSound3C does the same with s3. Neither reads soundX.
    /// </summary>
    IEnumerator addSound2C()
    {
        yield return new WaitForSeconds(0f);
        Vector3 position = this.gameObject.transform.position;
        GameObject x = Instantiate(sound1, position, Quaternion.identity);

        x.SetActive(true);
        x.transform.Find("s2").gameObject.SetActive(true);
    }
    IEnumerator addSound3C()
    {
        yield return new WaitForSeconds(0f);
        Vector3 position = this.gameObject.transform.position;
        GameObject x = Instantiate(sound1, position, Quaternion.identity);

        x.SetActive(true);
        x.transform.Find("s3").gameObject.SetActive(true);
    }
    /// <summary>
    /// Spawns sound1 and activates the child named by soundX. soundX is read after the first yield,
    /// so a later assignment in the same frame decides which child plays.
    /// </summary>
    IEnumerator addSoundxC()
    {
        yield return new WaitForSeconds(0f);
        Vector3 position = this.gameObject.transform.position;
        GameObject x = Instantiate(sound1, position, Quaternion.identity);

        x.SetActive(true);
        x.transform.Find(soundX).gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens the first gift box only when iBoxCount is 5. The hero object is found by reflection on
    /// a public field named "ch" plus myPlace, so a seat without a matching public field makes
    /// GetField return null. Seats below 4 use the "iBoxUse" animation and the others use
    /// "iBoxUse2". The gift chosen earlier by picChangerGift1 is copied into iGift0, and the s10
    /// sound is played.
    /// </summary>
    public void giftUse1()
    {
        if (iBoxCount == 5)
        {
            string chx = "ch" + myPlace.ToString();
            GameObject hero = (GameObject)this.GetType().GetField(chx).GetValue(this);

            Animator tempBoxA = hero.transform.Find("Top/itemBox").gameObject.GetComponent<Animator>();
            if (myPlace < 4) { tempBoxA.Play("iBoxUse", 0, 0f); }
            else { tempBoxA.Play("iBoxUse2", 0, 0f); }

            GameObject screen = hero.transform.Find("Top/itemBox/iBonus1").gameObject;
            screen.SetActive(true);
            screen.GetComponent<Animator>().Play("iUse", 0, 0f);

            iGift0 = iGift1;

            soundX = "s" + 10.ToString();
            StartCoroutine(addSoundxC());

        }
    }

    /// <summary>
    /// Opens the second box the same way but without checking iBoxCount. It takes the item from
    /// LootMaker.chosenItem, which is the same value picChangerGift2 displays.
    /// </summary>
    public void giftUse2()
    {
        string chx = "ch" + myPlace.ToString();
        GameObject hero = (GameObject)this.GetType().GetField(chx).GetValue(this);

        Animator tempBoxA = hero.transform.Find("Top/itemBox").gameObject.GetComponent<Animator>();
        if (myPlace < 4) { tempBoxA.Play("iBoxUse", 0, 0f); }
        else { tempBoxA.Play("iBoxUse2", 0, 0f); }

        GameObject screen = hero.transform.Find("Top/itemBox/iBonus2").gameObject;
        screen.SetActive(true);
        screen.GetComponent<Animator>().Play("iUse", 0, 0f);

        iGift0 = LootMaker.chosenItem;

        soundX = "s" + 10.ToString();
        StartCoroutine(addSoundxC());
    }

    /// <summary>
    /// Third box, gated on iBoxCount being 5 like the first. It copies the value that
    /// picChangerGift3 rolled into iGift3.
    /// </summary>
    public void giftUse3()
    {
        if (iBoxCount == 5)
        {
            Debug.Log("B 3 ");
            string chx = "ch" + myPlace.ToString();
            GameObject hero = (GameObject)this.GetType().GetField(chx).GetValue(this);

            Animator tempBoxA = hero.transform.Find("Top/itemBox").gameObject.GetComponent<Animator>();

            if (myPlace < 4) { tempBoxA.Play("iBoxUse", 0, 0f); }
            else { tempBoxA.Play("iBoxUse2", 0, 0f); }

            GameObject screen = hero.transform.Find("Top/itemBox/iBonus3").gameObject;
            screen.SetActive(true);
            screen.GetComponent<Animator>().Play("iUse", 0, 0f);

            iGift0 = iGift3;
            soundX = "s" + 10.ToString();
            StartCoroutine(addSoundxC());

        }
    }

    /// <summary>
    /// Rolls the first gift with a cryptographic random generator and shows its sprite on gPic1.
    /// Four random bytes become an int; its absolute value modulo 11, plus 1, gives 1 to 11. For
    /// example, 25 gives 25 % 11 + 1 = 4, which is "yoyo". The result is kept in iGift1 for
    /// giftUse1.
    /// </summary>
    IEnumerator picChangerGift1()
    {
        yield return new WaitForSeconds(0f);

        using (RNGCryptoServiceProvider RNG = new RNGCryptoServiceProvider())
        {
            int range = 11 - 1 + 1;
            byte[] SomeNumbers = new byte[4];
            RNG.GetBytes(SomeNumbers);

            int CryptoNum = (Mathf.Abs(BitConverter.ToInt32(SomeNumbers, 0)) % range) + 1;
            Debug.Log("GgChanger1: " + CryptoNum.ToString());
            iGift1 = CryptoNum;

            SpriteRenderer image = gPic1.GetComponent<SpriteRenderer>();

            if (CryptoNum == 1) { image.sprite = Resources.Load<Sprite>("chip"); }
            if (CryptoNum == 2) { image.sprite = Resources.Load<Sprite>("gear"); }
            if (CryptoNum == 3) { image.sprite = Resources.Load<Sprite>("knife"); }
            if (CryptoNum == 4) { image.sprite = Resources.Load<Sprite>("yoyo"); }
            if (CryptoNum == 5) { image.sprite = Resources.Load<Sprite>("heart"); }
            if (CryptoNum == 6) { image.sprite = Resources.Load<Sprite>("drainer"); }
            if (CryptoNum == 7) { image.sprite = Resources.Load<Sprite>("cocktail"); }
            if (CryptoNum == 8) { image.sprite = Resources.Load<Sprite>("JumpBattery"); }
            if (CryptoNum == 9) { image.sprite = Resources.Load<Sprite>("voodoo"); }
            if (CryptoNum == 10) { image.sprite = Resources.Load<Sprite>("drone"); }
            if (CryptoNum == 11) { image.sprite = Resources.Load<Sprite>("zombie"); }
            if (CryptoNum == 12) { image.sprite = Resources.Load<Sprite>("bug"); }
        }
    }

    /// <summary>
    /// Shows LootMaker.chosenItem's sprite on gPic3 with the same number-to-sprite table. It rolls
    /// nothing and stores nothing.
    /// </summary>
    IEnumerator picChangerGift2()
    {
        yield return new WaitForSeconds(0f);
        int CryptoNum = LootMaker.chosenItem;

        SpriteRenderer image = gPic3.GetComponent<SpriteRenderer>();

        if (CryptoNum == 1) { image.sprite = Resources.Load<Sprite>("chip"); }
        if (CryptoNum == 2) { image.sprite = Resources.Load<Sprite>("gear"); }
        if (CryptoNum == 3) { image.sprite = Resources.Load<Sprite>("knife"); }
        if (CryptoNum == 4) { image.sprite = Resources.Load<Sprite>("yoyo"); }
        if (CryptoNum == 5) { image.sprite = Resources.Load<Sprite>("heart"); }
        if (CryptoNum == 6) { image.sprite = Resources.Load<Sprite>("drainer"); }
        if (CryptoNum == 7) { image.sprite = Resources.Load<Sprite>("cocktail"); }
        if (CryptoNum == 8) { image.sprite = Resources.Load<Sprite>("JumpBattery"); }
        if (CryptoNum == 9) { image.sprite = Resources.Load<Sprite>("voodoo"); }
        if (CryptoNum == 10) { image.sprite = Resources.Load<Sprite>("drone"); }
        if (CryptoNum == 11) { image.sprite = Resources.Load<Sprite>("zombie"); }
        if (CryptoNum == 12) { image.sprite = Resources.Load<Sprite>("bug"); }
    }

    /// <summary>
    /// Same roll as picChangerGift1, but the result goes into iGift3 and the sprite onto gPic2.
    /// giftUse3 later reads iGift3.
    /// </summary>
    IEnumerator picChangerGift3()
    {
        yield return new WaitForSeconds(0f);

        using (RNGCryptoServiceProvider RNG = new RNGCryptoServiceProvider())
        {
            int range = 11 - 1 + 1;
            byte[] SomeNumbers = new byte[4];
            RNG.GetBytes(SomeNumbers);

            int CryptoNum = (Mathf.Abs(BitConverter.ToInt32(SomeNumbers, 0)) % range) + 1;
            Debug.Log("GgChanger2: " + CryptoNum.ToString());
            iGift3 = CryptoNum;

            SpriteRenderer image = gPic2.GetComponent<SpriteRenderer>();

            if (CryptoNum == 1) { image.sprite = Resources.Load<Sprite>("chip"); }
            if (CryptoNum == 2) { image.sprite = Resources.Load<Sprite>("gear"); }
            if (CryptoNum == 3) { image.sprite = Resources.Load<Sprite>("knife"); }
            if (CryptoNum == 4) { image.sprite = Resources.Load<Sprite>("yoyo"); }
            if (CryptoNum == 5) { image.sprite = Resources.Load<Sprite>("heart"); }
            if (CryptoNum == 6) { image.sprite = Resources.Load<Sprite>("drainer"); }
            if (CryptoNum == 7) { image.sprite = Resources.Load<Sprite>("cocktail"); }
            if (CryptoNum == 8) { image.sprite = Resources.Load<Sprite>("JumpBattery"); }
            if (CryptoNum == 9) { image.sprite = Resources.Load<Sprite>("voodoo"); }
            if (CryptoNum == 10) { image.sprite = Resources.Load<Sprite>("drone"); }
            if (CryptoNum == 11) { image.sprite = Resources.Load<Sprite>("zombie"); }
            if (CryptoNum == 12) { image.sprite = Resources.Load<Sprite>("bug"); }
        }
    }

    /// <summary>
    /// Switches to Ukrainian (language 2), saves it under key "L" and starts Ldescs, but only if
    /// the language actually changes and useX is not running. Whether or not it switched, it then
    /// dims the use and destroy buttons to half alpha, sets UCheck and DCheck to 1 and clears
    /// tempCella.
    /// </summary>
    public void languageUA()
    {
        if (language != 2 && useCheck == 0)
        {
            language = 2;
            SaveScore2("L", language);
            StartCoroutine(Ldescs());
        }

       
        Image useBButton = useB.GetComponent<Image>();
        Color buttonColor = useBButton.color;
        buttonColor.a = 0.5f;
        useBButton.color = buttonColor;
        Image destrBButton = destrB.GetComponent<Image>();
        Color buttonColor2 = destrBButton.color;
        buttonColor2.a = 0.5f;
        destrBButton.color = buttonColor2;
        UCheck = 1;
        DCheck = 1;
        tempCella = 0;
    }

    /// <summary>
    /// English counterpart of languageUA with language 1. It has the same useCheck gate and the
    /// same button and selection reset afterwards.
    /// </summary>
    public void languageEN()
    {

        if (language != 1 && useCheck == 0)
        {
            language = 1;
            SaveScore2("L", language);
            StartCoroutine(Ldescs());
        }

      
        Image useBButton = useB.GetComponent<Image>();
        Color buttonColor = useBButton.color;
        buttonColor.a = 0.5f;
        useBButton.color = buttonColor;
        Image destrBButton = destrB.GetComponent<Image>();
        Color buttonColor2 = destrBButton.color;
        buttonColor2.a = 0.5f;
        destrBButton.color = buttonColor2;
        UCheck = 1;
        DCheck = 1;
        tempCella = 0;
    }


    /// <summary>
    /// Rerolls the visible finds: it plays the reroll animation, hides every child under newMain's
    /// "finds", then shows one gear, one chip and one hand. The three picks are made separately, so
    /// they can share an index.
    /// </summary>
    IEnumerator findsResp()
    {
        yield return new WaitForSeconds(0f);
        int tempLength = 8;
        GameObject respR = ui.transform.Find("joystick 3/finds reroll/pic").gameObject;
        respR.GetComponent<Animator>().Play("findsR", 0, 0f);

        foreach (Transform child in newMain.transform.Find("finds").gameObject.transform)
        {
            child.gameObject.SetActive(false);
        }

        // range2 is 8, so each pick below gives an index from 1 to 8 and expects children named
        // gear1 to gear8, chip1 to chip8 and hand1 to hand8.
        int range2 = tempLength - 1 + 1;

        using (RNGCryptoServiceProvider RNG2 = new RNGCryptoServiceProvider())
        {
            byte[] SomeNumbers2 = new byte[4];
            RNG2.GetBytes(SomeNumbers2);


            int CryptoNum2 = (Mathf.Abs(BitConverter.ToInt32(SomeNumbers2, 0)) % range2) + 1;

            // Find returns null when the named child is missing, and then .gameObject throws.
            // Every index from 1 to 8 therefore needs a matching child.
            GameObject gearFind = newMain.transform.Find("finds/gear" + CryptoNum2.ToString()).gameObject;
            gearFind.SetActive(true);
            gearFind.GetComponent<Image>().enabled = true;
        }

        using (RNGCryptoServiceProvider RNG3 = new RNGCryptoServiceProvider())
        {
            byte[] SomeNumbers3 = new byte[4];
            RNG3.GetBytes(SomeNumbers3);


            int CryptoNum3 = (Mathf.Abs(BitConverter.ToInt32(SomeNumbers3, 0)) % range2) + 1;

            GameObject chipFind = newMain.transform.Find("finds/chip" + CryptoNum3.ToString()).gameObject;
            chipFind.SetActive(true);
            chipFind.GetComponent<Image>().enabled = true;
        }

        using (RNGCryptoServiceProvider RNG4 = new RNGCryptoServiceProvider())
        {
            byte[] SomeNumbers4 = new byte[4];
            RNG4.GetBytes(SomeNumbers4);

            int CryptoNum4 = (Mathf.Abs(BitConverter.ToInt32(SomeNumbers4, 0)) % range2) + 1;

            GameObject handFind = newMain.transform.Find("finds/hand" + CryptoNum4.ToString()).gameObject;
            handFind.SetActive(true);
            handFind.GetComponent<Image>().enabled = true;
        }
    }

    #region RPC
    /// <summary>
    /// Photon RPC targets. Each positionN stores the received X value for seat N in its own field,
    /// X1 to X6, and has no other effect.
    /// </summary>
    [PunRPC]
    void position1(float tempX)
    {
        X1 = tempX;
    }
    [PunRPC]
    void position2(float tempX)
    {
        X2 = tempX;
    }
    [PunRPC]
    void position3(float tempX)
    {
        X3 = tempX;
    }
    [PunRPC]
    void position4(float tempX)
    {
        X4 = tempX;
    }
    [PunRPC]
    void position5(float tempX)
    {
        X5 = tempX;
    }
    [PunRPC]
    void position6(float tempX)
    {
        X6 = tempX;
    }

    #endregion
}
