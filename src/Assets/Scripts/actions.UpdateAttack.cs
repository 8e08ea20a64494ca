/*
 * Runs the per-object behaviour for one component shared by characters, projectiles, effects and
 * loot icons, picking what to do by the object's name, tag or reference. Update moves projectiles
 * every frame. attackDMG and s2DMG find enemies in a small circle in front of the character and
 * report each hit through the "rDMG" RPC. Only the client whose local slot matches the attacker
 * sends that RPC, so every client can run the same code but each hit goes out once. Shared game
 * state lives in static MenuManager2 fields, and per-hit working values sit in instance temp
 * fields that each method overwrites.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Firebase;
using Firebase.Database;
using System.Linq;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class actions : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Shows the "rush" child and turns off physics simulation, so the body stops colliding and
    /// moving under physics until a rushOffN RPC for its slot turns simulation back on.
    /// </summary>
    public void rush0()
    {
        gameObject.transform.Find("rush").gameObject.SetActive(true);
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
    }
    /// <summary>
    /// Same pattern as rush0, but it shows the "rageBuff2" child; simulation is turned back on by
    /// the same rushOffN RPCs.
    /// </summary>
    public void punish0()
    {
         gameObject.transform.Find("rageBuff2").gameObject.SetActive(true);
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
    }
    /// <summary>
    /// Runs on each client that receives the RPC and turns simulation back on for char1 under
    /// newMain. Photon finds RPCs by method name, so there is one variant per slot and the caller
    /// picks the one for its slot.
    /// </summary>
    [PunRPC]
    private void rushOff1()
    {
        newMain.transform.Find("char1").gameObject.GetComponent<Rigidbody2D>().simulated = true; 
    }
    [PunRPC]
    private void rushOff2()
    {
        newMain.transform.Find("char2").gameObject.GetComponent<Rigidbody2D>().simulated = true; 
    }
    [PunRPC]
    private void rushOff3()
    {
        newMain.transform.Find("char3").gameObject.GetComponent<Rigidbody2D>().simulated = true; 
    }
    [PunRPC]
    private void rushOff4()
    {
        newMain.transform.Find("char4").gameObject.GetComponent<Rigidbody2D>().simulated = true; 
    }
    [PunRPC]
    private void rushOff5()
    {
        newMain.transform.Find("char5").gameObject.GetComponent<Rigidbody2D>().simulated = true; 
    }
    [PunRPC]
    private void rushOff6()
    {
        newMain.transform.Find("char6").gameObject.GetComponent<Rigidbody2D>().simulated = true; 
    }
    /// <summary>
    /// Called every frame on every object with this component; each block checks name, tag or
    /// reference first, so only the blocks that match this object act.
    /// </summary>
    void Update()
    {
        
        // Virus clones drift diagonally: tag "1" goes up-right and tag "2" goes down-left. The
        // Lerp toward a point 0.05/0.03 ahead with factor 5*deltaTime moves about 0.25*deltaTime
        // in x per frame, which is roughly 0.25 units/s in x and 0.15 in y.
        if (gameObject.name == "virus1(Clone)" || gameObject.name == "virus2(Clone)")
        {
            if (gameObject.tag == "1")
        {
            float xx = gameObject.transform.position.x + 0.05f;float yy = gameObject.transform.position.y + 0.03f; 
            Vector3 forwardPos = new Vector3(xx, yy, 0);       
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, forwardPos, 5.0f * Time.deltaTime);
        }   
        if (gameObject.tag == "2")
        {
            float xx = gameObject.transform.position.x - 0.05f;float yy = gameObject.transform.position.y - 0.03f; 
            Vector3 forwardPos = new Vector3(xx, yy, 0);       
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, forwardPos, 5.0f * Time.deltaTime);
        } 
        }
        
        if (gameObject.name == "needle(Clone)") 
        { 
            // The target is newMain's child "point" plus this object's tag, so the tag must match
            // an existing point object or Find returns null and .gameObject throws.
            GameObject point = newMain.transform.Find("point" + gameObject.tag).gameObject;
            Vector3 pos = new Vector3(point.transform.position.x, point.transform.position.y, 0);
            // Moves at 1 unit/s while more than 6.5 units from the point. Vector2.MoveTowards
            // drops z, so the needle stays at z 0. Inside that range it stops and calls
            // Play("tentacles00") every frame.
            if (Vector3.Distance(gameObject.transform.position, point.transform.position) > 6.5f)
            {
                transform.position = Vector2.MoveTowards(this.transform.position, pos, 1.0f * Time.deltaTime);
            } else 
            {
                gameObject.GetComponent<Animator>().Play("tentacles00");
            }
        }
        
        if (gameObject.name == "blast(Clone)") 
        { 
            // Checks a 0.4-radius circle each frame; any team1 or team2 collider inside makes the
            // blast play "boom", once per overlapping collider.
            foreach (Collider2D hit in Physics2D.OverlapCircleAll(gameObject.transform.position,0.4f))
             {
                 if (hit.gameObject.CompareTag("team1") || hit.gameObject.CompareTag("team2"))
                 {
gameObject.GetComponent<Animator>().Play("boom");

                 }
                 
             }
        }

 // bullet, bomb and trap are compared by reference, so only the instance held in that field moves.
 // Multiplying transform.right by the sign of localScale.x makes a sprite mirrored by negative x
 // scale travel the other way. MoveTowards toward a point one unit ahead gives a bullet speed of 5
 // units/s.
 if (gameObject == bullet  )
            {
                Vector3 forwardPos = transform.right * Mathf.Sign(transform.localScale.x);
                Vector3 pos = transform.position + forwardPos;
                transform.position = Vector3.MoveTowards(this.transform.position, pos, gameObject == bullet ? 5f * Time.deltaTime : 0);
                
            }

  // Same motion as the bullet block, at 1 unit/s.
  if (gameObject == bomb  )
            {
                Vector3 forwardPos = transform.right * Mathf.Sign(transform.localScale.x);
                Vector3 pos = transform.position + forwardPos;
                transform.position = Vector3.MoveTowards(this.transform.position, pos, gameObject == bomb ? 1f * Time.deltaTime : 0);
                
            }

            // Same motion as the bullet block, at 5 units/s.
            if (gameObject == trap  )
            {
                Vector3 forwardPos = transform.right * Mathf.Sign(transform.localScale.x);
                Vector3 pos = transform.position + forwardPos;
                transform.position = Vector3.MoveTowards(this.transform.position, pos, gameObject == trap ? 5f * Time.deltaTime : 0);
                
            }

            // blockCheck2 follows controller.BC: 1 gives true and 0 gives false. Any other value
            // leaves the flag as it was.
            if (controller.BC == 1 ) { blockCheck2 = true;}
            if (controller.BC == 0 ) { blockCheck2 = false;}


            // Frost bolts travel at 3 units/s along their facing.
            if (gameObject.CompareTag("frostB"))
            {
                Vector3 forwardPos = transform.right * Mathf.Sign(transform.localScale.x);
                Vector3 pos = transform.position + forwardPos;
                transform.position = Vector3.MoveTowards(this.transform.position, pos, gameObject.CompareTag("frostB") ? 3f * Time.deltaTime : 0);

                 // The local fbDir records the last direction applied, so the 180° turn around y
                 // happens once per change of controller.fbDir and not every frame. The turn also
                 // flips transform.right, so the bolt reverses.
                 if (controller.fbDir == 1 && fbDir == 0) { gameObject.transform.Rotate(0f, 180f, 0f); fbDir = 1;  }
                if (controller.fbDir == 0 && fbDir == 1) { gameObject.transform.Rotate(0f, 180f, 0f); fbDir = 0;  }
            }
    }

    /// <summary>
    /// Clones the "sound1" template under newMain at this position, then turns on the clone and its
    /// "s9" child. The clone is switched on explicitly, so the template itself can stay inactive.
    /// </summary>
    public void useX()
         {
             GameObject soundClone = Instantiate(newMain.transform.Find("sound1").gameObject, gameObject.transform.position, Quaternion.identity );
             soundClone.SetActive(true);
             soundClone.transform.Find("s9").gameObject.SetActive(true);
         }

    /// <summary>
    /// Spawns an active copy of newMain's "fooh" object at this position.
    /// </summary>
    public void fooh()
         {
             GameObject foohClone = Instantiate(newMain.transform.Find("fooh").gameObject, gameObject.transform.position, Quaternion.identity );
             foohClone.SetActive(true);
         }


/// <summary>
/// Melee hit: spawns the fooh effect, works out this object's slot, then scans a 0.5-radius circle
/// around the "front sight" child. Every opponent found gets a new HP and an rDMG call with (new
/// hp, damage, target id, attacker slot).
/// </summary>
public void attackDMG()
         {
            GameObject foohClone =  Instantiate(newMain.transform.Find("fooh").gameObject, gameObject.transform.position, Quaternion.identity );
             foohClone.SetActive(true);
             GameObject attack = gameObject.transform.Find("front sight").gameObject;
             GameObject char1 = newMain.transform.Find("char1").gameObject;
             GameObject char2 = newMain.transform.Find("char2").gameObject;
             GameObject char3 = newMain.transform.Find("char3").gameObject;
             GameObject char4 = newMain.transform.Find("char4").gameObject;
             GameObject char5 = newMain.transform.Find("char5").gameObject;
             GameObject char6 = newMain.transform.Find("char6").gameObject;
             // The local player's own character, chosen by MenuManager2.myPlace.
             GameObject me = newMain.transform.Find("char" + MenuManager2.myPlace).gameObject;
             tempTarget = 0;
             tempNumber = 0;
             // tempNumber becomes this object's slot 1–6 by reference comparison, or stays 0 if
             // the object is none of the six characters.
             if (gameObject == char1) {tempNumber = 1;}
             if (gameObject == char2) {tempNumber = 2;}
             if (gameObject == char3) {tempNumber = 3;}
             if (gameObject == char4) {tempNumber = 4;}
             if (gameObject == char5) {tempNumber = 5;}
             if (gameObject == char6) {tempNumber = 6;}

             foreach (Collider2D hit in Physics2D.OverlapCircleAll(attack.transform.position, 0.5f))
             {
                 if (gameObject == me) {
                     // Damage is recomputed only when this is the local player's character;
                     // otherwise tempDMG keeps whatever value this instance already holds. The
                     // base is myDMG + 8.
                     tempDMG = MenuManager2.myDMG + 8;
                     vHeal = MenuManager2.vamp;
                     // Reads the local HP by reflection from the static field "hp" + myPlace.
                     // Below 30% of max HP the limites bonus is added: with myMaxHP 200 the
                     // threshold is 60, so an HP of 59 adds it.
                     if ((int) typeof(MenuManager2).GetField("hp" + MenuManager2.myPlace).GetValue(null) < (MenuManager2.myMaxHP * 30)/100)
                     {
                         tempDMG += MenuManager2.limites;

                     }
                 }

                    tempDamager = tempNumber;
                    // mobNumber is set only for colliders named mob1 or mob2. Other hits leave the
                    // previous value, which is later used for the mob HP field name and the target
                    // id.
                    if (hit.gameObject.name == "mob1")
                    {
                        mobNumber = 1;
                    }
                    if (hit.gameObject.name == "mob2")
                    {
                        mobNumber = 2;
                    }

                    // A team1 attacker hitting a team2 collider. Only slots 4–6 are checked as
                    // targets here.
                    if (hit.gameObject.CompareTag("team2") && gameObject.CompareTag("team1"))
                    {
                        //self
                        if (gameObject == me) {
                            // Runs once per qualifying collider. Each run lowers mpBlock by one
                            // and the mpBlock coroutine adds it back a second later, so two
                            // targets in range lower it by two for that second. Characters of type
                            // 3 skip this.
                            if (MenuManager2.myChar != 3)
                            {
                                MenuManager2.mpBlock--;
                                StartCoroutine(mpBlock());
                            }


                            if (MenuManager2.vamp != 0)
                            {
                                tempMe = MenuManager2.myPlace;
                                photonView.RPC("vampHeal", RpcTarget.All, tempMe, vHeal, tempParameter);
                                
                            }
                
                        }

                        // A target whose buff value is 2 takes half, so 30 damage becomes 15.
                        // tempHP is the target's current static HP minus the damage.
                        if(hit.gameObject == char4) {
                     if (MenuManager2.buff4 == 2) { tempDMG = tempDMG / 2;}
                     tempHpBar = UI.transform.Find("hpBar4").gameObject;
                     tempHP = MenuManager2.hp4 - tempDMG;tempTarget = 4;
                     if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); } }
                 
                     if(hit.gameObject == char5) {
                     if (MenuManager2.buff5 == 2) { tempDMG = tempDMG / 2;}
                     tempHpBar = UI.transform.Find("hpBar5").gameObject;
                     tempHP = MenuManager2.hp5 - tempDMG;tempTarget = 5;
                     if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); } }
                 
                     if(hit.gameObject == char6) {
                     if (MenuManager2.buff6 == 2) { tempDMG = tempDMG / 2;}
                     tempHpBar = UI.transform.Find("hpBar6").gameObject;
                     tempHP = MenuManager2.hp6 - tempDMG;tempTarget = 6;
                     if (tempNumber == MenuManager2.myPlace) {  photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); } }
                     
                     }


                     // The mirror case: a team2 attacker hitting team1, where only slots 1–3 are
                     // checked as targets.
                     if (hit.gameObject.CompareTag("team1") && gameObject.CompareTag("team2"))
                    {
                        //self
                        if (gameObject == me) {
                            if (MenuManager2.myChar != 3)
                            {
                                MenuManager2.mpBlock--;
                                StartCoroutine(mpBlock());
                            }


                            if (MenuManager2.vamp != 0)
                            {
                                tempMe = MenuManager2.myPlace;
                                photonView.RPC("vampHeal", RpcTarget.All, tempMe, vHeal, tempParameter);
                                
                            }
                            
                        }

                        if(hit.gameObject == char1) {
                     if (MenuManager2.buff1 == 2) { tempDMG = tempDMG / 2;}
                     tempHpBar = UI.transform.Find("hpBar1").gameObject;
                     tempHP = MenuManager2.hp1 - tempDMG;tempTarget = 1;
                     if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); } }
                 
                     if(hit.gameObject == char2) {
                     if (MenuManager2.buff2 == 2) { tempDMG = tempDMG / 2;}
                     tempHpBar = UI.transform.Find("hpBar2").gameObject;
                     tempHP = MenuManager2.hp2 - tempDMG;tempTarget = 2;
                     if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); } }
                 
                     if(hit.gameObject == char3) {
                     if (MenuManager2.buff3 == 2) { tempDMG = tempDMG / 2;}
                     tempHpBar = UI.transform.Find("hpBar3").gameObject;
                     tempHP = MenuManager2.hp3 - tempDMG;tempTarget = 3;
                     if (tempNumber == MenuManager2.myPlace) {  photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); } }
                     
                     }



                    // The mob branch does not check the attacker's tag, so characters of either
                    // team damage mobs.
                    if (hit.gameObject.CompareTag("mob"))
                    {
                        if (gameObject == me) {
                            if (MenuManager2.myChar != 3)
                            {
                                MenuManager2.mpBlock--;
                                StartCoroutine(mpBlock());
                            }
                            if (MenuManager2.vamp != 0)
                            {
                                tempMe = MenuManager2.myPlace;
                                photonView.RPC("vampHeal", RpcTarget.All, tempMe, vHeal, tempParameter);
                
                            }
                        }
                        // Mob HP is read by reflection from "mobHP0" + mobNumber. The target id is
                        // mobNumber + 6, so rDMG uses one id range: 1–6 for players and 7–8 for
                        // mobs.
                        int mobhp = (int) typeof(MenuManager2).GetField("mobHP0" + mobNumber).GetValue(null);
                        tempHP = mobhp - tempDMG;tempTarget = mobNumber + 6;
                        if (tempNumber == MenuManager2.myPlace) {  photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); }
                    }
                    
             }

             // tempTarget holds only the last target recorded in the loop, or 0 if nothing was
             // hit. When the local player dealt or took that hit, regen is set to 6.
             if (tempNumber == MenuManager2.myPlace || tempTarget == MenuManager2.myPlace) { MenuManager2.regen = 6; }
             
         } 



    /// <summary>
    /// Waits two seconds and ends; starting it has no other effect.
    /// </summary>
    IEnumerator vampHeal()
       {
            yield return new WaitForSeconds(2);
       }

       /// <summary>
       /// After five seconds it lowers regen by one, except for characters of type 3.
       /// </summary>
       IEnumerator regenC()
       {
            yield return new WaitForSeconds(5);
        if (MenuManager2.myChar != 3)
        {
            MenuManager2.regen--;
        }
       }

/// <summary>
/// Plays "find2" and turns off the Image, so the icon's graphic is hidden.
/// </summary>
public void findUse() {
        gameObject.GetComponent<Animator>().Play("find2");
        gameObject.GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// Sets the loot category from the icon name: gear0–gear8 give 1, chip0–chip8 give 2, and
    /// hand0–hand8 give 3. Any other name leaves newLoot unchanged.
    /// </summary>
    public void findUseX() {
        if (gameObject.name == "gear1" || gameObject.name == "gear2" || gameObject.name == "gear3" || gameObject.name == "gear4" || gameObject.name == "gear5" || gameObject.name == "gear6" || gameObject.name == "gear7" || gameObject.name == "gear8") { MenuManager2.newLoot = 1; }
         if (gameObject.name == "chip1" || gameObject.name == "chip2" || gameObject.name == "chip3" || gameObject.name == "chip4" || gameObject.name == "chip5" || gameObject.name == "chip6" || gameObject.name == "chip7" || gameObject.name == "chip8") { MenuManager2.newLoot = 2; }
         if (gameObject.name == "hand1" || gameObject.name == "hand2" || gameObject.name == "hand3" || gameObject.name == "hand4" || gameObject.name == "hand5" || gameObject.name == "hand6" || gameObject.name == "hand7" || gameObject.name == "hand8") { MenuManager2.newLoot = 3; }
        
        if (gameObject.name == "gear0") {MenuManager2.newLoot = 1;}
        if (gameObject.name == "chip0") {MenuManager2.newLoot = 2;}
        if (gameObject.name == "hand0") {MenuManager2.newLoot = 3;}
    }

    /// <summary>
    /// Pairs with the decrement in attackDMG: one second after each hit it adds back the one taken
    /// away.
    /// </summary>
    IEnumerator mpBlock()
       {
            yield return new WaitForSeconds(1);
        MenuManager2.mpBlock++;
       }
    
    /// <summary>
    /// Copies the room's custom property "skillDMG" + slot into the matching static field for this
    /// character's slot. The (int) cast throws if the property is missing or not a boxed int.
    /// </summary>
    public void skillDMG()
    {
        GameObject char1 = newMain.transform.Find("char1").gameObject;
             GameObject char2 = newMain.transform.Find("char2").gameObject;
             GameObject char3 = newMain.transform.Find("char3").gameObject;
             GameObject char4 = newMain.transform.Find("char4").gameObject;
             GameObject char5 = newMain.transform.Find("char5").gameObject;
             GameObject char6 = newMain.transform.Find("char6").gameObject;

            if(gameObject == char1) {MenuManager2.skillDMG1 = (int) PhotonNetwork.CurrentRoom.CustomProperties["skillDMG1"];}
             if(gameObject == char2) {MenuManager2.skillDMG2 = (int) PhotonNetwork.CurrentRoom.CustomProperties["skillDMG2"];}
             if(gameObject == char3){MenuManager2.skillDMG3 = (int) PhotonNetwork.CurrentRoom.CustomProperties["skillDMG3"];}
             if(gameObject == char4) {MenuManager2.skillDMG4 = (int) PhotonNetwork.CurrentRoom.CustomProperties["skillDMG4"];}
             if(gameObject == char5){MenuManager2.skillDMG5 = (int) PhotonNetwork.CurrentRoom.CustomProperties["skillDMG5"];}
             if(gameObject == char6){MenuManager2.skillDMG6 = (int) PhotonNetwork.CurrentRoom.CustomProperties["skillDMG6"];}
    }

    /// <summary>
    /// Switches the animator straight to the "find3" state.
    /// </summary>
    public void iAnimChnge()
    {
        gameObject.GetComponent<Animator>().Play("find3");
    }

    

public void s1DMG()
         {
            //nothing
         }

/// <summary>
/// Skill hit: spawns a "punish" effect, then deals skillAddDMG + 20 (15 becomes 35) to everything
/// in a 0.5 circle at the front sight. There is no half-damage buff check, and, as in attackDMG,
/// only the attacker's own client sends rDMG.
/// </summary>
public void s2DMG()
         {
            //punish
            GameObject punish = Instantiate(newMain.transform.Find("punish").gameObject, gameObject.transform.position, Quaternion.identity );
             punish.SetActive(true);



             GameObject attack = gameObject.transform.Find("front sight").gameObject;
             GameObject char1 = newMain.transform.Find("char1").gameObject;
             GameObject char2 = newMain.transform.Find("char2").gameObject;
             GameObject char3 = newMain.transform.Find("char3").gameObject;
             GameObject char4 = newMain.transform.Find("char4").gameObject;
             GameObject char5 = newMain.transform.Find("char5").gameObject;
             GameObject char6 = newMain.transform.Find("char6").gameObject;
             tempSdmg = 0; tempSdmg = MenuManager2.skillAddDMG;
             if (gameObject == char1) {tempNumber = 1;}
             if (gameObject == char2) {tempNumber = 2;}
             if (gameObject == char3) {tempNumber = 3;}
             if (gameObject == char4) {tempNumber = 4;}
             if (gameObject == char5) {tempNumber = 5;}
             if (gameObject == char6) {tempNumber = 6;}
             tempDMG = tempSdmg + 20;
             foreach (Collider2D hit in Physics2D.OverlapCircleAll(attack.transform.position, 0.5f))
             {
             tempDamager = tempNumber;
                 if (hit.gameObject.name == "mob1")
                    {
                        mobNumber = 1;
                    }
                    if (hit.gameObject.name == "mob2")
                    {
                        mobNumber = 2;
                    }
                
              // Mob targets: looks up the mob's "hpMob" bar and uses target id mobNumber + 6, as
              // in attackDMG.
              if (hit.gameObject.tag == "mob" && hit.gameObject != gameObject)
                    {
                        

     int mobhp = (int) typeof(MenuManager2).GetField("mobHP0" + mobNumber).GetValue(null);tempHpBar = UI.transform.Find("hpMob"+mobNumber).gameObject;tempHP = mobhp - tempDMG;tempTarget = mobNumber + 6;
     if (tempNumber == MenuManager2.myPlace) {  photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); }
                     // rushCheck is reset to 0 after any mob, team1 or team2 hit.
                     rushCheck = 0;

                    }


                   // The target must have the opposite team tag from the attacker. For team2
                   // targets, slots 4–6 are checked.
                   if (hit.gameObject.tag == "team2" && hit.gameObject != gameObject  && gameObject.tag!= hit.gameObject.tag)
                    {
                       
                       
                       if (hit.gameObject == char4) {tempHP = MenuManager2.hp4 - tempDMG;tempTarget = 4; if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); } }
                       if (hit.gameObject == char5) {tempHpBar = UI.transform.Find("hpBar5").gameObject;tempHP = MenuManager2.hp5 - tempDMG;tempTarget = 5;if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); }}
                       if (hit.gameObject == char6) {tempHpBar = UI.transform.Find("hpBar6").gameObject;tempHP = MenuManager2.hp6 - tempDMG;tempTarget = 6;if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); }}
                       rushCheck = 0;
                    }


                    // The team1 case checks slots 1–3, again only when the attacker's tag differs.
                    if (hit.gameObject.tag == "team1" && hit.gameObject != gameObject  && gameObject.tag!= hit.gameObject.tag)
                    {
                       
                      if (hit.gameObject == char1) {tempHpBar = UI.transform.Find("hpBar1").gameObject;tempHP = MenuManager2.hp1 - tempDMG;tempTarget = 1;if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); }}
                      if (hit.gameObject == char2) {tempHpBar = UI.transform.Find("hpBar2").gameObject;tempHP = MenuManager2.hp2 - tempDMG;tempTarget = 2;if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); }}
                      if (hit.gameObject == char3) {tempHpBar = UI.transform.Find("hpBar3").gameObject;tempHP = MenuManager2.hp3 - tempDMG;tempTarget = 3;if (tempNumber == MenuManager2.myPlace) { photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager); }}
                    rushCheck = 0;
                    }

                    }
         }
}
