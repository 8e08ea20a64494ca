/*
 * Runs a repeating 0.1-second game loop coroutine on a partial MonoBehaviourPunCallbacks class,
 * plus the loot-pickup coroutines it starts. Outside a match, each tick advances an item-destroy
 * progress bar. Inside a match, each tick reads shared state from Photon room custom properties,
 * and from public static per-slot fields such as hp1..hp6, X1..X6, D1..D6 and buff1..buff6 through
 * reflection. It then updates the HUD, effects and six character slots, while the master client
 * drives two mobs and two elevators. Changes go back out through room properties and RPCs. Every
 * pickup goes through pickLoot, and lootRefresh reopens a loot box one second after its result is
 * handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using Firebase.Auth;
using Firebase.Database;
using UnityEngine.SceneManagement;


public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// The loop has no exit of its own. It ends only through StopCoroutine or StopAllCoroutines, or
    /// when the GameObject is deactivated or destroyed. Any exception thrown inside also ends it
    /// for good, for example a failed Find, a missing room property, a wrong unboxing cast or a
    /// zero max HP. Unity does not restart a coroutine that threw.
    /// </summary>
    IEnumerator tenthsecond()
    {
        while (true)
        {
            // Each wait uses scaled time, so a lower Time.timeScale slows the loop. Every step
            // size below is per tick, not per second: +5 on the destroy bar, 0.1 to 0.4 units of
            // movement, 0.1 for elevator points.
            yield return new WaitForSeconds(0.1f);
            // This branch runs outside a match (menuXgame 0) while a destroy is in progress. The
            // bar grows by 5 per tick. Starting from 0 it reaches 100 after 20 ticks, and the 21st
            // tick takes the else branch, about 2.1 seconds in all.
            if (LootMaker.menuXgame == 0 && destrCheck == 1)
            {
                if (destrLine < 100)
                {
                    destrLine += 5;
                    // ItemLine.indicator mirrors the counter, so the bar steps through 5, 10, ...
                    // up to 100.
                    ItemLine.indicator = destrLine;
                }

                else
                {
                    // destrC is started before the flags are cleared. The destroying panel is then
                    // hidden, and the counter and bar return to 0, so the next destroy starts from
                    // scratch.
                    StartCoroutine(destrC());
                    inventory.transform.Find("destroying").gameObject.SetActive(false);
                    destrCheck = 0;
                    destrLine = 0;
                    ItemLine.indicator = destrLine;
                }
            }
            // Everything from here to the end of the loop body runs only in a match (menuXgame 1).
            if (LootMaker.menuXgame == 1)
            {
                
                if (myPlace != 0)
                {
                    // This reads the local player's HP from the static field named hp plus the
                    // slot number; slot 3 reads hp3. GetField without binding flags finds public
                    // fields only, GetValue(null) requires a static field, and the cast requires a
                    // boxed int. myHP is used again further down to gate walking.
                    myHP = (int)(typeof(MenuManager2).GetField("hp" + myPlace).GetValue(null));
                    // newLoot is a one-shot request: 1 means gear, 2 chip, 3 hand. It is cleared
                    // as soon as the matching coroutine starts. Because of that, the later checks
                    // no longer match in the same tick, so at most one pickup starts per tick.
                    if (newLoot == 1)
                    {
                        StartCoroutine(gearLoot());
                        newLoot = 0;
                    }
                    if (newLoot == 2)
                    {
                        StartCoroutine(chipLoot());
                        newLoot = 0;
                    }
                    if (newLoot == 3)
                    {
                        StartCoroutine(handLoot());
                        newLoot = 0;
                    }

                    // Local death shows the lose screen, hides the HUD, and writes deathA to room
                    // key A plus slot. Every client reads that key back into A1..A6 and plays it
                    // on that slot's Animator. myPlace then becomes 0. From then on every step
                    // that needs a slot is skipped, and the coin check near the end starts
                    // losedCoin.
                    if (myHP < 1)
                    {
                        Animator animator = LoseScreen.GetComponent<Animator>();
                        // Only the Animator is null-checked. The lose screen is activated whether
                        // or not it has one.
                        if (animator != null)
                        {
                            animator.enabled = true;
                        }
                        LoseScreen.SetActive(true);
                        myUI.SetActive(false);

                        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                        set["A" + myPlace] = deathA;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                        myPlace = 0;
                    }
                    
                }
                // findsResp starts only when the counter is below 1. Setting the counter to 60
                // stops it from starting again on the following ticks until the counter is brought
                // back below 1.
                if (findsRcount < 1)
                {
                    StartCoroutine(findsResp());
                    findsRcount = 60;
                }
                // The jump counter label is rewritten every tick from jumpLimit.
                jCount.text = jumpLimit.ToString();

                // Each skill button is fully opaque when energy covers its cost and half
                // transparent otherwise. For whole-number values, currentEnergy > s1MP - 1 is the
                // same as currentEnergy >= s1MP: a cost of 30 lights up at energy 30 but not at
                // 29. The check sees this tick's energy before the clamp below.
                if(currentEnergy > s1MP - 1)
                {
                    Image skill1 = myUI.transform.Find("joystick 2/skill1").gameObject.GetComponent<Image>();
                    Color color = skill1.color;
                    color.a = 1f;
                    skill1.color = color;
                }
                else
                {
                    Image skill1 = myUI.transform.Find("joystick 2/skill1").gameObject.GetComponent<Image>();
                    Color color = skill1.color;
                    color.a = 0.5f;
                    skill1.color = color;
                }

                // The second skill button uses the same rule with cost s2MP.
                if (currentEnergy > s2MP - 1)
                {
                    Image skill2 = myUI.transform.Find("joystick 2/skill2").gameObject.GetComponent<Image>();
                    Color color = skill2.color;
                    color.a = 1f;
                    skill2.color = color;
                }
                else
                {
                    Image skill2 = myUI.transform.Find("joystick 2/skill2").gameObject.GetComponent<Image>();
                    Color color = skill2.color;
                    color.a = 0.5f;
                    skill2.color = color;
                }
                // Energy is clamped into the range 0..energyVolume. This runs after both button
                // checks, so they saw the unclamped value this tick.
                if (currentEnergy > energyVolume)
                {
                    currentEnergy = energyVolume;
                }
                if(currentEnergy < 0)
                {
                    currentEnergy = 0;
                }
                // This is the countdown badge for m1t. While m1t is positive, the badge is shown,
                // forced onto the timer0 state, and its text shows the number. Once m1t is 0 or
                // less, an active badge plays timerX instead; this code does not deactivate it.
                GameObject gObj = newMain.transform.Find("timerM1").gameObject;
                GameObject timer1 = gObj.transform.Find("timer").gameObject;
                if (m1t > 0)
                {
                    gObj.SetActive(true);
                    gObj.GetComponent<Animator>().Play("timer0");
                    timer1.GetComponentInChildren<Text>().text = m1t.ToString();
                }
                else if (gObj != null && gObj.activeSelf)
                {
                    gObj.GetComponent<Animator>().Play("timerX");
                }

                // The second badge follows the same logic, driven by m2t under timerM2.
                GameObject gObj2 = newMain.transform.Find("timerM2").gameObject;
                GameObject timer2 = gObj2.transform.Find("timer").gameObject;
                if (m2t > 0)
                {
                    gObj2.SetActive(true);
                    gObj2.GetComponent<Animator>().Play("timer0");
                    timer2.GetComponentInChildren<Text>().text = m2t.ToString();
                }
                else if (gObj2 != null && gObj2.activeSelf)
                {
                    gObj2.GetComponent<Animator>().Play("timerX");
                }


                // This is the interaction probe in front of the local character. A slot is
                // required because both the character path and the D field name are built from
                // myPlace.
                if (LootMaker.menuXgame == 1 && myPlace != 0)
                {
                    GameObject firstsight = newMain.transform.Find("char" + myPlace + "/front sight").gameObject;
                    // The static D field of this slot sets the probe offset. A positive angle,
                    // such as 180, places the probe 0.6 units toward +x of the front sight; zero
                    // or negative places it 0.6 toward -x. The probe circle has a radius of 0.3.
                    if ((float)(typeof(MenuManager2).GetField("D" + myPlace).GetValue(null)) > 0)
                    {
                        // tempD is a field, so the last offset stays set between ticks.
                        tempD = 0.6f;
                    }
                    else
                    {
                        tempD = -0.6f;
                    }
                    foreach (Collider2D col in Physics2D.OverlapCircleAll(new Vector3(firstsight.transform.position.x + tempD, firstsight.transform.position.y, firstsight.transform.position.z), 0.3f))
                    {
                        
                        // Usable objects other than the two Gubby names get their useGlow child
                        // switched on, become usedF, and raise pookCheck. When several are in
                        // range, the last one in the result array ends up as usedF. Any usable
                        // object in range, Gubby included, changes a non-zero myUse to 5. Each
                        // non-Gubby usable object must have a useGlow child, or
                        // Find(...).gameObject throws.
                        if (col.gameObject.CompareTag("usable"))
                        {
                            if(col.gameObject.name != "Gubby" && col.gameObject.name != "Gubby2")
                            {
                                GameObject useGlow = col.gameObject.transform.Find("useGlow").gameObject;
                                if (!useGlow.activeSelf)
                                {
                                    useGlow.SetActive(true);
                                }
                                if (col.gameObject.transform.Find("useGlow").gameObject.activeSelf)
                                {
                                    usedF = col.gameObject;
                                }
                                pookCheck = 1;
                            }
                            if (myUse != 0)
                            {
                                myUse = 5;
                            }

                        }
                    }
                    // When gubbyCheck is 0, the coreInv panel inside the dialogue frame is always
                    // hidden. The frame itself is cleared and closed only when masageCheck is 2
                    // and vBoxCheck is not 1.
                    if (gubbyCheck == 0)
                    {
                        if (masageCheck == 2 && vBoxCheck != 1)
                        {
                            masage.text = "";
                            newMain.transform.Find("dialogue frame 1").gameObject.SetActive(false);
                        }
                        newMain.transform.Find("dialogue frame 1/coreInv").gameObject.SetActive(false);
                    }

                }

                // Character type 3 forces mpBlock back to 0 on every tick, overriding any value
                // set between ticks.
                if (myChar == 3)
                {
                    mpBlock = 0;
                }
                // A pending hit is sent once. bulletDMG goes to all clients with the stored HP,
                // damage and target, and bbCheck is then cleared so the next tick does not send it
                // again.
                if (bbCheck == 1)
                {
                    photonView.RPC("bulletDMG", RpcTarget.All, tempHP, tempDMG, tempTarget);
                    bbCheck = 0;
                }

                // The root buff (buff value 3 in this slot's static buff field) starts rootBuff
                // only while rootCheck0 is 0. Setting rootCheck0 to 1 stops it from starting again
                // every tick until rootCheck0 returns to 0. rootCheck1 counts how many times it
                // has been started.
                if (myPlace != 0 && (int)(typeof(MenuManager2).GetField("buff" + myPlace).GetValue(null)) == 3 && rootCheck0 == 0)
                {
                    rootCheck0 = 1;
                    StartCoroutine(rootBuff());
                    rootCheck1++;
                }

                // Shield visuals follow buff1..buff6 for all six slots. Any non-zero buff, of
                // whatever kind, shows that character's shield; 0 hides it.
                if(buff1 != 0)
                {
                    newMain.transform.Find("char1/shield").gameObject.SetActive(true);
                }
                if(buff1 == 0)
                {
                    newMain.transform.Find("char1/shield").gameObject.SetActive(false);
                }
                if(buff2 != 0)
                {
                    newMain.transform.Find("char2/shield").gameObject.SetActive(true);
                }
                if(buff2 == 0)
                {
                    newMain.transform.Find("char2/shield").gameObject.SetActive(false);
                }
                if(buff3 != 0)
                {
                    newMain.transform.Find("char3/shield").gameObject.SetActive(true);
                }
                if(buff3 == 0)
                {
                    newMain.transform.Find("char3/shield").gameObject.SetActive(false);
                }
                if(buff4 != 0)
                {
                    newMain.transform.Find("char4/shield").gameObject.SetActive(true);
                }
                if(buff4 == 0)
                {
                    newMain.transform.Find("char4/shield").gameObject.SetActive(false);
                }
                if(buff5 != 0)
                {
                    newMain.transform.Find("char5/shield").gameObject.SetActive(true);
                }
                if(buff5 == 0)
                {
                    newMain.transform.Find("char5/shield").gameObject.SetActive(false);
                }
                if(buff6 != 0)
                {
                    newMain.transform.Find("char6/shield").gameObject.SetActive(true);
                }
                if(buff6 == 0)
                {
                    newMain.transform.Find("char6/shield").gameObject.SetActive(false);
                }
                

                // This is the ground probe under character 1: a circle of radius 0.2 at the bottom
                // centre of the capsule's bounds (center.y minus extents.y). jumpCheck1 becomes 0
                // as soon as a collider tagged block is found, and the loop stops there. It
                // becomes 1 if only other colliders were hit, and keeps last tick's value if
                // nothing was hit. For example, hits [other, block] give 1 and then 0.
                CapsuleCollider2D player1 = newMain.transform.Find("char1").gameObject.GetComponent<CapsuleCollider2D>();
                // The x term multiplies the extent by 0, so the probe sits exactly at the bounds'
                // centre x.
                Vector3 p1bottom = new Vector3(player1.bounds.center.x - (0 * player1.bounds.extents.x), player1.bounds.center.y - player1.bounds.extents.y, 0);
                foreach (Collider2D col in Physics2D.OverlapCircleAll(p1bottom, 0.2f))
                {

                    if (col.CompareTag("block"))
                    {
                        jumpCheck1 = 0;
                        break;
                    }
                    else
                    {
                        jumpCheck1 = 1;
                    }
                }

                // This is the same ground probe for character 2, writing jumpCheck2.
                CapsuleCollider2D player2 = newMain.transform.Find("char2").gameObject.GetComponent<CapsuleCollider2D>();
                Vector3 p2bottom = new Vector3(player2.bounds.center.x - (0 * player2.bounds.extents.x), player2.bounds.center.y - player2.bounds.extents.y, 0);
                foreach (Collider2D col in Physics2D.OverlapCircleAll(p2bottom, 0.2f))
                {

                    if (col.CompareTag("block"))
                    {
                        jumpCheck2 = 0;
                        break;
                    }
                    else
                    {
                        jumpCheck2 = 1;
                    }
                }

                // This is the same ground probe for character 3, writing jumpCheck3.
                CapsuleCollider2D player3 = newMain.transform.Find("char3").gameObject.GetComponent<CapsuleCollider2D>();
                Vector3 p3bottom = new Vector3(player3.bounds.center.x - (0 * player3.bounds.extents.x), player3.bounds.center.y - player3.bounds.extents.y, 0);
                foreach (Collider2D col in Physics2D.OverlapCircleAll(p3bottom, 0.2f))
                {

                    if (col.CompareTag("block"))
                    {
                        jumpCheck3 = 0;
                        break;
                    }
                    else
                    {
                        jumpCheck3 = 1;
                    }
                }

                // This is the same ground probe for character 4, writing jumpCheck4.
                CapsuleCollider2D player4 = newMain.transform.Find("char4").gameObject.GetComponent<CapsuleCollider2D>();
                Vector3 p4bottom = new Vector3(player4.bounds.center.x - (0 * player4.bounds.extents.x), player4.bounds.center.y - player4.bounds.extents.y, 0);
                foreach (Collider2D col in Physics2D.OverlapCircleAll(p4bottom, 0.2f))
                {

                    if (col.CompareTag("block"))
                    {
                        jumpCheck4 = 0;
                        break;
                    }
                    else
                    {
                        jumpCheck4 = 1;
                    }
                }

                // This is the same ground probe for character 5, writing jumpCheck5.
                CapsuleCollider2D player5 = newMain.transform.Find("char5").gameObject.GetComponent<CapsuleCollider2D>();
                Vector3 p5bottom = new Vector3(player5.bounds.center.x - (0 * player5.bounds.extents.x), player5.bounds.center.y - player5.bounds.extents.y, 0);
                foreach (Collider2D col in Physics2D.OverlapCircleAll(p5bottom, 0.2f))
                {

                    if (col.CompareTag("block"))
                    {
                        jumpCheck5 = 0;
                        break;
                    }
                    else
                    {
                        jumpCheck5 = 1;
                    }
                }

                // This is the same ground probe for character 6, writing jumpCheck6.
                CapsuleCollider2D player6 = newMain.transform.Find("char6").gameObject.GetComponent<CapsuleCollider2D>();
                Vector3 p6bottom = new Vector3(player6.bounds.center.x - (0 * player6.bounds.extents.x), player6.bounds.center.y - player6.bounds.extents.y, 0);
                foreach (Collider2D col in Physics2D.OverlapCircleAll(p6bottom, 0.2f))
                {

                    if (col.CompareTag("block"))
                    {
                        jumpCheck6 = 0;
                        break;
                    }
                    else
                    {
                        jumpCheck6 = 1;
                    }
                }
                // The footstep effect shows only for a grounded character (jumpCheck 0) whose M
                // flag is 1. In every other case it is hidden, so it clears in the tick the
                // character leaves the ground or its M flag changes.
                if (jumpCheck1 == 0 && M1 == 1)
                {
                    newMain.transform.Find("char1/steps").gameObject.SetActive(true);
                } else newMain.transform.Find("char1/steps").gameObject.SetActive(false);
                if (jumpCheck2 == 0 && M2 == 1)
                {
                    newMain.transform.Find("char2/steps").gameObject.SetActive(true);
                }
                else newMain.transform.Find("char2/steps").gameObject.SetActive(false);
                if (jumpCheck3 == 0 && M3 == 1)
                {
                    newMain.transform.Find("char3/steps").gameObject.SetActive(true);
                }
                else newMain.transform.Find("char3/steps").gameObject.SetActive(false);
                if (jumpCheck4 == 0 && M4 == 1)
                {
                    newMain.transform.Find("char4/steps").gameObject.SetActive(true);
                }
                else newMain.transform.Find("char4/steps").gameObject.SetActive(false);
                if (jumpCheck5 == 0 && M5 == 1)
                {
                    newMain.transform.Find("char5/steps").gameObject.SetActive(true);
                }
                else newMain.transform.Find("char5/steps").gameObject.SetActive(false);
                if (jumpCheck6 == 0 && M6 == 1)
                {
                    newMain.transform.Find("char6/steps").gameObject.SetActive(true);
                }
                else newMain.transform.Find("char6/steps").gameObject.SetActive(false);

                // HP bars are integer percentages. hp1 of 45 with maxHp1 of 120 gives 4500 / 120 =
                // 37, with the remainder dropped. Every maxHp must be non-zero, because integer
                // division by zero throws and ends this coroutine. HP above its maximum gives a
                // value over 100.
                php1.indicator = (hp1 * 100) / maxHp1;
                php2.indicator = (hp2 * 100) / maxHp2;
                php3.indicator = (hp3 * 100) / maxHp3;
                php4.indicator = (hp4 * 100) / maxHp4;
                php5.indicator = (hp5 * 100) / maxHp5;
                php6.indicator = (hp6 * 100) / maxHp6;

                // The low-health marker shows when HP is below 30% of max, computed in integers,
                // and the slot's limites value is above 0. With max 150 the threshold is 15000 /
                // 100 = 45, so HP 44 shows the marker and HP 45 does not.
                if (LootMaker.menuXgame == 1)
                {
                    if (hp1 < (maxHp1 * 30) / 100 && limites1 > 0)
                    {
                        newMain.transform.Find("char1/limites").gameObject.SetActive(true);
                    }
                    else
                    {
                        newMain.transform.Find("char1/limites").gameObject.SetActive(false);
                    }
                    if (hp2 < (maxHp2 * 30) / 100 && limites2 > 0)
                    {
                        newMain.transform.Find("char2/limites").gameObject.SetActive(true);
                    }
                    else
                    {
                        newMain.transform.Find("char2/limites").gameObject.SetActive(false);
                    }
                    if (hp3 < (maxHp3 * 30) / 100 && limites3 > 0)
                    {
                        newMain.transform.Find("char3/limites").gameObject.SetActive(true);
                    }
                    else
                    {
                        newMain.transform.Find("char3/limites").gameObject.SetActive(false);
                    }
                    if (hp4 < (maxHp4 * 30) / 100 && limites4 > 0)
                    {
                        newMain.transform.Find("char4/limites").gameObject.SetActive(true);
                    }
                    else
                    {
                        newMain.transform.Find("char4/limites").gameObject.SetActive(false);
                    }
                    if (hp5 < (maxHp5 * 30) / 100 && limites5 > 0)
                    {
                        newMain.transform.Find("char5/limites").gameObject.SetActive(true);
                    }
                    else
                    {
                        newMain.transform.Find("char5/limites").gameObject.SetActive(false);
                    }
                    if (hp6 < (maxHp6 * 30) / 100 && limites6 > 0)
                    {
                        newMain.transform.Find("char6/limites").gameObject.SetActive(true);
                    }
                    else
                    {
                        newMain.transform.Find("char6/limites").gameObject.SetActive(false);
                    }
                }


                // Mob bars assume a maximum of 200: mobHP01 of 150 gives 75. Positions and facing
                // for both mobs are loaded from room properties each tick, before the mob logic
                // below moves and republishes them. Each key must exist and hold a boxed float, or
                // the cast throws.
                MobHp1.indicator = (mobHP01 * 100) / 200;
                mobPosX1 = (float)PhotonNetwork.CurrentRoom.CustomProperties["mobPosX1"];
                mobPosY1 = (float)PhotonNetwork.CurrentRoom.CustomProperties["mobPosY1"];
                MobHp2.indicator = (mobHP02 * 100) / 200;
                mobPosX2 = (float)PhotonNetwork.CurrentRoom.CustomProperties["mobPosX2"];
                mobPosY2 = (float)PhotonNetwork.CurrentRoom.CustomProperties["mobPosY2"];
                mDir1 = (float)PhotonNetwork.CurrentRoom.CustomProperties["mDir1"];
                mDir2 = (float)PhotonNetwork.CurrentRoom.CustomProperties["mDir2"];

                // Body animation state names for the six slots are read from room keys A1..A6. One
                // writer is the death step above. The slot section near the end plays these names.
                A1 = (string)PhotonNetwork.CurrentRoom.CustomProperties["A1"];
                A2 = (string)PhotonNetwork.CurrentRoom.CustomProperties["A2"];
                A3 = (string)PhotonNetwork.CurrentRoom.CustomProperties["A3"];
                A4 = (string)PhotonNetwork.CurrentRoom.CustomProperties["A4"];
                A5 = (string)PhotonNetwork.CurrentRoom.CustomProperties["A5"];
                A6 = (string)PhotonNetwork.CurrentRoom.CustomProperties["A6"];
                // The use channel runs only for a client that holds a slot.
                if (myPlace != 0)
                {

                    // Any myUse other than 0 or 1 adds itself to usage each tick while usage is
                    // below usageMax. With usageMax 100 and myUse 5, the channel takes 20 ticks.
                    // The add that reaches the limit and the completion check below run in the
                    // same tick: 95 + 5 = 100 completes at once.
                    if (myUse != 0 && myUse != 1 && usage < usageMax)
                    {
                        usage += myUse;
                    }
                    // On completion, usage restarts at 0 and a circle of radius 0.5 at the front
                    // sight is searched; this probe does not use the facing offset from above.
                    // Usable objects named gear0 to gear8, chip0 to chip8 or hand0 to hand8 each
                    // start the matching loot coroutine. Every usable object hit, named or not,
                    // plays find2 and so must carry an Animator.
                    if (myUse != 0 && myUse != 1  && usage >= usageMax)
                    {
                        usage = 0;
                        foreach (Collider2D col in Physics2D.OverlapCircleAll(newMain.transform.Find("char" + myPlace + "/front sight").gameObject.transform.position, 0.5f))
                        {

                            if (col.gameObject.CompareTag("usable") )
                            {
                                if(col.gameObject.name == "gear0" || col.gameObject.name == "gear1" ||col.gameObject.name == "gear2" || col.gameObject.name == "gear3"|| col.gameObject.name == "gear4" || col.gameObject.name == "gear5" || col.gameObject.name == "gear6" || col.gameObject.name == "gear7" || col.gameObject.name == "gear8")
                                {
                                    StartCoroutine(gearLoot());
                                }
                                if (col.gameObject.name == "chip0" || col.gameObject.name == "chip1" || col.gameObject.name == "chip2" || col.gameObject.name == "chip3" || col.gameObject.name == "chip4" || col.gameObject.name == "chip5" || col.gameObject.name == "chip6" || col.gameObject.name == "chip7" || col.gameObject.name == "chip8")
                                {
                                    StartCoroutine(chipLoot());
                                }
                                if (col.gameObject.name == "hand0" || col.gameObject.name == "hand1" || col.gameObject.name == "hand2" || col.gameObject.name == "hand3" || col.gameObject.name == "hand4" || col.gameObject.name == "hand5" || col.gameObject.name == "hand6" || col.gameObject.name == "hand7" || col.gameObject.name == "hand8")
                                {
                                    StartCoroutine(handLoot());
                                }

                                col.gameObject.GetComponent<Animator>().Play("find2");
                            }
                        }

                        // openCheck 666 marks an open action. It is moved to 1 and useLineOff is
                        // started. With myUse 10, a box in state 3 and no box result currently
                        // being handled, this player's team value is written into loot1 or loot2.
                        // The checks further down then treat that value as the box's result.
                        if (openCheck == 666)
                        {
                            openCheck = 1;
                            StartCoroutine(useLineOff());

                            if(lootCheck1 == 3 && lootCheck== 0 && myUse == 10)
                            {
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set["loot1"] = team;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                ui.transform.Find("hpBar" + myPlace + "/useLine").gameObject.GetComponent<Animator>().Play("useLine2");
                                
                            }
                            if (lootCheck2 == 3 && lootCheck == 0 && myUse == 10)
                            {
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set["loot2"] = team;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                ui.transform.Find("hpBar" + myPlace + "/useLine").gameObject.GetComponent<Animator>().Play("useLine2");
                            }

                            // myUse 3 together with stationCheck 1 grants one gear and writes
                            // station0 to stationA1. stationCheck is cleared first, so a second
                            // completion gives nothing until stationCheck is set to 1 again.
                            if (myUse == 3)
                            {
                                Debug.Log("1ddddddddddddddddddddddx ");

                                if (stationCheck == 1)
                                {
                                    stationCheck = 0;
                                    StartCoroutine(gearLoot());
                                    ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                    set["stationA1"] = "station0";
                                    PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                }
                            }

                            // myUse is cleared after every completion, whether or not an open
                            // action ran. The channel must be started again for the next use.
                            myUse = 0;
                        }
                        myUse = 0;
                    }
                }
                // Box results come from room properties and must exist as boxed ints. Values 1 and
                // 2 start the handling below, and the value is compared with each player's team.
                lootCheck1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["loot1"];
                lootCheck2 = (int)PhotonNetwork.CurrentRoom.CustomProperties["loot2"];

                // lootCheck is shared by both boxes and set to 1 here, so only one box result is
                // handled at a time. lootRefresh clears it, and the box key, one second later.
                // Only the local character inside a 4-unit circle around the box receives getLoot,
                // and only when the result equals its team.
                if (lootCheck1 == 1 && lootCheck == 0)
                {
                    StartCoroutine(lootRefresh1());
                    lootCheck = 1;
                    GameObject box = newMain.transform.Find("lootBox1").gameObject;
                    // If no child named char plus myPlace exists, ?.gameObject leaves me null, and
                    // no collider can match it.
                    GameObject me = newMain.transform.Find("char" + myPlace)?.gameObject;
                    foreach (Collider2D col in Physics2D.OverlapCircleAll(box.transform.position, 4))
                    {
                        if (lootCheck1 == team && col.gameObject == me)
                        {
                            StartCoroutine(getLoot());
                        }
                    }
                    box.GetComponent<Animator>().Play("lootBoxOff");
                }
                // This is the same handling when box 1 reports value 2.
                if (lootCheck1 == 2 && lootCheck == 0)
                {
                    StartCoroutine(lootRefresh1());
                    lootCheck = 1;
                    GameObject box = newMain.transform.Find("lootBox1").gameObject;
                    GameObject me = newMain.transform.Find("char" + myPlace)?.gameObject;
                    foreach (Collider2D col in Physics2D.OverlapCircleAll(box.transform.position, 4))
                    {
                        if (lootCheck1 == team && col.gameObject == me)
                        {
                            StartCoroutine(getLoot());
                        }
                    }
                    box.GetComponent<Animator>().Play("lootBoxOff");
                }

                // This is the same handling for box 2 reporting value 1; it uses lootRefresh2 and
                // lootBox2.
                if (lootCheck2 == 1 && lootCheck == 0)
                {
                    StartCoroutine(lootRefresh2());
                    lootCheck = 1;
                    GameObject box = newMain.transform.Find("lootBox2").gameObject;
                    GameObject me = newMain.transform.Find("char" + myPlace)?.gameObject;
                    foreach (Collider2D col in Physics2D.OverlapCircleAll(box.transform.position, 4))
                    {
                        if (lootCheck2 == team && col.gameObject == me)
                        {
                            StartCoroutine(getLoot());
                        }
                    }
                    box.GetComponent<Animator>().Play("lootBoxOff");
                }
                // This is the same handling for box 2 reporting value 2.
                if (lootCheck2 == 2 && lootCheck == 0)
                {
                    StartCoroutine(lootRefresh2());
                    lootCheck = 1;
                    GameObject box = newMain.transform.Find("lootBox2").gameObject;
                    GameObject me = newMain.transform.Find("char" + myPlace)?.gameObject;
                    foreach (Collider2D col in Physics2D.OverlapCircleAll(box.transform.position, 4))
                    {
                        if (lootCheck2 == team && col.gameObject == me)
                        {
                            StartCoroutine(getLoot());
                        }
                    }
                    box.GetComponent<Animator>().Play("lootBoxOff");
                }

                // Each elevator car's distance to its up point and down point is computed on every
                // client. Only the master uses them.
                float dist1 = Vector3.Distance(elevator1.transform.position, upP1.transform.position);
                float dist2 = Vector3.Distance(elevator1.transform.position, downP1.transform.position);

                float dist3 = Vector3.Distance(elevator2.transform.position, upP2.transform.position);
                float dist4 = Vector3.Distance(elevator2.transform.position, downP2.transform.position);
                // Only the master drives elevators. Within 1 unit of the up point, eCheck becomes
                // 2 and ePoint1 falls by 0.1 per tick. Within 1 unit of the down point, eCheck
                // becomes 1 and ePoint1 rises. Between the ends the last direction is kept, so the
                // value shuttles back and forth. Both points are sent to every client through the
                // elevators RPC on each tick.
                if (PhotonNetwork.IsMasterClient)
                {
                    if (dist1 < 1)
                    {
                        eCheck = 2;
                    }
                    if (dist2 < 1)
                    {
                        eCheck = 1;
                    }
                    if (dist3 < 1)
                    {
                        eCheck2 = 2;
                    }
                    if (dist4 < 1)
                    {
                        eCheck2 = 1;
                    }

                    if (eCheck == 1)
                    {
                        ePoint1 += 0.1f;
                    }

                    if (eCheck == 2)
                    {
                        ePoint1 -= 0.1f;
                    }
                    if (eCheck2 == 1)
                    {
                        ePoint2 += 0.1f;
                    }

                    if (eCheck2 == 2)
                    {
                        ePoint2 -= 0.1f;
                    }
                    photonView.RPC("elevators", RpcTarget.All, ePoint1, ePoint2);
                }


                // tt1 and tt2 are one-tick retarget requests. On the master, a mob that already
                // has a target switches to the character numbered tt1. The request is cleared
                // either way, so a mob with no target ignores it.
                if (tt1 != 0)
                {
                    if (m1Target != null && PhotonNetwork.IsMasterClient)
                    {
                        m1Target = newMain.transform.Find("char" + tt1).gameObject;
                    }
                    tt1 = 0;

                }
                if (tt2 != 0)
                {
                    if (m2Target != null && PhotonNetwork.IsMasterClient)
                    {
                        m2Target = newMain.transform.Find("char" + tt2).gameObject;
                    }
                    tt2 = 0;
                }
                // This begins mob 1's state handling. normalPos1 is the mob's distance from
                // spawnPoint1 minus 90, so a distance of 90.1 gives 0.1. Below 0.005 counts as
                // home, below 0.2 allows chasing, 0.005 to 0.3 is the walk-back band, and above
                // 0.3 snaps the mob back to spawn.
                float moveSpeed = 0.2f;
                float normalPos1 = Vector3.Distance(mob1.transform.position, spawnPoint1.transform.position);
                normalPos1 -= 90f;
                // The first tick that sees m1Birth with the mob inactive plays that state,
                // activates the mob, and places it on the spawnPoint1 child. The master publishes
                // that x, so the shared position starts there.
                if (mobA1 == "m1Birth" && mob1.activeSelf == false)
                {
                    mob1.GetComponent<Animator>().Play(mobA1);
                    mob1.SetActive(true);
                    GameObject spawnPoint = newMain.transform.Find("spawnPoint1").gameObject;
                    mobPosX1 = spawnPoint.transform.position.x;
                    mob1.transform.position = spawnPoint.transform.position;
                    if (PhotonNetwork.IsMasterClient)
                    {
                        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                        set["mobPosX1"] = mobPosX1;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    }
                }
                // m1Idle forces the mob active on every client.
                if (mobA1 == "m1Idle")
                {
                    mob1.SetActive(true);
                }

                // An active mob is held on the animation named by mobA1 every tick. Its HP bar is
                // shown on hpIdle unless the state is m1Death.
                if (mob1 != null)
                {

                    if (mob1.activeSelf == true)
                    {
                        Animator mInst = mob1.GetComponent<Animator>();
                        mInst.Play(mobA1);
                    }
                    if (mobA1 != "m1Death") 
                    {
                        mobHP1.SetActive(true);
                        mobHP1.GetComponent<Animator>().Play("hpIdle");
                    }
                }

                // The chase runs for a living mob that has a target and is not in birth or death.
                if (mob1 != null && m1Target != null && mobHP01 > 0 && mobA1 != "m1Death" && mobA1 != "m1Birth")
                {

                    // normal1Distance is the target's distance from spawn minus 90. Below 0.2 the
                    // mob may chase it; above 0.2 the target is dropped a few lines further on.
                    float normal1Distance = Vector3.Distance(m1Target.transform.position, spawnPoint1.transform.position);
                    normal1Distance -= 90f;
                    float mob1Distance = Vector3.Distance(mob1.transform.position, m1Target.transform.position);
                    Vector3 localVect = mob1.transform.Find("box/body/head").gameObject.transform.position - m1Target.transform.position;
                    // The mob faces the side the target is on, measured from its head. A target to
                    // the left (positive x difference) sets mDir1 to 180 and steps the mob -0.2; a
                    // target to the right sets 0 and steps +0.2. Any client may write the
                    // direction, but only the master steps and publishes the position. None of
                    // this runs during m1Attack or in mode 2.
                    if (normal1Distance < 0.2f && normalPos1 < 0.2f && m1Mode != 2)
                    {
                        if (localVect.x > 0 && mobA1 != "m1Attack")
                        {
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mDir1"] = 180f;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                            if (normalPos1 < 0.2f && PhotonNetwork.IsMasterClient && mobA1 != "m1Attack")
                            {
                                mobPosX1 -= moveSpeed;
                            }
                        }
                        else if (localVect.x < 0 && mobA1 != "m1Attack")
                        {
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mDir1"] = 0f;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                            if (normalPos1 < 0.2f && PhotonNetwork.IsMasterClient && mobA1 != "m1Attack" )
                            {
                                mobPosX1 += moveSpeed;
                            }
                        }
                        if (m1Target != null && PhotonNetwork.IsMasterClient && mobA1 != "m1Attack" && mobA1 != "m1Birth")
                        {
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mobPosX1"] = mobPosX1;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                        }
                    }
                    if (normal1Distance > 0.2f)
                    {
                        m1Target = null;
                    }
                    // Animation requests go through the parameters RPC with id 77. Value 4 is sent
                    // within 1.8 units of the target and value 3 at 1.8 or more. Both are
                    // master-only and skipped during attack, birth and death. The near case is
                    // also skipped in mode 2.
                    if (mob1Distance < 1.8f && mobA1 != "m1Attack" && PhotonNetwork.IsMasterClient && m1Mode != 2 && mobA1 != "m1Birth" && mobA1 != "m1Death")
                    {
                        tempParameter = 77;
                        tValue = 4;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);

                    }
                    if (mob1Distance >= 1.8f && mobA1 != "m1Attack" && PhotonNetwork.IsMasterClient && mobA1 != "m1Birth" && mobA1 != "m1Death")
                    {
                        tempParameter = 77;
                        tValue = 3;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                    }

                    // In mode 2, while away from home, the master walks the mob toward +x at 0.2
                    // per tick, faces it 0 and sets m1Move, publishing position and state. Once
                    // home (normalPos1 below 0.005), it switches mobA1 to m1Shoot facing 0.
                    if (m1Mode == 2)
                    {
                        if (normalPos1 < 0.005f)
                        {
                            if (PhotonNetwork.IsMasterClient)
                            {
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set["mobA1"] = "m1Shoot";
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                ExitGames.Client.Photon.Hashtable set2 = new ExitGames.Client.Photon.Hashtable();
                                set2["mDir1"] = 0f;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set2);
                            }
                        }
                        else
                        {
                            if (PhotonNetwork.IsMasterClient && mobA1 != "m1Attack" )
                            {
                                mobPosX1 += moveSpeed;
                                ExitGames.Client.Photon.Hashtable set0 = new ExitGames.Client.Photon.Hashtable();
                                set0["mDir1"] = 0f;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set0);
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set["mobPosX1"] = mobPosX1;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                ExitGames.Client.Photon.Hashtable set2 = new ExitGames.Client.Photon.Hashtable();
                                set2["mobA1"] = "m1Move";
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set2);
                            }
                        }
                    }

                }


                // This is the walk-back. With no target, alive, in m1Move and between 0.005 and
                // 0.3 from home, the master steps 0.2 toward spawnPoint1 on x and faces that way.
                // It then publishes the position and sends value 3. Beyond 0.3 the snap below
                // handles the mob instead.
                if (mob1 != null && mobHP01 > 0 && mobA1 != "m1Death" && mobA1 != "m1Birth" && normalPos1 > 0.005f && m1Target == null && normalPos1 < 0.3f && mobA1 != "m1Attack")
                {
                    Vector3 localnormal = mob1.transform.position - spawnPoint1.transform.position;
                    if (localnormal.x > 0 && mobA1 == "m1Move")
                    {
                        if (m1Target == null && PhotonNetwork.IsMasterClient)
                        {
                            mobPosX1 -= moveSpeed;
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mDir1"] = 180f;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                        }
                    }
                    else if (localnormal.x < 0 && mobA1 == "m1Move" && m1Target == null && PhotonNetwork.IsMasterClient)
                    {
                        mobPosX1 += moveSpeed;
                        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                        set["mDir1"] = 0f;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    }
                    if (PhotonNetwork.IsMasterClient)
                    {
                        if (mobA1 == "m1Move")
                        {
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mobPosX1"] = mobPosX1;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                        }
                        if (mobA1 != "m1Attack" && mobA1 != "m1Birth")
                        {
                            tempParameter = 77;
                            tValue = 3;
                            tempMe = 0;
                            photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                        }


                    }

                }


                // While a dying mob 1 is still active, the master keeps it facing 0.
                if (mobA1 == "m1Death" && PhotonNetwork.IsMasterClient && mob1.activeSelf)
                {
                    ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                    set["mDir1"] = 0f;
                    PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                }
                // These are master-only life requests under id 77. Value 2 is sent while HP is
                // below 1 and the mob is active. Value 1 is sent when the mob has HP but is
                // inactive and not in birth or attack.
                if (mobHP01 < 1)
                {
                    if (PhotonNetwork.IsMasterClient && mob1.activeSelf)
                    {
                        tempParameter = 77;
                        tValue = 2;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                    }
                }
                else
                {
                    if (mob1.activeSelf == false && PhotonNetwork.IsMasterClient && mobA1 != "m1Birth" && mobA1 != "m1Attack" )
                    {
                        tempParameter = 77;
                        tValue = 1;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                    }
                }
                // With no target, the master resets m1Mode to 1. While at home and not attacking,
                // it sends value 1 every tick.
                if (m1Target == null && PhotonNetwork.IsMasterClient)
                {
                    m1Mode = 1;
                    if (normalPos1 < 0.005f && mobA1 != "m1Attack")
                    {
                        tempParameter = 77;
                        tValue = 1;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                    }
                }

                // This is the leash. Beyond 0.3 (a distance over 90.3), the mob is put back on
                // spawnPoint1, its x is published and its target dropped. This runs on whichever
                // client sees the distance, not only the master.
                if (normalPos1 > 0.3f)
                {
                    mob1.transform.position = spawnPoint1.transform.position;
                    mobPosX1 = spawnPoint1.transform.position.x;
                    ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                    set["mobPosX1"] = spawnPoint1.transform.position.x;
                    PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    m1Target = null;
                }
                // The master picks a target: the first active collider within 5 units of
                // spawnPoint1 tagged team1 or team2 and not in actions.invaders. Once one is set,
                // later colliders are ignored. A target that has become inactive is cleared
                // straight after.
                foreach (Collider2D col in Physics2D.OverlapCircleAll(spawnPoint1.transform.position, 5))
                {
                    if (col.gameObject.CompareTag("team1") || col.gameObject.CompareTag("team2"))
                    {
                        if (m1Target == null && PhotonNetwork.IsMasterClient )
                        {
                            if (col.gameObject.activeSelf == true && !actions.invaders.Contains(col.gameObject))
                            {
                                m1Target = col.gameObject;
                            }
                        }
                        
                    }
                }
                if (m1Target != null && m1Target.activeSelf == false)
                {
                    m1Target = null;

                }


                // Mob 2 mirrors mob 1, with its own fields, spawnPoint2, parameters id 88 and the
                // same m1-prefixed state names. In mode 2 it walks toward -x and faces 180 rather
                // than +x and 0.
                float moveSpeed2 = 0.2f;
                float normalPos2 = Vector3.Distance(mob2.transform.position, spawnPoint2.transform.position);
                normalPos2 -= 90f;
                if (mobA2 == "m1Birth" && mob2.activeSelf == false)
                {
                    mob2.GetComponent<Animator>().Play(mobA2);
                    mob2.SetActive(true);
                    GameObject spawnPoint = newMain.transform.Find("spawnPoint2").gameObject;
                    mobPosX2 = spawnPoint.transform.position.x;
                    mob2.transform.position = spawnPoint.transform.position;
                    if (PhotonNetwork.IsMasterClient)
                    {
                        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                        set["mobPosX2"] = mobPosX2;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    }
                }
                if (mobA2 == "m1Idle")
                {
                    mob2.SetActive(true);
                }

                if (mob2 != null)
                {

                    if (mob2.activeSelf == true)
                    {
                        Animator mInst = mob2.GetComponent<Animator>();
                        mInst.Play(mobA2);
                    }
                    if(mobA2 != "m1Death")
                    {
                        mobHP2.SetActive(true);
                        mobHP2.GetComponent<Animator>().Play("hpIdle");
                    }
                }


                if (mob2 != null && m2Target != null && mobHP02 > 0 && mobA2 != "m1Death" && mobA2 != "m1Birth")
                {

                    float normal2Distance = Vector3.Distance(m2Target.transform.position, spawnPoint2.transform.position);
                    normal2Distance -= 90f;
                    float mob2Distance = Vector3.Distance(mob2.transform.position, m2Target.transform.position);
                    Vector3 localVect2 = mob2.transform.Find("box/body/head").gameObject.transform.position - m2Target.transform.position;
                    // The chase rules are the same as for mob 1, at 0.2 units per tick. Facing is
                    // 180 for a target on the left and 0 for one on the right.
                    if (normal2Distance < 0.2f && normalPos2 < 0.2f && m2Mode != 2)
                    {
                        if (localVect2.x > 0 && mobA2 != "m1Attack" )
                        {
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mDir2"] = 180f;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                            if (normalPos2 < 0.2f && PhotonNetwork.IsMasterClient && mobA2 != "m1Attack")
                            {
                                mobPosX2 -= moveSpeed2;
                            }
                        }
                        else if (localVect2.x < 0 && mobA2 != "m1Attack")
                        {
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mDir2"] = 0f;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                            if (normalPos2 < 0.2f && PhotonNetwork.IsMasterClient && mobA2 != "m1Attack")
                            {
                                mobPosX2 += moveSpeed2;
                            }
                        }
                        if (m2Target != null && PhotonNetwork.IsMasterClient && mobA2 != "m1Attack" && mobA2 != "m1Birth")
                        {
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mobPosX2"] = mobPosX2;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                        }
                    }
                    if (normal2Distance > 0.2f)
                    {
                        m2Target = null;
                    }
                    if (mob2Distance < 1.8f && mobA2 != "m1Attack" && PhotonNetwork.IsMasterClient && m2Mode != 2 && mobA2 != "m1Birth" && mobA2 != "m1Death")
                    {
                        tempParameter = 88;
                        tValue = 4;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                    }
                    if (mob2Distance >= 1.8f && mobA2 != "m1Attack" && PhotonNetwork.IsMasterClient && mobA2 != "m1Birth" && mobA2 != "m1Death")
                    {
                        tempParameter = 88;
                        tValue = 3;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                    }
                    // In mode 2 away from home, the master steps mob 2 by -0.2 facing 180 and sets
                    // m1Move. At home it sets m1Shoot facing 180.
                    if (m2Mode == 2)
                    {
                        if (normalPos2 < 0.005f)
                        {
                            
                            if (PhotonNetwork.IsMasterClient)
                            {
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set["mobA2"] = "m1Shoot";
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                ExitGames.Client.Photon.Hashtable set2 = new ExitGames.Client.Photon.Hashtable();
                                set2["mDir2"] = 180f;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set2);

                            }
                        }
                        else
                        {
                            if (mobA2 != "m1Attack" && PhotonNetwork.IsMasterClient)
                            {
                                mobPosX2 -= moveSpeed2;
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set["mDir2"] = 180f;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                
                                ExitGames.Client.Photon.Hashtable set1 = new ExitGames.Client.Photon.Hashtable();
                                set1["mobPosX2"] = mobPosX2;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set1);
                                ExitGames.Client.Photon.Hashtable set2 = new ExitGames.Client.Photon.Hashtable();
                                set2["mobA2"] = "m1Move";
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set2);
                            }
                        }
                    }

                }

                if (mob2 != null && mobHP02 > 0 && mobA2 != "m1Death" && mobA2 != "m1Birth" && normalPos2 > 0.005f && m2Target == null && normalPos2 < 0.3f && mobA2 != "m1Attack")
                {
                    Vector3 localnormal2 = mob2.transform.position - spawnPoint2.transform.position;
                    if (localnormal2.x > 0 && mobA2 == "m1Move")
                    {
                        if (m2Target == null && PhotonNetwork.IsMasterClient)
                        {
                            mobPosX2 -= moveSpeed2;
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mDir2"] = 180f;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                        }
                    }
                    else if (localnormal2.x < 0 && mobA2 == "m1Move" && m2Target == null && PhotonNetwork.IsMasterClient)
                    {
                        mobPosX2 += moveSpeed2;
                        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                        set["mDir2"] = 0f;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    }
                    if (PhotonNetwork.IsMasterClient)
                    {
                        if (mobA2 == "m1Move")
                        {
                            ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                            set["mobPosX2"] = mobPosX2;
                            PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                        }
                        if (mobA2 != "m1Attack" && mobA2 != "m1Birth")
                        {
                            tempParameter = 88;
                            tValue = 3;
                            tempMe = 0;
                            photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                        }


                    }

                }


                // While a dying mob 2 is still active, the master keeps it facing 180.
                if (mobA2 == "m1Death" && PhotonNetwork.IsMasterClient && mob2.activeSelf)
                {
                    ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                    set["mDir2"] = 180f;
                    PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                }
                // These are life requests under id 88. Unlike mob 1, the inactive case here is not
                // held back during m1Birth.
                if (mobHP02 < 1)
                {
                    if (PhotonNetwork.IsMasterClient && mob2.activeSelf)
                    {
                        tempParameter = 88;
                        tValue = 2;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                    }
                }
                else
                {
                    if (mob2.activeSelf == false && PhotonNetwork.IsMasterClient && mobA2 != "m1Attack")
                    {
                        tempParameter = 88;
                        tValue = 1;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                    }
                }
                if (m2Target == null && PhotonNetwork.IsMasterClient)
                {
                    m2Mode = 1;
                    if (normalPos2 < 0.005f && mobA2 != "m1Attack")
                    {
                        tempParameter = 88;
                        tValue = 1;
                        tempMe = 0;
                        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                    }
                }

                // This is the same leash as mob 1, for a distance over 90.3 from spawnPoint2.
                if (normalPos2 > 0.3f)
                {
                    mob2.transform.position = spawnPoint2.transform.position;
                    mobPosX2 = spawnPoint2.transform.position.x;
                    ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                    set["mobPosX2"] = spawnPoint2.transform.position.x;
                    PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    m2Target = null;
                }
                // This is the same target pick as mob 1. The master check sits in the inner
                // condition here, but assignment is still master-only.
                foreach (Collider2D col in Physics2D.OverlapCircleAll(spawnPoint2.transform.position, 5))
                {
                    if (col.gameObject.CompareTag("team1") || col.gameObject.CompareTag("team2"))
                    {
                        if (m2Target == null)
                        {
                            if (col.gameObject.activeSelf == true && PhotonNetwork.IsMasterClient && !actions.invaders.Contains(col.gameObject))
                            {
                                m2Target = col.gameObject;
                            }
                        }
                    }
                }
                if (m2Target != null && m2Target.activeSelf == false)
                {
                    m2Target = null;

                }

                // Each character's facing comes from D1..D6 as a y rotation; 180 turns the
                // character around. The empty-slot branches below reset these values.
                Player1.transform.rotation = Quaternion.Euler(0f, D1, 0f);
                Player2.transform.rotation = Quaternion.Euler(0f, D2, 0f);
                Player3.transform.rotation = Quaternion.Euler(0f, D3, 0f);
                Player4.transform.rotation = Quaternion.Euler(0f, D4, 0f);
                Player5.transform.rotation = Quaternion.Euler(0f, D5, 0f);
                Player6.transform.rotation = Quaternion.Euler(0f, D6, 0f);


                // After local death (myPlace 0), a held coin is given up once through losedCoin,
                // and coin is cleared so it is not given up twice.
                if (myPlace == 0 && coin == 1)
                {
                    coin = 0;
                    StartCoroutine(losedCoin());
                }
                // This is the dash push-back. While skillStop is 666, the code checks whether the
                // first collider within 0.8 of this character's col child is a block. If so, the
                // shared X and Y are set 0.2 against the pressed direction. y 3.0 with 'up'
                // becomes 2.8, and x 5.0 with '<' becomes 5.2. The other axis is republished
                // unchanged.
                if (skillStop == 666)
                {
                    float dashSpeed = -0.2f;
                    string Ychar = "Y" + myPlace;
                    string Xchar = "X" + myPlace;
                    Collider2D hit = Physics2D.OverlapCircle(newMain.transform.Find("char" + myPlace + "/col" + myPlace).gameObject.transform.position, 0.8f);
                    if (!(hit == null))
                    {
                        if (hit.CompareTag("block"))
                        {
                            GameObject me = newMain.transform.Find("char" + myPlace).gameObject;
                            if (buttonName == "up")
                            {
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set[Ychar] = me.transform.position.y + dashSpeed;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                ExitGames.Client.Photon.Hashtable set2 = new ExitGames.Client.Photon.Hashtable();
                                set2[Xchar] = me.transform.position.x;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set2);
                            }
                            if (buttonName == "down")
                            {
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set[Ychar] = me.transform.position.y - dashSpeed;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                ExitGames.Client.Photon.Hashtable set2 = new ExitGames.Client.Photon.Hashtable();
                                set2[Xchar] = me.transform.position.x;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set2);
                            }
                            if (buttonName == ">")
                            {
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set[Ychar] = me.transform.position.y;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                ExitGames.Client.Photon.Hashtable set2 = new ExitGames.Client.Photon.Hashtable();
                                set2[Xchar] = me.transform.position.x + dashSpeed;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set2);
                            }
                            if (buttonName == "<")
                            {
                                ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                                set[Ychar] = me.transform.position.y;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                                ExitGames.Client.Photon.Hashtable set2 = new ExitGames.Client.Photon.Hashtable();
                                set2[Xchar] = me.transform.position.x - dashSpeed;
                                PhotonNetwork.CurrentRoom.SetCustomProperties(set2);
                            }
                        }
                    }
                }

                if (myPlace == 666)
                {
                    GameObject me = newMain.transform.Find("char" + myPlace).gameObject;
                    string Ychar = "Y" + myPlace;
                    ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                    set[Ychar] = me.transform.position.y;
                    PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                }


                // Walking needs moveChecker 1, no skill lock and HP above 0. The step is 0.3 per
                // tick, or 0.4 with buff 1. It is applied to this slot's static X and sent through
                // the slot's own RPC: slot 2 at x 10 pressing '>' calls position2 with 10.3.
                if (moveChecker == 1 && skillStop == 0 && myHP > 0)
                {
                    string myStop = "stop" + myPlace;
                    // The stop, buff and X fields are found by name for this slot, e.g. stop4,
                    // buff4, X4. Each must be public and static, with stop and buff boxed ints and
                    // X a boxed float.
                    int myStopInt = (int)(typeof(MenuManager2).GetField(myStop).GetValue(null));
                    float walkSpeed = 0.3f;
                    string buffp = "buff" + myPlace;
                    if ((int)(typeof(MenuManager2).GetField(buffp).GetValue(null)) == 1)
                    {
                        walkSpeed = 0.4f;
                    }
                    tempX = (float)typeof(MenuManager2).GetField("X" + myPlace).GetValue(null);
                    // A non-zero stop value blocks the step, but it does not block the facing
                    // request below.
                    if (myStopInt == 0)
                    {
                        if (buttonName == ">")
                        {
                            tempX += walkSpeed;
                            photonView.RPC("position" + myPlace, RpcTarget.All, tempX);
                        }
                        if (buttonName == "<")
                        {
                            tempX -= walkSpeed;
                            photonView.RPC("position" + myPlace, RpcTarget.All, tempX);
                        }
                    }
                    // When not attacking, parameter 5 is sent with value 1 for right and 2 for
                    // left for this slot. It goes to all clients on every tick the button is held.
                    if (attackChecker == 0)
                    {
                        if (buttonName == ">")
                        {
                            tempParameter = 5;
                            tValue = 1;
                            tempMe = myPlace;
                            photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                        }
                        if (buttonName == "<")
                        {
                            tempParameter = 5;
                            tValue = 2;
                            tempMe = myPlace;
                            photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
                        }
                    }

                }

                // When col.touching is 100, the shared X and Y read from room properties are
                // nudged 0.1 against the pressed direction; 'up' turns Y 4.0 into 3.9. These keys
                // must exist as boxed floats.
                if (col.touching == 100)
                {
                    float aSpeed = -0.1f;
                    string Y = "Y" + myPlace;
                    string X = "X" + myPlace;
                    float currentY = (float)PhotonNetwork.CurrentRoom.CustomProperties[Y];
                    float currentX = (float)PhotonNetwork.CurrentRoom.CustomProperties[X];
                    if (buttonName == "up")
                    {
                        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                        set[Y] = currentY + aSpeed;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    }
                    if (buttonName == "down")
                    {
                        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                        set[Y] = currentY - aSpeed;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    }
                    if (buttonName == ">")
                    {
                        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                        set[X] = currentX + aSpeed;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    }
                    if (buttonName == "<")
                    {
                        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
                        set[X] = currentX - aSpeed;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
                    }

                }

                // The start sound s27 plays once, because startBeam latches at 1. started is
                // refreshed only after this check, so the sound fires one tick after the room's
                // started value turns non-zero.
                if (started != 0 && startBeam == 0)
                {
                    startBeam = 1;
                    soundX = "s" + 27;
                    StartCoroutine(addSoundxC());
                }

                started = (int)PhotonNetwork.CurrentRoom.CustomProperties["started"];


                // The dead keys for all six slots are copied as strings on every tick.
                dead1 = (string)PhotonNetwork.CurrentRoom.CustomProperties["dead1"];
                dead2 = (string)PhotonNetwork.CurrentRoom.CustomProperties["dead2"];
                dead3 = (string)PhotonNetwork.CurrentRoom.CustomProperties["dead3"];
                dead4 = (string)PhotonNetwork.CurrentRoom.CustomProperties["dead4"];
                dead5 = (string)PhotonNetwork.CurrentRoom.CustomProperties["dead5"];
                dead6 = (string)PhotonNetwork.CurrentRoom.CustomProperties["dead6"];

                // Before the match starts, each newly occupied slot plays its spawn effect once,
                // latched by spawnCheck. The latch resets when the slot empties, so a new occupant
                // gets the effect again.
                if (started == 0)
                {
                    if (char1 != 0 && spawnCheck1 == 0)
                    {
                        spawnCheck1 = 1;
                        Player1.transform.Find("spawn effect").gameObject.SetActive(true);
                    }
                    if (char2 != 0 && spawnCheck2 == 0)
                    {
                        spawnCheck2 = 1;
                        Player2.transform.Find("spawn effect").gameObject.SetActive(true);
                    }
                    if (char3 != 0 && spawnCheck3 == 0)
                    {
                        spawnCheck3 = 1;
                        Player3.transform.Find("spawn effect").gameObject.SetActive(true);
                    }
                    if (char4 != 0 && spawnCheck4 == 0)
                    {
                        spawnCheck4 = 1;
                        Player4.transform.Find("spawn effect").gameObject.SetActive(true);
                    }
                    if (char5 != 0 && spawnCheck5 == 0)
                    {
                        spawnCheck5 = 1;
                        Player5.transform.Find("spawn effect").gameObject.SetActive(true);
                    }
                    if (char6 != 0 && spawnCheck6 == 0)
                    {
                        spawnCheck6 = 1;
                        Player6.transform.Find("spawn effect").gameObject.SetActive(true);
                    }
                    if(char1 == 0)
                    {
                        spawnCheck1 = 0;
                    }
                    if(char2 == 0)
                    {
                        spawnCheck2 = 0;
                    }
                    if(char3 == 0)
                    {
                        spawnCheck3 = 0;
                    }
                    if(char4 == 0)
                    {
                        spawnCheck4 = 0;
                    }
                    if(char5 == 0)
                    {
                        spawnCheck5 = 0;
                    }
                    if(char6 == 0)
                    {
                        spawnCheck6 = 0;
                    }
                }

                // For an occupied slot, the legs play the move state if they are visible. The body
                // plays A1 only when not already in that state, whereas slots 3 to 6 call Play
                // every tick. The character, HP bar and HP text are shown, and the slot's place
                // arrow is hidden. coin1 records occupancy.
                if (char1 != 0)
                {
                    GameObject myLegs1 = Player1.transform.Find("legs").gameObject;
                    Animator legsAnim1 = myLegs1.GetComponent<Animator>();
                    if (myLegs1.activeSelf == true)
                    {
                        legsAnim1.Play(move1);
                    }
                    Animator char1Anim = Player1.GetComponent<Animator>();
                    AnimatorStateInfo Info01 = char1Anim.GetCurrentAnimatorStateInfo(0);
                    if (!Info01.IsName(A1))
                    {
                        char1Anim.Play(A1);
                    }
                    coin1 = 1;
                    Player1.SetActive(true);
                    hpBar1.SetActive(true);
                    HP1.text = "<color=#8AFFB9>" + hp1.ToString() + "</color>";
                    ui.transform.Find("placeArrows/arrow1").gameObject.SetActive(false);

                    Animator hpP1Anim = hpBar1.GetComponent<Animator>();
                    AnimatorStateInfo hpInfo01 = hpP1Anim.GetCurrentAnimatorStateInfo(0);
                    if (!hpInfo01.IsName("hpIdle"))
                    {
                        hpP1Anim.Play("hpIdle");
                    }

                }
                else
                {
                    // For an empty slot, coin is cleared, HP shows 0, the arrow marks the free
                    // place, and all three body variants and the character are hidden. An active
                    // HP bar plays hpDestr, the name reads empty, and position and facing reset to
                    // x -26 and 0 for slots 1 to 3.
                    coin1 = 0;
                    HP1.text = "<color=#8AFFB9> 0 </color>";

                    ui.transform.Find("placeArrows/arrow1").gameObject.SetActive(true);

                    newMain.transform.Find("char1/Char").gameObject.SetActive(false);
                    newMain.transform.Find("char1/Char2").gameObject.SetActive(false);
                    newMain.transform.Find("char1/Char3").gameObject.SetActive(false);
                    if (Player1.activeSelf == true)
                    {
                        Player1.SetActive(false);
                    }
                    if (hpBar1.activeSelf == true)
                    {
                        hpBar1.GetComponent<Animator>().Play("hpDestr");
                    }
                    ui.transform.Find("form1/Name").gameObject.GetComponentInChildren<Text>().text = "<color=#A796B5>empty</color>";
                    X1 = -26f;
                    D1 = 0f;
                }

                if (char2 != 0)
                {
                    GameObject myLegs2 = Player2.transform.Find("legs").gameObject;
                    Animator legsAnim2 = myLegs2.GetComponent<Animator>();
                    if (myLegs2.activeSelf == true)
                    {
                        legsAnim2.Play(move2);
                    }
                    Animator char2Anim = Player2.GetComponent<Animator>();
                    AnimatorStateInfo Info02 = char2Anim.GetCurrentAnimatorStateInfo(0);
                    if (!Info02.IsName(A2))
                    {
                        char2Anim.Play(A2);
                    }
                    coin2 = 1;
                    Player2.SetActive(true);
                    hpBar2.SetActive(true);
                    ui.transform.Find("placeArrows/arrow2").gameObject.SetActive(false);

                    HP2.text = "<color=#8AFFB9>" + hp2.ToString() + "</color>";

                    // Slot 2 restarts hpIdle on its bar every tick without the state check slot 1
                    // uses.
                    hpBar2.GetComponent<Animator>().Play("hpIdle");
                }
                else
                {
                    coin2 = 0;
                    HP2.text = "<color=#8AFFB9> 0 </color>";

                    ui.transform.Find("placeArrows/arrow2").gameObject.SetActive(true);

                    newMain.transform.Find("char2/Char").gameObject.SetActive(false);
                    newMain.transform.Find("char2/Char2").gameObject.SetActive(false);
                    newMain.transform.Find("char2/Char3").gameObject.SetActive(false);
                    if (Player2.activeSelf == true)
                    {
                        Player2.SetActive(false);
                    }
                    if (hpBar2.activeSelf == true)
                    {
                        hpBar2.GetComponent<Animator>().Play("hpDestr");
                    }
                    ui.transform.Find("form2/Name").gameObject.GetComponentInChildren<Text>().text = "<color=#A796B5>empty</color>";
                    X2 = -26f;
                    D2 = 0f;
                }

                if (char3 != 0)
                {

                    GameObject myLegs3 = Player3.transform.Find("legs").gameObject;
                    Animator legsAnim3 = myLegs3.GetComponent<Animator>();
                    if (myLegs3.activeSelf == true)
                    {
                        legsAnim3.Play(move3);
                    }
                    Player3.GetComponent<Animator>().Play(A3);

                    ui.transform.Find("placeArrows/arrow3").gameObject.SetActive(false);
                    coin3 = 1;
                    Player3.SetActive(true);
                    hpBar3.SetActive(true);
                    HP3.text = "<color=#8AFFB9>" + hp3.ToString() + "</color>";
                    hpBar3.GetComponent<Animator>().Play("hpIdle");
                }
                else
                {
                    coin3 = 0;
                    HP3.text = "<color=#8AFFB9> 0 </color>";

                    ui.transform.Find("placeArrows/arrow3").gameObject.SetActive(true);

                    newMain.transform.Find("char3/Char").gameObject.SetActive(false);
                    newMain.transform.Find("char3/Char2").gameObject.SetActive(false);
                    newMain.transform.Find("char3/Char3").gameObject.SetActive(false);
                    if (Player3.activeSelf == true)
                    {
                        Player3.SetActive(false);
                    }
                    if (hpBar3.activeSelf == true)
                    {
                        hpBar3.GetComponent<Animator>().Play("hpDestr");
                    }
                    ui.transform.Find("form3/Name").gameObject.GetComponentInChildren<Text>().text = "<color=#A796B5>empty</color>";
                    X3 = -26f;
                    D3 = 0f;
                }

                if (char4 != 0)
                {
                    GameObject myLegs4 = Player4.transform.Find("legs").gameObject;
                    Animator legsAnim4 = myLegs4.GetComponent<Animator>();
                    if (myLegs4.activeSelf == true)
                    {
                        legsAnim4.Play(move4);
                    }
                    Player4.GetComponent<Animator>().Play(A4);
                    coin4 = 1;
                    ui.transform.Find("placeArrows/arrow4").gameObject.SetActive(false);
                    Player4.SetActive(true);
                    hpBar4.SetActive(true);
                    // Slots 4 to 6 also switch on the body variant that matches the char value: 1
                    // turns on Char plus legs, 2 Char2, 3 Char3. Other variants are not switched
                    // off in this branch.
                    if (char4 == 1)
                    {
                        Player4.transform.Find("Char").gameObject.SetActive(true);
                        Player4.transform.Find("legs").gameObject.SetActive(true);

                    }
                    if (char4 == 2)
                    {
                        Player4.transform.Find("Char2").gameObject.SetActive(true);

                    }
                    if (char4 == 3)
                    {
                        Player4.transform.Find("Char3").gameObject.SetActive(true);
                        
                    }
                    HP4.text = "<color=#C788FF>" + hp4.ToString() + "</color>";
                    hpBar4.GetComponent<Animator>().Play("hpIdle");
                }
                else
                {
                    coin4 = 0;
                    HP4.text = "<color=#C788FF> 0 </color>";

                    newMain.transform.Find("char4/Char").gameObject.SetActive(false);
                    newMain.transform.Find("char4/Char2").gameObject.SetActive(false);
                    newMain.transform.Find("char4/Char3").gameObject.SetActive(false);
                    ui.transform.Find("placeArrows/arrow4").gameObject.SetActive(true);
                    if (Player4.activeSelf == true)
                    {
                        Player4.SetActive(false);
                    }
                    if (hpBar4.activeSelf == true)
                    {
                        hpBar4.GetComponent<Animator>().Play("hpDestr");
                    }
                    ui.transform.Find("form4/Name").gameObject.GetComponentInChildren<Text>().text = "<color=#A796B5>empty</color>";
                    // Empty slots 4 to 6 reset to x 60 facing 180 instead, and their HP text uses
                    // a different colour from slots 1 to 3.
                    X4 = 60f;
                    D4 = 180f;
                }

                if (char5 != 0)
                {
                    GameObject myLegs5 = Player5.transform.Find("legs").gameObject;
                    Animator legsAnim5 = myLegs5.GetComponent<Animator>();
                    if (myLegs5.activeSelf == true)
                    {
                        legsAnim5.Play(move5);
                    }
                    Player5.GetComponent<Animator>().Play(A5);
                    coin5 = 1;
                    Player5.SetActive(true);
                    hpBar5.SetActive(true);
                    ui.transform.Find("placeArrows/arrow5").gameObject.SetActive(false);
                    if (char5 == 1)
                    {
                        Player5.transform.Find("Char").gameObject.SetActive(true);
                        Player5.transform.Find("legs").gameObject.SetActive(true);

                    }
                    if (char5 == 2)
                    {
                        Player5.transform.Find("Char2").gameObject.SetActive(true);

                    }
                    if (char5 == 3)
                    {
                        Player5.transform.Find("Char3").gameObject.SetActive(true);
                        
                    }
                    HP5.text = "<color=#C788FF>" + hp5.ToString() + "</color>";
                    hpBar5.GetComponent<Animator>().Play("hpIdle");
                }
                else
                {
                    coin5 = 0;
                    HP5.text = "<color=#C788FF> 0 </color>";

                    newMain.transform.Find("char5/Char").gameObject.SetActive(false);
                    newMain.transform.Find("char5/Char2").gameObject.SetActive(false);
                    newMain.transform.Find("char5/Char3").gameObject.SetActive(false);
                    ui.transform.Find("placeArrows/arrow5").gameObject.SetActive(true);
                    if (Player5.activeSelf == true)
                    {
                        Player5.SetActive(false);
                    }
                    if (hpBar5.activeSelf == true)
                    {
                        hpBar5.GetComponent<Animator>().Play("hpDestr");
                    }
                    ui.transform.Find("form5/Name").gameObject.GetComponentInChildren<Text>().text = "<color=#A796B5>empty</color>";
                    X5 = 60f;
                    D5 = 180f;
                }

                if (char6 != 0)
                {
                    GameObject myLegs6 = Player6.transform.Find("legs").gameObject;
                    Animator legsAnim6 = myLegs6.GetComponent<Animator>();
                    if (myLegs6.activeSelf == true)
                    {
                        legsAnim6.Play(move6);
                    }
                    Player6.GetComponent<Animator>().Play(A6);
                    coin6 = 1;
                    Player6.SetActive(true);
                    hpBar6.SetActive(true);
                    ui.transform.Find("placeArrows/arrow6").gameObject.SetActive(false);
                    if (char6 == 1)
                    {
                        Player6.transform.Find("Char").gameObject.SetActive(true);
                        Player6.transform.Find("legs").gameObject.SetActive(true);

                    }
                    if (char6 == 2)
                    {
                        Player6.transform.Find("Char2").gameObject.SetActive(true);

                    }
                    if (char6 == 3)
                    {
                        Player6.transform.Find("Char3").gameObject.SetActive(true);
                        
                    }
                    HP6.text = "<color=#C788FF>" + hp6.ToString() + "</color>";
                    hpBar6.GetComponent<Animator>().Play("hpIdle");
                }
                else
                {
                    coin6 = 0;
                    HP6.text = "<color=#C788FF> 0 </color>";

                    newMain.transform.Find("char6/Char").gameObject.SetActive(false);
                    newMain.transform.Find("char6/Char2").gameObject.SetActive(false);
                    newMain.transform.Find("char6/Char3").gameObject.SetActive(false);
                    ui.transform.Find("placeArrows/arrow6").gameObject.SetActive(true);
                    if (Player6.activeSelf == true)
                    {
                        Player6.SetActive(false);
                    }
                    if (hpBar6.activeSelf == true)
                    {
                        hpBar6.GetComponent<Animator>().Play("hpDestr");
                    }
                    ui.transform.Find("form6/Name").gameObject.GetComponentInChildren<Text>().text = "<color=#A796B5>empty</color>";
                    X6 = 60f;
                    D6 = 180f;
                }
                // Mob HP labels show the live value while it is positive. At 0 or below they show
                // 0, but only while the bar object is active.
                if (mobHP01 > 0)
                {
                    mHP1.text = mobHP01.ToString();
                }
                else
                {
                    if (mobHP1.activeSelf == true)
                    {
                        mHP1.text = 0.ToString();
                    }
                }
                if (mobHP02 > 0)
                {
                    mHP2.text = mobHP02.ToString();
                }
                else
                {
                    if (mobHP2.activeSelf == true)
                    {
                        mHP2.text = 0.ToString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each wrapper returns a fresh iterator from pickLoot, so every StartCoroutine call runs its
    /// own pickup. The item number selects the sprite: box 1, gear 2, chip 3, hand 4.
    /// </summary>
    IEnumerator gearLoot()
    {
        return pickLoot("gearCell", 2);
    }

    IEnumerator chipLoot()
    {
        return pickLoot("chipCell", 3);
    }

    IEnumerator handLoot()
    {
        return pickLoot("handCell", 4);
    }

    IEnumerator getLoot()
    {
        return pickLoot("boxCell", 1);
    }

    /// <summary>
    /// A pickup adds one to the stored count under cellKey, capped at 99, so a stored 99 stays 99.
    /// It saves the new count and refreshes the inventory through inventoryA. It then shows the
    /// pick icon 0.7 units above the local character.
    /// </summary>
    IEnumerator pickLoot(string cellKey, int item)
    {
        // The coroutine yields once before doing any work, so the pickup runs after the code of
        // the tick that started it.
        yield return new WaitForSeconds(0f);
        int count = LoadScore2(cellKey) + 1;
        if (count > 99)
        {
            count = 99;
        }
        SaveScore2(cellKey, count);
        StartCoroutine(inventoryA());

        pickA.transform.parent = newMain.transform;
        GameObject pick = newMain.transform.Find("pick").gameObject;
        GameObject pickC = newMain.transform.Find("pick/pick anim").gameObject;
        // The icon sprite is loaded from Resources at items/item plus the item number.
        pickC.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/item" + item);
        pick.transform.position = newMain.transform.Find("char" + myPlace).gameObject.transform.position + Vector3.up * 0.7f;
        pickC.SetActive(true);
        // Playing from normalized time 0 restarts the pick animation even if it is already
        // running, so each pickup shows from the start.
        pickC.GetComponent<Animator>().Play("pick anim", 0, 0f);
    }

    IEnumerator lootRefresh1()
    {
        return lootRefresh(1);
    }

    IEnumerator lootRefresh2()
    {
        return lootRefresh(2);
    }

    /// <summary>
    /// One second after a box result is handled, this hides lootBox n and writes 0 to its room key,
    /// so the result is not handled again. It also clears lootCheck, so the next result from either
    /// box can be taken.
    /// </summary>
    IEnumerator lootRefresh(int n)
    {
        yield return new WaitForSeconds(1f);
        newMain.transform.Find("lootBox" + n).gameObject.SetActive(false);
        ExitGames.Client.Photon.Hashtable set = new ExitGames.Client.Photon.Hashtable();
        set["loot" + n] = 0;
        PhotonNetwork.CurrentRoom.SetCustomProperties(set);
        lootCheck = 0;
    }
}
