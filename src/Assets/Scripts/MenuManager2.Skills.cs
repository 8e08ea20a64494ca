/*
 * Runs the local player's two equipped skills in a Photon match, along with the menu that picks
 * and describes them. Slot-one skills (skill1, skill2, skill3) spend s1MP and slot-two skills
 * (skill4, skill5, skill6) spend s2MP. The coroutines other than skill4 publish an animation name
 * in the room properties under "A" plus myPlace, send a "legs" RPC to all clients, subtract the
 * cost, and set moveChecker to 0 and skillStop to 2. Several lookups build a static field name
 * from myPlace, myChar or a skill number and read it by reflection, so a rename or type change
 * there fails only at run time. Bskill1 and Bskill2 swap the stats panel for a description panel
 * and their "x" versions swap it back, while skill1C and skill2C restyle the pickers from the
 * saved choices that skillsCells1 writes.
 */
using System.Collections;
using System.Collections.Generic;
using Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Firebase;
using Firebase.Database;
using ExitGames.Client.Photon;

public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Slot-one attack. After one yield it reads jumpCheck plus myPlace by reflection and fires
    /// only while that value is 0 and energy covers s1MP. For ints, currentEnergy &gt; s1MP - 1
    /// means currentEnergy &gt;= s1MP: with s1MP 20, energy 20 passes and 19 does not.
    /// </summary>
    IEnumerator skill1()
    {

        yield return new WaitForSeconds(0);
        // GetField returns null when no public field has that name, so a myPlace outside 1 to 6
        // ends the coroutine with a NullReferenceException. The (int) unboxing cast also requires
        // the field to stay an int.
        int jumpCheck = (int)typeof(MenuManager2).GetField("jumpCheck" + myPlace.ToString()).GetValue(null);
        if (currentEnergy > s1MP - 1 && jumpCheck==0)
        {
            // A second yield and energy check follow, so the cast stops if currentEnergy fell
            // below the cost in the meantime. The jump value is not read again here.
            yield return new WaitForSeconds(0);
        if (currentEnergy > s1MP - 1)
        {
            shootCount=0;
           string animKey="A" + myPlace.ToString();
            string animName="BossShootNext1";
            // Photon synchronises room custom properties to every client in the room, so setting
            // key "A2" to "BossShootNext1" tells all clients which animation place 2 is to play.
            ExitGames.Client.Photon.Hashtable moveHash = new ExitGames.Client.Photon.Hashtable();
                        moveHash[animKey] = animName;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(moveHash);

            // The cost is taken after the broadcast: with 35 energy and s1MP 20, 15 remains.
            currentEnergy = currentEnergy - s1MP;
            moveChecker = 0;
            skillStop = 2;
            tempParameter = 0;
            tempN = legsxA;
            // tempN is loaded from legsxA just before the call so the RPC carries that name.
            // RpcTarget.All also runs "legs" on this client.
            photonView.RPC("legs", RpcTarget.All, tempMe, tempParameter, tempN);
            // Restarts "target2" from time 0 on layer 0 of the caster's front sight; this plays
            // only on this client and is not sent over the network.
            newMain.transform.Find("char" + myPlace.ToString()).gameObject.transform.Find("front sight").gameObject.GetComponent<Animator>().Play("target2", 0, 0f);
        }
        }
    }
    
    /// <summary>
    /// Slot-two buff. After one yield, if energy covers s2MP it sends parameters(6, 2, myPlace) to
    /// all clients, pays the cost, and schedules shieldBuff to send parameters(6, 0, myPlace) six
    /// seconds later. It has no second energy check and sends no animation or "legs" RPC.
    /// </summary>
    IEnumerator skill4()
    {

        yield return new WaitForSeconds(0);
        if (currentEnergy > s2MP - 1)
        {
            tempParameter = 6;
            tempMe = myPlace;
            tValue = 2;
            photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);

            currentEnergy = currentEnergy - s2MP;
            // speedBcheck counts scheduled resets. Once it reaches 100, no further shieldBuff is
            // started and the counter stops growing.
            if (speedBcheck != 100)
            {
                StartCoroutine(shieldBuff());
                speedBcheck++;
            }
        }


        // This log line runs whether or not the skill fired.
        Debug.Log("яяяяяяяяяяяяяязззззззббббб ");
    }


    /// <summary>
    /// Slot-one attack with the same double energy check as skill1 but no jump test. It broadcasts
    /// "char2attack2" and sets tempMe to myPlace before the "legs" RPC.
    /// </summary>
    IEnumerator skill2()
    {

        yield return new WaitForSeconds(0);
        if (currentEnergy > s1MP - 1)
        {

            yield return new WaitForSeconds(0);
            if (currentEnergy > s1MP - 1)
            {

                string animKey="A" + myPlace.ToString();
                string animName="char2attack2";
                ExitGames.Client.Photon.Hashtable moveHash = new ExitGames.Client.Photon.Hashtable();
                        moveHash[animKey] = animName;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(moveHash);
                tempMe = myPlace;
                tempParameter = 0;
                tempN = legsxA;
                photonView.RPC("legs", RpcTarget.All, tempMe, tempParameter, tempN);
                currentEnergy = currentEnergy - s1MP;
                moveChecker = 0;
                skillStop = 2;
            }
        }
        // Logged on every run, including when energy was too low.
        Debug.Log("22222222222222222x ");
    }
    /// <summary>
    /// Rush skill: it pays s2MP and broadcasts "char2rush", then 0.1 s later moves the caster 3
    /// units along x through the RPC named "position" plus myPlace.
    /// </summary>
    IEnumerator skill5()
    {

        yield return new WaitForSeconds(0);
        if (currentEnergy > s2MP - 1)
        {

            yield return new WaitForSeconds(0);
            if (currentEnergy > s2MP - 1 )
            {
                // tempX and tempD are locals that hide the instance fields of the same names, so
                // those fields are untouched. This first X value is replaced before use, while
                // tempD, read now, fixes the direction at the moment of casting.
                float tempX = (float)typeof(MenuManager2).GetField("X" + myPlace.ToString()).GetValue(null);
                float tempD = (float)typeof(MenuManager2).GetField("D" + myPlace.ToString()).GetValue(null);
                string animKey="A" + myPlace.ToString();
                string animName="char2rush";
                ExitGames.Client.Photon.Hashtable moveHash = new ExitGames.Client.Photon.Hashtable();
                        moveHash[animKey] = animName;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(moveHash);
                tempMe = myPlace;
                tempParameter = 0;
                tempN = legsxA;
                photonView.RPC("legs", RpcTarget.All, tempMe, tempParameter, tempN);
                currentEnergy = currentEnergy - s2MP;
                moveChecker = 0;
                skillStop = 2;
                // X is read again after the wait so that movement during the 0.1 s is kept. With
                // X1 at 10 and D1 at 0, "position1" receives 13; with any nonzero D1 it receives
                // 7.
                yield return new WaitForSeconds(0.1f);
                if (tempD == 0)
                {
                    tempX = (float)typeof(MenuManager2).GetField("X" + myPlace.ToString()).GetValue(null);
                    tempX = tempX + 3;
                    // Photon resolves the RPC by this composed method name on each client, so each
                    // place number needs its own "position" method taking a float.
                    photonView.RPC("position" + myPlace.ToString(), RpcTarget.All, tempX);
                }
                else
                {
                    
                    tempX = (float)typeof(MenuManager2).GetField("X" + myPlace.ToString()).GetValue(null);
                    tempX = tempX - 3;
               photonView.RPC("position" + myPlace.ToString(), RpcTarget.All, tempX);
                    
                }
            }
        }

    }

    /// <summary>
    /// Toxic bomb. It needs energy for s1MP and toxicBombCheck at 0, tested only in the inner
    /// check. Setting toxicBombCheck to 1 then blocks further casts, and the target4 preview in
    /// skillTarget1, while it stays 1.
    /// </summary>
    IEnumerator skill3()
    {

        yield return new WaitForSeconds(0);
        if (currentEnergy > s1MP - 1)
        {

            yield return new WaitForSeconds(0);
            if (currentEnergy > s1MP - 1 && toxicBombCheck == 0)
            {
                targetCheck = 2;
                toxicBombCheck = 1;
            // The path with slashes makes Find walk child names level by level, from "char" plus
            // myPlace to "front sight" to "next".
            GameObject point = newMain.transform.Find("point" + myPlace.ToString()).gameObject;
            GameObject bs = newMain.transform.Find("char" + myPlace.ToString() + "/front sight/next").gameObject; 
            newMain.transform.Find("char" + myPlace.ToString() + "/front sight").gameObject.GetComponent<Animator>().Play("target5");
            // The marker has to be moved here, before toxicBx and toxicBy are read below, because
            // they copy its position.
            point.transform.position = bs.transform.position;
            point.GetComponent<SpriteRenderer>().enabled = true;

            string animKey="A" + myPlace.ToString();
            string animName="MageSpell2";
            ExitGames.Client.Photon.Hashtable moveHash = new ExitGames.Client.Photon.Hashtable();
                        moveHash[animKey] = animName;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(moveHash);
            tempMe = myPlace;
                tempParameter = 0;
                tempN = legsxA;
                photonView.RPC("legs", RpcTarget.All, tempMe, tempParameter, tempN);
                currentEnergy = currentEnergy - s1MP;
                moveChecker = 0;
                skillStop = 2;

            toxicBx = point.transform.position.x;
            toxicBy = point.transform.position.y;

            tValue=myPlace;

                // Every client, including this one, receives the marker's x and y and the caster's
                // place through "toxicB".
                photonView.RPC("toxicB", RpcTarget.All, toxicBx, toxicBy, tValue);

            }
        }
        Debug.Log("1111111111111111111111x ");
    }
    /// <summary>
    /// Slot-two spell with the same double check and bookkeeping as the others, broadcasting
    /// "MageSpell"; it sends no position or target data of its own.
    /// </summary>
    IEnumerator skill6()
    {

        yield return new WaitForSeconds(0);
        if (currentEnergy > s2MP - 1)
        {

            yield return new WaitForSeconds(0);
            if (currentEnergy > s2MP - 1)
            {
                
                string animKey="A" + myPlace.ToString();
            string animName="MageSpell";
            ExitGames.Client.Photon.Hashtable moveHash = new ExitGames.Client.Photon.Hashtable();
                        moveHash[animKey] = animName;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(moveHash);
            

                tempMe = myPlace;
                tempParameter = 0;
                tempN = legsxA;
                photonView.RPC("legs", RpcTarget.All, tempMe, tempParameter, tempN);
                currentEnergy = currentEnergy - s2MP;
                moveChecker = 0;
                skillStop = 2;
            }
        }

    }



    /// <summary>
    /// Local aim preview. Character 3 shows "target4" only when skill3 could fire now (energy for
    /// s1MP and toxicBombCheck at 0); myChar 233 shows "target3".
    /// </summary>
    public void skillTarget1()
    {
        if (myChar == 3 && currentEnergy > s1MP - 1 && toxicBombCheck == 0)
        {
            newMain.transform.Find("char" + myPlace.ToString()).gameObject.transform.Find("front sight").gameObject.GetComponent<Animator>().Play("target4", 0, 0f);
        }
        if (myChar == 233)
        {
            newMain.transform.Find("char" + myPlace.ToString()).gameObject.transform.Find("front sight").gameObject.GetComponent<Animator>().Play("target3", 0, 0f);
        }
    }
    /// <summary>
    /// Starts skillTargetC and returns at once; the lookup happens 0.2 s later.
    /// </summary>
    public void skillTarget0()
    {
        StartCoroutine(skillTargetC());

    }
    /// <summary>
    /// If "char" plus myPlace or its "front sight" child is missing, Find returns null and the
    /// coroutine stops with an exception.
    /// </summary>
    IEnumerator skillTargetC()
    {
        yield return new WaitForSeconds(0.2f);
        GameObject targetSprite = newMain.transform.Find("char" + myPlace.ToString()).gameObject.transform.Find("front sight").gameObject;
        if (myChar == 1 )
        {
            Animator sAnimator = targetSprite.GetComponent<Animator>();
        }
    }

    //speed buff
    IEnumerator speedBuff()
    {
        // Ten seconds after starting, it adds one to speedBcheck2. Only when that equals
        // speedBcheck does it set room property "buff" plus myPlace to 0 and send parameters(6, 0,
        // myPlace). It shares both counters with shieldBuff.
        yield return new WaitForSeconds(10f);
        speedBcheck2++;
        if (speedBcheck2 == speedBcheck)
        {
            string buff = "buff" + myPlace.ToString();      
            ExitGames.Client.Photon.Hashtable moveHash2 = new ExitGames.Client.Photon.Hashtable();
                        moveHash2[buff] = 0;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(moveHash2);
            photonView.RPC("parameters", RpcTarget.All, 6, 0, myPlace);
        }
    }
    //shield buff
    IEnumerator shieldBuff()
    {
        // Same counter scheme over six seconds. Starting from equal counters, casts at 0 s and 4 s
        // raise speedBcheck by 2. At 6 s speedBcheck2 has risen by 1 and nothing happens; at 10 s
        // the two match again and the shield value is sent back to 0.
        yield return new WaitForSeconds(6f);
        speedBcheck2++;
        if (speedBcheck2 == speedBcheck)
        {
            tempParameter = 6;
            tempMe = myPlace;
            tValue = 0;
            photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
        }
    }
    //root buff
    IEnumerator rootBuff()
    {
        // Three-second version with rootCheck1 counting starts and rootCheck2 counting finishes.
        // The matching finish clears rootCheck0 and the "buff" plus myPlace property but sends no
        // parameters RPC.
        yield return new WaitForSeconds(3f);
        rootCheck2++;
        if (rootCheck2 == rootCheck1)
        {
            string buff = "buff" + myPlace.ToString();
            rootCheck0 = 0;
            ExitGames.Client.Photon.Hashtable moveHash2 = new ExitGames.Client.Photon.Hashtable();
                        moveHash2[buff] = 0;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(moveHash2);
        }
    }




    /// <summary>
    /// Opens the slot-one description. It hides the six stat children of midleJoystick, shows
    /// skillDesc, and shrinks the skill1 icon to 80 % of "base" (100 by 100 becomes 80 by 80). It
    /// also sets pressedS1, clears pressedS2, hides skillsPlate2 and plays sound "s1".
    /// </summary>
    public void Bskill1()
    {
        skillDesc = "";
        sPlateCheck = 1;
        midleJoystick.transform.Find("attack").gameObject.SetActive(false);
        midleJoystick.transform.Find("hp").gameObject.SetActive(false);
        midleJoystick.transform.Find("mp").gameObject.SetActive(false);
        midleJoystick.transform.Find("skillDMG").gameObject.SetActive(false);
        midleJoystick.transform.Find("vamp").gameObject.SetActive(false);
        midleJoystick.transform.Find("limites").gameObject.SetActive(false);
        GameObject sDesc = midleJoystick.transform.Find("skillDesc").gameObject;
        sDesc.SetActive(true);
        string skillDescX="skillDesc" + myChar.ToString();
        // The text comes from skillDesc plus myChar here, while Bskill2 uses myChar plus 3, so
        // myChar 2 shows skillDesc2 for slot one and skillDesc5 for slot two. With fields
        // skillDesc1 to skillDesc6, a myChar above 3 fails in Bskill2 and one above 6 fails here.
        string skillDescY=(string)typeof(MenuManager2).GetField(skillDescX).GetValue(null);
        Debug.Log("xxx: " + skillDescY);
        sDesc.GetComponentInChildren<Text>().text = skillDescY;
        pressedS2 = 0;
        RectTransform baseSizes = midleJoystick.transform.Find("base").gameObject.GetComponent<Image>().GetComponent<RectTransform>();
        GameObject sI1 = midleJoystick.transform.Find("skill1").gameObject;
        Image sM1 = sI1.GetComponent<Image>();
        Color sC1 = sM1.color;
        sC1.a = 1f;
        sM1.color = sC1;
                sI1.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
                pressedS1 = 1;

        skillsPlate2.SetActive(false);

        // soundX is set before addSoundxC starts because that coroutine takes no argument;
        // 1.ToString() makes it "s1".
        soundX = "s" + 1.ToString();
        StartCoroutine(addSoundxC());

    }
    /// <summary>
    /// Closes the slot-one description: hides skillsPlate1 and skillDesc, shows the stat children
    /// again, returns skill1 to full base size, and clears both pressed flags.
    /// </summary>
    public void Bskill1x()
    {
        skillDesc = "";

        skillsPlate1.SetActive(false);
        sPlateCheck = 0;
        midleJoystick.transform.Find("skillDesc").gameObject.SetActive(false);
        midleJoystick.transform.Find("attack").gameObject.SetActive(true);
        midleJoystick.transform.Find("hp").gameObject.SetActive(true);
        midleJoystick.transform.Find("mp").gameObject.SetActive(true);
        midleJoystick.transform.Find("skillDMG").gameObject.SetActive(true);
        midleJoystick.transform.Find("vamp").gameObject.SetActive(true);
        midleJoystick.transform.Find("limites").gameObject.SetActive(true);

        pressedS2 = 0;
        RectTransform baseSizes = midleJoystick.transform.Find("base").gameObject.GetComponent<Image>().GetComponent<RectTransform>();
        GameObject sI1 = midleJoystick.transform.Find("skill1").gameObject;
        Image sM1 = sI1.GetComponent<Image>();

        Color sC = sM1.color;
        sC.a = 1f;
        sM1.color = sC;
        sI1.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 1f, baseSizes.sizeDelta.y * 1f);
        pressedS1 = 0;

    }

    /// <summary>
    /// Slot-two counterpart of Bskill1, using the skill2 icon and skillDesc plus (myChar + 3); it
    /// leaves both skill plates as they are.
    /// </summary>
    public void Bskill2()
    {
        skillDesc = "";
        sPlateCheck = 1;
        midleJoystick.transform.Find("attack").gameObject.SetActive(false);
        midleJoystick.transform.Find("hp").gameObject.SetActive(false);
        midleJoystick.transform.Find("mp").gameObject.SetActive(false);
        midleJoystick.transform.Find("skillDMG").gameObject.SetActive(false);
        midleJoystick.transform.Find("vamp").gameObject.SetActive(false);
        midleJoystick.transform.Find("limites").gameObject.SetActive(false);
        GameObject sDesc = midleJoystick.transform.Find("skillDesc").gameObject;
        sDesc.SetActive(true);
        string skillDescX="skillDesc" + (myChar + 3).ToString();
        string skillDescY=(string)typeof(MenuManager2).GetField(skillDescX).GetValue(null);
        Debug.Log("xxx: " + skillDescY);
        sDesc.GetComponentInChildren<Text>().text = skillDescY;                
        pressedS1 = 0;
        RectTransform baseSizes = midleJoystick.transform.Find("base").gameObject.GetComponent<Image>().GetComponent<RectTransform>();
        GameObject sI1 = midleJoystick.transform.Find("skill2").gameObject;
        Image sM1 = sI1.GetComponent<Image>();
        Color sC1 = sM1.color;
        sC1.a = 1f;
        sM1.color = sC1;
                sI1.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
                pressedS2 = 1;
        soundX = "s" + 1.ToString();
        StartCoroutine(addSoundxC());
    }
    /// <summary>
    /// Slot-two counterpart of Bskill1x, hiding skillsPlate2 and clearing both pressed flags.
    /// </summary>
    public void Bskill2x()
    {
        skillDesc = "";

        skillsPlate2.SetActive(false);
        sPlateCheck = 0;
        midleJoystick.transform.Find("skillDesc").gameObject.SetActive(false);
        midleJoystick.transform.Find("attack").gameObject.SetActive(true);
        midleJoystick.transform.Find("hp").gameObject.SetActive(true);
        midleJoystick.transform.Find("mp").gameObject.SetActive(true);
        midleJoystick.transform.Find("skillDMG").gameObject.SetActive(true);
        midleJoystick.transform.Find("vamp").gameObject.SetActive(true);
        midleJoystick.transform.Find("limites").gameObject.SetActive(true);

        pressedS1 = 0;
        RectTransform baseSizes = midleJoystick.transform.Find("base").gameObject.GetComponent<Image>().GetComponent<RectTransform>();
        GameObject sI1 = midleJoystick.transform.Find("skill2").gameObject;
        Image sM1 = sI1.GetComponent<Image>();

        Color sC = sM1.color;
        sC.a = 1f;
        sM1.color = sC;
        sI1.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 1f, baseSizes.sizeDelta.y * 1f);
        pressedS2 = 0;
    }

    /// <summary>
    /// Refreshes the slot-one picker. It loads both saved choices, treats 0 as unset and stores
    /// defaults 1 and 2, then sets Bskill1's sprite from Resources "ui/skill" plus mySkill1 and the
    /// description text from skillDesc plus mySkill1. Resources.Load gives null when no such sprite
    /// exists.
    /// </summary>
    IEnumerator skill1C()
    {
        yield return new WaitForSeconds(0);

        mySkill1 = LoadScore2("mySkill1");
        if (mySkill1 == 0)
        {
            mySkill1 = 1;
            SaveScore2("mySkill1", 1);
        }
        mySkill2 = LoadScore2("mySkill2");
        if (mySkill2 == 0)
        {
            mySkill2 = 2;
            SaveScore2("mySkill2", 2);
        }
        RectTransform baseSizes = skillsPlate1.transform.Find("base").gameObject.GetComponent<Image>().GetComponent<RectTransform>();
        Image skillImage1 = midleJoystick.transform.Find("Bskill1").gameObject.GetComponent<Image>();
        string spritePath = "ui/skill" + mySkill1.ToString();
        skillImage1.sprite = Resources.Load<Sprite>(spritePath);
        Text descText = midleJoystick.transform.Find("skillDesc").gameObject.GetComponentInChildren<Text>();
        string skillDescX="skillDesc" + mySkill1.ToString();
        string skillDescY=(string)typeof(MenuManager2).GetField(skillDescX).GetValue(null);
        descText.text = skillDescY;

        // Each slot "1" to "6" other than mySkill2 is restored to full alpha at 80 % size.
        if (mySkill2 != 1)
        {
            GameObject slot = skillsPlate1.transform.Find("1").gameObject;
            Image slotImage = slot.GetComponent<Image>();

            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }




        if (mySkill2 != 2)
        {
            GameObject slot = skillsPlate1.transform.Find("2").gameObject;
            Image slotImage = slot.GetComponent<Image>();

            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }




        if (mySkill2 != 3)
        {
            GameObject slot = skillsPlate1.transform.Find("3").gameObject;
            Image slotImage = slot.GetComponent<Image>();

            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }




        if (mySkill2 != 4)
        {
            GameObject slot = skillsPlate1.transform.Find("4").gameObject;
            Image slotImage = slot.GetComponent<Image>();
            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }

        if (mySkill2 != 5)
        {
            GameObject slot = skillsPlate1.transform.Find("5").gameObject;
            Image slotImage = slot.GetComponent<Image>();

            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }
        if (mySkill2 != 6)
        {
            GameObject slot = skillsPlate1.transform.Find("6").gameObject;
            Image slotImage = slot.GetComponent<Image>();
            

            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }




        // Both chosen slots are dimmed to alpha 0.5 at 60 % size afterwards, which also overrides
        // the restore just applied to mySkill1's slot. With mySkill1 3 and mySkill2 2, slots 1, 4,
        // 5 and 6 end bright and slots 2 and 3 dimmed. A choice outside 1 to 6 has no slot, and
        // this lookup throws.
        string skillZ1 = mySkill1.ToString();
        Image mSz1 = skillsPlate1.transform.Find(skillZ1).gameObject.GetComponent<Image>();
        Color sz1 = mSz1.color;
        sz1.a = 0.5f;
        mSz1.color = sz1;
        mSz1.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.6f, baseSizes.sizeDelta.y * 0.6f);



        string skillZ2 = mySkill2.ToString();
        Image mSz2 = skillsPlate1.transform.Find(skillZ2).gameObject.GetComponent<Image>();
        Color sz2 = mSz2.color;
        sz2.a = 0.5f;
        mSz2.color = sz2;
        mSz2.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.6f, baseSizes.sizeDelta.y * 0.6f);



        GameObject idSkill1 = skillsPlate1.transform.Find("itemDesc").gameObject;

    }
    /// <summary>
    /// Same as skill1C for slot two: on skillsPlate2, with Bskill2's sprite and mySkill2's
    /// description.
    /// </summary>
    IEnumerator skill2C()
    {
        yield return new WaitForSeconds(0);

        mySkill1 = LoadScore2("mySkill1");
        if (mySkill1 == 0)
        {
            mySkill1 = 1;
            SaveScore2("mySkill1", 1);
        }
        mySkill2 = LoadScore2("mySkill2");
        if (mySkill2 == 0)
        {
            mySkill2 = 2;
            SaveScore2("mySkill2", 2);
        }
        RectTransform baseSizes = skillsPlate2.transform.Find("base").gameObject.GetComponent<Image>().GetComponent<RectTransform>();
        Image skillImage2 = midleJoystick.transform.Find("Bskill2").gameObject.GetComponent<Image>();
        string spritePath = "ui/skill" + mySkill2.ToString();
        skillImage2.sprite = Resources.Load<Sprite>(spritePath);
        Text descText = midleJoystick.transform.Find("skillDesc").gameObject.GetComponentInChildren<Text>();
        string skillDescX="skillDesc" + mySkill2.ToString();
        string skillDescY=(string)typeof(MenuManager2).GetField(skillDescX).GetValue(null);
        descText.text = skillDescY;

        if (mySkill2 != 1)
        {
            GameObject slot = skillsPlate2.transform.Find("1").gameObject;
            Image slotImage = slot.GetComponent<Image>();

            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }




        if (mySkill2 != 2)
        {
            GameObject slot = skillsPlate2.transform.Find("2").gameObject;
            Image slotImage = slot.GetComponent<Image>();

            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }




        if (mySkill2 != 3)
        {
            GameObject slot = skillsPlate2.transform.Find("3").gameObject;
            Image slotImage = slot.GetComponent<Image>();

            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }




        if (mySkill2 != 4)
        {
            GameObject slot = skillsPlate2.transform.Find("4").gameObject;
            Image slotImage = slot.GetComponent<Image>();
            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }

        if (mySkill2 != 5)
        {
            GameObject slot = skillsPlate2.transform.Find("5").gameObject;
            Image slotImage = slot.GetComponent<Image>();

            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }
        if (mySkill2 != 6)
        {
            GameObject slot = skillsPlate2.transform.Find("6").gameObject;
            Image slotImage = slot.GetComponent<Image>();


            Color slotColor = slotImage.color;
            slotColor.a = 1f;
            slotImage.color = slotColor;
            slot.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.8f, baseSizes.sizeDelta.y * 0.8f);
        }




        string skillZ1 = mySkill1.ToString();
        Image mSz1 = skillsPlate2.transform.Find(skillZ1).gameObject.GetComponent<Image>();
        Color sz1 = mSz1.color;
        sz1.a = 0.5f;
        mSz1.color = sz1;
        mSz1.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.6f, baseSizes.sizeDelta.y * 0.6f);



        string skillZ2 = mySkill2.ToString();
        Image mSz2 = skillsPlate2.transform.Find(skillZ2).gameObject.GetComponent<Image>();
        Color sz2 = mSz2.color;
        sz2.a = 0.5f;
        mSz2.color = sz2;
        mSz2.GetComponent<RectTransform>().sizeDelta = new Vector2(baseSizes.sizeDelta.x * 0.6f, baseSizes.sizeDelta.y * 0.6f);



        GameObject idSkill1 = skillsPlate2.transform.Find("itemDesc").gameObject;


    }





    /// <summary>
    /// Click handler for the slot-one picker. It plays "s1", takes the clicked object's name as the
    /// skill number, and saves it as mySkill1 unless it equals mySkill2, then redraws through
    /// skill1C. Clicking the skill already in slot two saves nothing.
    /// </summary>
    public void skillsCells1()
    {

        soundX = "s" + 1.ToString();
        StartCoroutine(addSoundxC());

        // The name must parse as an integer, or int.Parse throws FormatException. A call not
        // routed through the EventSystem leaves currentSelectedGameObject null.
        buttonName = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
        buttonNameN = int.Parse(buttonName);

        mySkill1 = LoadScore2("mySkill1");
        mySkill2 = LoadScore2("mySkill2");
        if (mySkill2 != buttonNameN)
        {

            SaveScore2("mySkill1", buttonNameN);

            StartCoroutine(skill1C());

        }
    }

}
