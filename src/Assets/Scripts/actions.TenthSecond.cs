/*
 * Runs a per-object polling loop and builds skill tooltips for a networked Unity game. The
 * coroutine tenthsecond wakes every 0.1 seconds. Depending on this object's tag or name, it checks
 * nearby colliders for viruses, needles, rush hits and area hits, derives new HP from static
 * MenuManager2 fields and damage from skillAddDMG, and sends the results to every client through
 * the virusHeal and rDMG RPCs. It also prunes elevator blocks from dusts, expires bullets that are
 * far from their owner, and moves the two dinamic blocks in opposite directions. The branches
 * share fields such as tempDMG, tempHP, tempTarget, tempDamager, tempNumber, mobNumber and
 * rushCheck, so values one branch writes can be read by another in a later tick. infoS1 and infoS2
 * fill the shared info panel's Name and Desc texts with English or Ukrainian skill descriptions,
 * chosen by language, robot, skill choice and mode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun.UtilityScripts;
using static MenuManager2;

public partial class actions : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Polling coroutine that runs once it is started. Every branch below tests this object's own
    /// tag or name, so one method serves characters, mobs, bullets, blocks and mob777 objects
    /// alike.
    /// </summary>
    IEnumerator tenthsecond()
    {
        // Never exits on its own; Unity stops it when the coroutine is stopped or the GameObject
        // is disabled or destroyed.
        while (true)
        {
            // Fixed tick of 0.1 s, so every per-tick step below happens about ten times a second;
            // for example, 0.02 units per tick is 0.2 units per second.
            yield return new WaitForSeconds(0.1f);
            // Player characters carry a team1 or team2 tag; only they check for viruses and
            // needles here.
            if (gameObject.tag == "team1" || gameObject.tag == "team2")
                {
                   // Runs only when LootMaker.menuXgame is 1.
                   if (LootMaker.menuXgame==1)
                   {
                       // Clears killed when it names a slot whose charN value is 0; for example,
                       // char3 == 0 with killed == 3 sets killed to 0, while char3 == 2 leaves it
                       // at 3.
                       if (char1==0 && killed == 1) { killed = 0; }
                       if (char2==0 && killed == 2) { killed = 0; }
                       if (char3==0 && killed == 3) { killed = 0; }
                       if (char4==0 && killed == 4) { killed = 0; }
                       if (char5==0 && killed == 5) { killed = 0; }
                       if (char6==0 && killed == 6) { killed = 0; }
                   }
                   
                   // Viruses are picked up within 0.6 units, twice the 0.3 radius used for
                   // needles.
                   Collider2D[] victims2 = Physics2D.OverlapCircleAll(gameObject.transform.position, 0.6f);
                   foreach (Collider2D victim2 in victims2)
                   {
                       if (victim2.name == "virus1(Clone)")
                       {
                           victim2.GetComponent<Animator>().Play("virX");
                           // Disabling the virus's capsule colliders removes it from later
                           // OverlapCircleAll results, because Physics2D ignores disabled
                           // colliders, so one contact is handled only once.
                           foreach (CapsuleCollider2D comp in victim2.GetComponents<CapsuleCollider2D>())
                           {
                               comp.enabled = false;
                           }

                           // Each client runs this loop for every character. Only the client whose
                           // local slot matches this character sends the RPC, so one contact
                           // produces a single virusHeal call instead of one per client.
                           if (gameObject.name == "char"+myPlace)
                           {
                               // The second RPC argument tells virus1 (1) apart from virus2 (2).
                               tempParameter = 1;
                               tempMe = myPlace;
                               photonView.RPC("virusHeal", RpcTarget.All, tempMe, tempParameter);
                           }

                       }
                       
                       if (victim2.name == "virus2(Clone)")
                       {
                           victim2.GetComponent<Animator>().Play("virX2");
                           foreach (CapsuleCollider2D comp in victim2.GetComponents<CapsuleCollider2D>())
                           {
                               comp.enabled = false;
                           }
                           
                           if (gameObject.name == "char"+myPlace)
                           {
                               tempParameter = 2;
                               tempMe = myPlace;
                               photonView.RPC("virusHeal", RpcTarget.All, tempMe, tempParameter);
                           }
                       }

                   }
                
                
                
                
                // Needles hit within 0.3 units of this character.
                Collider2D[] victims = Physics2D.OverlapCircleAll(gameObject.transform.position, 0.3f);
                foreach (Collider2D victim in victims)
                {
                    if (victim.name == "needle(Clone)")
                    {
                    
                        // A needle's tag holds its owner's slot number. The owner's character is
                        // looked up by it, and needles whose owner shares this character's team
                        // tag are skipped.
                        if (gameObject.tag != newMain.transform.Find("char" + victim.tag).gameObject.tag)
                        {
                            // Only the client that owns the needle reports the hit, so the damage
                            // RPC goes out once.
                            if (victim.tag == myPlace.ToString())
                            {
                                Debug.Log("1111111111111111111111x ");
                                // Maps this character's name to its slot 1 to 6; any other name
                                // leaves tempTarget holding a value from an earlier branch.
                                if (gameObject.name == "char1") { tempTarget = 1; }
                                if (gameObject.name == "char2") { tempTarget = 2; }
                                if (gameObject.name == "char3") { tempTarget = 3; }
                                if (gameObject.name == "char4") { tempTarget = 4; }
                                if (gameObject.name == "char5") { tempTarget = 5; }
                                if (gameObject.name == "char6") { tempTarget = 6; }
                                tempDamager = myPlace;
                                tempSdmg = skillAddDMG;
                                // Needle damage is 60 plus twice skillAddDMG; for example,
                                // skillAddDMG 15 gives 15 * 2 + 60 = 90.
                                tempDMG = tempSdmg * 2 + 60;
                                // Reads the static int field hp1 to hp6 from MenuManager2 by
                                // reflection. The field must exist and be an int, or GetValue or
                                // the cast throws.
                                var HpInformation = (int)typeof(MenuManager2).GetField("hp"+tempTarget).GetValue(null);
                                tempHpBar = UI.transform.Find("hpBar" + tempTarget).gameObject;
                            
                                // The new HP is not clamped here and can go below zero, for
                                // example 50 - 90 = -40.
                                tempHP = HpInformation - tempDMG;

                                // Sends the absolute new HP, the damage, the target slot and the
                                // damager slot to all clients, including this one.
                                photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                                // Disabling the needle's collider keeps the same needle from
                                // registering again on the next tick.
                                victim.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                            }
                        }

                    }
                }
            }   
            
            // Mobs check only for needles, using the same 0.3 radius.
            if (gameObject.tag == "mob")
            {                    
                Collider2D[] victims = Physics2D.OverlapCircleAll(gameObject.transform.position, 0.3f);
                foreach (Collider2D victim in victims)
                {
                    // The owner-slot tag test comes first, so only the needle owner's client
                    // handles the hit.
                    if (victim.tag == myPlace.ToString())
                    {

                        if (victim.name == "needle(Clone)")
                        {
                            // mobNumber is a shared field; a name other than mob1 or mob2 keeps
                            // whatever value it held before.
                            if (gameObject.name == "mob1")
                            {
                                mobNumber = 1;
                            }
                            if (gameObject.name == "mob2")
                            {
                                mobNumber = 2;
                            }
                            tempDamager = myPlace;
                            tempSdmg = skillAddDMG;
                            tempDMG = tempSdmg * 2 + 60;
                            // Mobs use target indices after the six character slots, so mob1
                            // becomes 7 and mob2 becomes 8.
                            tempTarget = mobNumber + 6;
                            // The HP field name is built as mobHP01 or mobHP02 from mobNumber.
                            var HpInformation = (int)typeof(MenuManager2).GetField("mobHP0"+mobNumber).GetValue(null);
                            tempHpBar = UI.transform.Find("hpMob" + mobNumber).gameObject;
                            tempHP = HpInformation - tempDMG;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                            victim.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
                            Debug.Log("пук среньк   х х x ");
                        }
                    }
                    
                }  
            }
            
            // Only the local player's own character prunes elevators.
            if (gameObject.name == "char"+MenuManager2.myPlace)
            {
                GameObject elevatorBlock1 = newMain.transform.Find("BLOCKS/elevator1").gameObject;
                GameObject elevatorBlock2 = newMain.transform.Find("BLOCKS/elevator2").gameObject;
                    
                // Only vertical distance is compared; horizontal offset is ignored.
                float elevatorDistance1 = Mathf.Abs(gameObject.transform.position.y - elevatorBlock1.transform.position.y);
                float elevatorDistance2 = Mathf.Abs(gameObject.transform.position.y - elevatorBlock2.transform.position.y);
                    
                // An elevator more than 2 units above or below is removed from dusts. This call
                // repeats every tick while it stays out of range.
                if (elevatorDistance1 > 2.0f)
                {
                    dusts.Remove(elevatorBlock1.gameObject);
                }
                
                if (elevatorDistance2 > 2.0f)
                {
                    dusts.Remove(elevatorBlock2.gameObject);
                }
                    
            }
            
            // A bullet's tag holds its owner's slot, which is used to find the owner's character.
            if (gameObject.name == "bullet(Clone)")
            {
                GameObject ownerChar = newMain.transform.Find("char" + gameObject.tag).gameObject;  
                
                    // Once the bullet is more than 5.8 units from its owner, the bulletX animation
                    // plays. This repeats each tick while the bullet stays out of range.
                    if (Vector2.Distance(gameObject.transform.position, ownerChar.transform.position) > 5.8f)
                    {
                        gameObject.GetComponent<Animator>().Play("bulletX");
                    }
            }
            
            
            // rushCheck is set to 1 outside this method. Any hit below resets it, which ends the
            // check for later ticks, but the foreach still runs to the end, so several overlapping
            // targets can be hit in the same tick.
            if (rushCheck == 1)
            {
            
                GameObject cR11 = newMain.transform.Find("char1").gameObject;
                GameObject cR21 = newMain.transform.Find("char2").gameObject;
                GameObject cR31 = newMain.transform.Find("char3").gameObject;
                GameObject cR12 = newMain.transform.Find("char4").gameObject;
                GameObject cR22 = newMain.transform.Find("char5").gameObject;
                GameObject cR32 = newMain.transform.Find("char6").gameObject;
                // Rush damage is 30 plus skillAddDMG; for example, 20 gives 50.
                tempSdmg = 0;
                tempSdmg = skillAddDMG;
                tempDMG = tempSdmg + 30;
            
            
                // The rush circle is centred on the local player's character, not on this object.
                rushObject = newMain.transform.Find("char" + MenuManager2.myPlace).gameObject;

                Collider2D[] targetsR = Physics2D.OverlapCircleAll(rushObject.transform.position, 0.5f);
                foreach (Collider2D target in targetsR)
                {
                    if (target.name == "mob1")
                    {
                        mobNumber = 1;
                    }
                    if (target.name == "mob2")
                    {
                        mobNumber = 2;
                    }
                    // Mob hits exclude this object itself. mobNumber comes from the name checks
                    // just above, or from an earlier value.
                    if (target.gameObject.CompareTag("mob") && target.gameObject != gameObject)
                    {
                        
                        var HpInformation = (int)typeof(MenuManager2).GetField("mobHP0" + mobNumber).GetValue(null);
                        tempHpBar = UI.transform.Find("hpMob" + mobNumber).gameObject;
                            
                        tempHP = HpInformation - tempDMG;
                        tempTarget = mobNumber + 6;
                        tempDamager = myPlace;
                        // The mob hit is sent only when tempNumber equals myPlace. tempNumber is
                        // written by the mob777 branch, so this depends on a value left from an
                        // earlier tick.
                        if (tempNumber == myPlace)
                        {
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        rushCheck = 0;
                    }
                    
                    
                    
                    
                    
                    // team2 targets can be hit only when this object is not team2. Each of char4
                    // to char6 is matched by reference.
                    if (!gameObject.CompareTag("team2") && target.gameObject.CompareTag("team2") && target.gameObject != gameObject)
                    {
                        if(target.gameObject==cR12)
                        {
                            // Reads the static hp4 field directly rather than through reflection.
                            tempHP = hp4 - tempDMG;
                            tempTarget = 4;
                            tempDamager = myPlace;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        if (target.gameObject==cR22)
                        {
                            tempHpBar = UI.transform.Find("hpBar5").gameObject;
                            tempHP = hp5 - tempDMG;
                            tempTarget = 5;
                            tempDamager = myPlace;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        if (target.gameObject==cR32)
                        {
                            tempHpBar = UI.transform.Find("hpBar6").gameObject;
                            tempHP = hp6 - tempDMG;
                            tempTarget = 6;
                            tempDamager = myPlace;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        rushCheck = 0;
                    }
                    
                    // Mirror of the team2 case for team1 targets in slots 1 to 3.
                    if (!gameObject.CompareTag("team1") && target.gameObject.CompareTag("team1") && target.gameObject != gameObject)
                    {
                        if(target.gameObject==cR11)
                        {
                            tempHpBar = UI.transform.Find("hpBar1").gameObject;
                            tempHP = hp1 - tempDMG;
                            tempTarget = 1;
                            tempDamager = myPlace;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        if (target.gameObject==cR21)
                        {
                            tempHpBar = UI.transform.Find("hpBar2").gameObject;
                            tempHP = hp2 - tempDMG;
                            tempTarget = 2;
                            tempDamager = myPlace;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        if (target.gameObject==cR31)
                        {
                            tempHpBar = UI.transform.Find("hpBar3").gameObject;
                            tempHP = hp3 - tempDMG;
                            tempTarget = 3;
                            tempDamager = myPlace;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        rushCheck = 0;
                    }
                    
                    
                    
                }
            }
            
            
            
            // Only dinamicBlock1's instance moves the pair, so the blocks shift once per tick.
            // Setting blockCheck or blockCheck2 pauses the motion.
            if (gameObject == dinamicBlock1 && !blockCheck && !blockCheck2)
            {
                Collider2D colLeft = point01a.GetComponent<Collider2D>();
                Collider2D colRight = point01b.GetComponent<Collider2D>();
                Collider2D colDinamic1 = dinamicBlock1.GetComponent<Collider2D>();
                // distanceUp is measured between collider centres to point01a, and distanceDown to
                // point01b.
                float distanceUp = Vector2.Distance(colLeft.bounds.center, colDinamic1.bounds.center);
                float distanceDown = Vector2.Distance(colRight.bounds.center, colDinamic1.bounds.center);
                
                // While rev1 is 0 and point01a is more than 1 unit away, block1 rises 0.02 per
                // tick and block2 drops by the same amount.
                if (gameObject == dinamicBlock1 && distanceUp > 1.0f && rev1 == 0)
                {
                    float delta = 0.02f;
                    Vector3 pos1 = dinamicBlock1.transform.position;
                    pos1.y += delta;
                    dinamicBlock1.transform.position = pos1;

                    Vector3 pos2 = dinamicBlock2.transform.position;
                    pos2.y -= delta;
                    dinamicBlock2.transform.position = pos2;
                } 
                // Within 1 unit of point01a, rev1 = 1 stops the rise and rev2 = 0 enables the
                // descent.
                if (gameObject == dinamicBlock1 && distanceUp <= 1.0f && rev1 == 0)
                {
                    rev1 = 1;
                    rev2 = 0;
                }
                
                // Mirror case: block1 drops and block2 rises while rev2 is 0 and point01b is more
                // than 1 unit away.
                if (gameObject == dinamicBlock1 && distanceDown > 1.0f && rev2 == 0)
                {
                    float delta = 0.02f;
                    Vector3 pos1 = dinamicBlock1.transform.position;
                    pos1.y -= delta;
                    dinamicBlock1.transform.position = pos1;

                    Vector3 pos2 = dinamicBlock2.transform.position;
                    pos2.y += delta;
                    dinamicBlock2.transform.position = pos2;
                }  
                // Reaching point01b sets rev2 and clears rev1, so the pair keeps moving back and
                // forth between the two points.
                if (gameObject == dinamicBlock1 && distanceDown <= 1.0f && rev2 == 0)
                {
                    rev2 = 1;
                    rev1 = 0;
                }  

            }
            
            
            
            
            // Area hit for objects tagged mob777, centred on this object.
            if (gameObject.tag == "mob777")
            {
                GameObject c11 = newMain.transform.Find("char1").gameObject;
                GameObject c21 = newMain.transform.Find("char2").gameObject;
                GameObject c31 = newMain.transform.Find("char3").gameObject;
                GameObject c12 = newMain.transform.Find("char4").gameObject;
                GameObject c22 = newMain.transform.Find("char5").gameObject;
                GameObject c32 = newMain.transform.Find("char6").gameObject;
                tempSdmg = 0;
                // The front sight, point and focus objects are found by prefixing this object's
                // tag. Transform.Find returns null when nothing matches, and .gameObject then
                // throws.
                var fs = newMain.transform.Find("char" + gameObject.tag + "/front sight").gameObject;
                var pointx = newMain.transform.Find("point" + gameObject.tag).gameObject;
                // Hides the point sprite on every tick this branch runs.
                pointx.GetComponent<SpriteRenderer>().enabled = false;
                var foc = newMain.transform.Find("char" + gameObject.tag).gameObject;
                var anifs = fs.GetComponent<Animator>();
                
                tempDamager = myPlace;
                tempSdmg = skillAddDMG;
                // Records the slot this object matches in tempNumber, which the rush branch reads
                // for its mob-hit test.
                if (gameObject == c11) { tempDMG = DMG1+tempSdmg; tempNumber = 1; }
                if (gameObject == c21) { tempDMG = DMG2 + tempSdmg; tempNumber = 2; }
                if (gameObject == c31) { tempDMG = DMG3 + tempSdmg; tempNumber = 3; }
                if (gameObject == c12) { tempDMG = DMG4 + tempSdmg; tempNumber = 4; }
                if (gameObject == c22) { tempDMG = DMG5 + tempSdmg; tempNumber = 5; }
                if (gameObject == c32) { tempDMG = DMG6 + tempSdmg; tempNumber = 6; }
                // The damage used below is 20 plus twice skillAddDMG; for example, 10 gives 40.
                tempDMG = tempSdmg*2 + 20;
                
                // Catches every collider within 0.5 units of this object.
                Collider2D[] targetsR = Physics2D.OverlapCircleAll(gameObject.transform.position, 0.5f);
                foreach (Collider2D target in targetsR)
                {
                    if (target.name == "mob1")
                    {
                        mobNumber = 1;
                    }
                    if (target.name == "mob2")
                    {
                        mobNumber = 2;
                    }
                    if (target.gameObject.CompareTag("mob") && target.gameObject != gameObject)
                    {

                        var HpInformation = (int)typeof(MenuManager2).GetField("mobHP0" + mobNumber).GetValue(null);
                        tempHpBar = UI.transform.Find("hpMob" + mobNumber).gameObject;
                        tempHP = HpInformation - tempDMG;
                        tempTarget = mobNumber + 6;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        // A mob hit here also clears rushCheck.
                        rushCheck = 0;
                    }
                    
                    
                    
                    
                    
                    // team2 characters are hit only when the focus character foc is not team2;
                    // team1 uses the mirror test below.
                    if (target.gameObject.CompareTag("team2") && target.gameObject != gameObject && !foc.gameObject.CompareTag("team2"))
                    {
                        if(target.gameObject==c12)
                        {
                            tempHP = hp4 - tempDMG;
                            tempTarget = 4;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        if (target.gameObject==c22)
                        {
                            tempHpBar = UI.transform.Find("hpBar5").gameObject;
                            tempHP = hp5 - tempDMG;
                            tempTarget = 5;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        if (target.gameObject==c32)
                        {
                            tempHpBar = UI.transform.Find("hpBar6").gameObject;
                            tempHP = hp6 - tempDMG;
                            tempTarget = 6;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        rushCheck = 0;
                    }
                    
                    if (target.gameObject.CompareTag("team1") && target.gameObject != gameObject && !foc.gameObject.CompareTag("team1"))
                    {
                        if(target.gameObject==c11)
                        {
                            tempHpBar = UI.transform.Find("hpBar1").gameObject;
                            tempHP = hp1 - tempDMG;
                            tempTarget = 1;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        if (target.gameObject==c21)
                        {
                            tempHpBar = UI.transform.Find("hpBar2").gameObject;
                            tempHP = hp2 - tempDMG;
                            tempTarget = 2;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        if (target.gameObject==c31)
                        {
                            tempHpBar = UI.transform.Find("hpBar3").gameObject;
                            tempHP = hp3 - tempDMG;
                            tempTarget = 3;
                            photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                        }
                        rushCheck = 0;
                    }
                    
                    
                    
                }  
                Debug.Log("пук среньк   х х x ");
            }
 
            
        }

    }                        

        
        
        
        
        

    /// <summary>
    /// Shows the first skill's tooltip. menuXgame 1 and 0 select different placement, font size and
    /// text.
    /// </summary>
    public void infoS1()
    {
        if(LootMaker.menuXgame==1)
        {
            // In mode 1 the panel is shown only while skillx is 0.
            if (skillx == 0)
            {
                Desc.fontSize = 35;
                info.SetActive(true);
                // Places the panel 2.3 units up and 1.9 units right of this object.
                info.transform.position = gameObject.transform.position +
                                          Vector3.up * 2.3f + Vector3.right * 1.9f;
                // chosenRobot0 1 to 3 selects the text. Any other value shows the panel with
                // whatever Name and Desc already held.
                if (LootMaker.chosenRobot0 == 1)
                {
                    if (skill == 0)
                    {
                        // language 1 selects English and 2 selects Ukrainian; any other value
                        // leaves the texts unchanged.
                        if (language == 1)
                        {
                            Name.text = "Stray Bullet";
                            // Uses Unity rich-text colour tags, with a nested colour that
                            // highlights the numbers.
                            Desc.text = "<color=#DBFF5A>Deals damage equal to " + "<color=#FFA07A>50%</color>" +
                                        " of your rage, " + "+<color=#FFA07A>1-90</color>" + " points of random damage.</color>";
                        }
                        if (language == 2)
                        {
                            Name.text = "Блукаюча Куля";
                            Desc.text = "<color=#DBFF5A>Завдає шкоду в розмірі " + "<color=#FFA07A>50%</color>" +
                                        " від люті, " + "+<color=#FFA07A>1-90</color>" + " од. випадкової шкоди.</color>";
                        }
                    }
                        
                }
                if (LootMaker.chosenRobot0 == 2)
                {
                    if (skill == 0)
                    {
                        if (language == 1)
                        {
                            Name.text = "Charge Attack";
                            Desc.text = "<color=#DBFF5A>" + "+5 rage. " + "Deals damage equal to " + "<color=#FFA07A>100%</color> " +
                                        "of your rage. " + "<color=#FFA07A>+30</color>" + " damage to a target in the front row.</color>";
                        }
                        if (language == 2)
                        {
                            Name.text = "Атака Напролом";
                            Desc.text = "<color=#DBFF5A>" + "+5 до люті. " + "Завдає шкоду в розмірі " + "<color=#FFA07A>100%</color> " +
                                        "від люті. " + "<color=#FFA07A>+30</color>" +
                                        " од. по цілі на передній позиції.</color>";
                        }
                    }

                }

                // For robot 3 the text depends on s1choice; only choices 1 and 7 have a
                // description.
                if (LootMaker.chosenRobot0 == 3 && skill == 0)
                {
                    if (MenuManager2.s1choice == 1)
                    {
                        if (MenuManager2.language == 1)
                        {
                            Name.text = "Nuclear Ritual";
                            Desc.text = "<color=#DBFF5A>Deals damage equal to " + "<color=#FFA07A>120%</color>" + " of your rage. " +
                                        "If HP is below 100, each additional lost HP increases attack power by 1.</color>";
                        }

                        if (MenuManager2.language == 2)
                        {
                            Name.text = "Ядерний Ритуал";
                            Desc.text = "<color=#DBFF5A>Завдає шкоду в розмірі " + "<color=#FFA07A>120%</color> " +
                                        "від люті. При оз. нижче 100, кожна наступна втрачена " +
                                        "оз. збільшить силу атаки на 1.</color>";
                        }
                    }
                    if (MenuManager2.s1choice == 7)
                    {
                        // A smaller font fits the longer virus description.
                        Desc.fontSize = 30;
                        if (MenuManager2.language == 1)
                        {
                            Name.text = "Mutant Virus";
                            Desc.text = "<color=#DBFF5A>Summons a virus that, when attacked, deals " +
                                        "<color=#FFA07A>50</color> damage to the enemy and prevents them from " +
                                        "maneuvering in the next turn.</color>";
                        }

                        if (MenuManager2.language == 2)
                        {
                            Name.text = "Вірус-мутант";
                            Desc.text = "<color=#DBFF5A>Викликає віррус, атакувавши якого, ворог отримає " +
                                        "<color=#FFA07A>50</color>  од. шкоди, і не зможе маневрувати в наступному ході.</color>";
                        }
                    }
                }
            }
        }
        // Mode 0 sets a larger font, puts the panel 0.5 up and 2.5 right, and skips the skill and
        // skillx checks.
        if(LootMaker.menuXgame==0)
        {
            Desc.fontSize = 37;
            info.SetActive(true);
            info.transform.position = gameObject.transform.position + Vector3.up * 0.5f + Vector3.right * 2.5f;


            if (LootMaker.chosenRobot0 == 1)
            {
                if (language == 1)
                {
                    Name.text = "Domination";
                    Desc.text = "<color=#DBFF5A>Deals damage equal to " + "<color=#FFA07A>100%</color>" +
                                " of your rage, " + "<color=#FFA07A>+20</color>" +
                                " for each enemy with a lower rage level.</color>";
                }
                if (language == 2)
                {
                    Name.text = "Домінаця";
                    Desc.text = "<color=#DBFF5A>Завдає шкоду в розмірі " + "<color=#FFA07A>100%</color>" +
                                " від люті. " + "<color=#FFA07A>+20</color>" +
                                " за кожного ворога з нижчим її показником.</color>";
                }
            }
            if (LootMaker.chosenRobot0 == 2)
            {
                if (language == 1)
                {
                    Name.text = "Imitation of Anger";
                    Desc.text = "<color=#DBFF5A>Deals damage equal to " + "<color=#FFA07A>100%</color>" +
                                " of your rage, " + "<color=#FFA07A>+35</color>" +
                                " for each hit taken during the current turn.</color>";
                }
                if (language == 2)
                {
                    Name.text = "Імітація Гніву";
                    Desc.text = "<color=#DBFF5A>Завдає шкоду в розмірі " + "<color=#FFA07A>100%</color>" +
                                " від люті, " + "<color=#FFA07A>+35</color>" +
                                " од. за кожен отриманий в поточному ході удар.</color>";
                }
            }
            if (LootMaker.chosenRobot0 == 3)
            {
                if (language == 1)
                {
                    Name.text = "Broken Shackles";
                    Desc.text = "<color=#DBFF5A>Deals minor damage equal to " + "<color=#FFA07A>50%</color>" +
                                " of your rage, but doubles attack " +
                                "power in the next turn.</color>";
                }
                if (language == 2)
                {
                    Name.text = "Розбиті Кайдани";
                    Desc.text = "<color=#DBFF5A>Завдає незначну шкоду в розмірі " + "<color=#FFA07A>50%</color>" +
                                " від люті, проте, вдвічі збільшує" +
                                " силу атаки в наступному ході.</color>";
                }
            }
        }
    }

    /// <summary>
    /// Shows the second skill's tooltip, which has the same text for every robot. The font size is
    /// set even when the panel is not shown.
    /// </summary>
    public void infoS2()
    {
        Desc.fontSize = 35;
        // The panel appears only when myChar is non-zero and both skill and skillx are 0.
        if (myChar != 0)
        {
            if (skill==0)
            {
                if (skillx==0 )
                {
                    
                    // Placed 2.3 units up and only 0.05 units right, nearly centred over this
                    // object.
                    info.SetActive(true);
                    info.transform.position = gameObject.transform.position +
                                              Vector3.up * 2.3f + Vector3.right * 0.05f;
                    if (language == 1)
                    {
                        Name.text = "Concentrated Attack";
                        Desc.text = "<color=#DBFF5A>Deals damage equal to " + "<color=#FFA07A>100%</color>" +
                                    " of your rage.</color>";
                    }
                    if (language == 2)
                    {
                        Name.text = "Сконцентрована Атака";
                        Desc.text = "<color=#DBFF5A>Завдає шкоду в розмірі " + "<color=#FFA07A>100%</color>" +
                                    " від люті.</color>";
                    }

                }

            }
        }
    }
}
