/*
 * Applies combat events for one networked character: Photon RPCs change HP, buff flags, kill
 * counts, animations and positions on every client, and local helpers fire bullets and resolve
 * their hits. Shared state lives in MenuManager2's static fields, where slots 1 to 6 are the
 * player characters (hp1..hp6) and targets 7 and 8 are the two mobs (mobHP01, mobHP02). A shot
 * flows through shoot, which spawns a bullet tagged with the shooter's slot, then bulletDMG, which
 * finds what the bullet overlaps and computes new HP, then bulletRPC on all clients, which stores
 * that HP, credits kills and shows damage popups. The rushTarget field is set inside an RPC and
 * cleared at its end, so it only carries a target within one call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase;
using Firebase.Database;
using Firebase.Auth;
using ExitGames.Client.Photon;
using System.Linq;
using Photon.Pun;
using Photon;

public partial class actions : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Runs on every client with the same arguments, so each one changes its own copy of the slot's
    /// HP by the same fixed 30. Mode 1 heals and mode 2 damages; any other mode does nothing but
    /// clear rushTarget. tempMe must be a slot from 1 to 6, since the popups use the hp bar picked
    /// for that slot.
    /// </summary>
    [PunRPC]
    void virusHeal(int tempMe,int tempParameter)
    {
    
        // Heal mode, for example hp2 = 50 with tempMe = 2 becomes 80. The HP is not capped here.
        if(tempParameter==1)
        {
            vHeal = 30;
            if(tempMe == 1){MenuManager2.hp1 += vHeal;tempHPbar = UI.transform.Find("hpBar1").gameObject;rushTarget = newMain.transform.Find("char1").gameObject;}
            if(tempMe == 2){MenuManager2.hp2 += vHeal;tempHPbar = UI.transform.Find("hpBar2").gameObject;rushTarget = newMain.transform.Find("char2").gameObject;}
            if(tempMe == 3){MenuManager2.hp3 += vHeal;tempHPbar = UI.transform.Find("hpBar3").gameObject;rushTarget = newMain.transform.Find("char3").gameObject;}
            if(tempMe == 4){MenuManager2.hp4 += vHeal;tempHPbar = UI.transform.Find("hpBar4").gameObject;rushTarget = newMain.transform.Find("char4").gameObject;}
            if(tempMe == 5){MenuManager2.hp5 += vHeal;tempHPbar = UI.transform.Find("hpBar5").gameObject;rushTarget = newMain.transform.Find("char5").gameObject;}
            if(tempMe == 6){MenuManager2.hp6 += vHeal;tempHPbar = UI.transform.Find("hpBar6").gameObject;rushTarget = newMain.transform.Find("char6").gameObject;}
            
            GameObject tC3 = newMain.transform.Find("char"+tempMe).gameObject;
            
            // The heal effect is parented to this object, so it follows the character that owns
            // this script rather than the healed slot.
            GameObject healEffect = Instantiate(newMain.transform.Find("heal").gameObject,this.gameObject.transform.position,Quaternion.identity);
            healEffect.transform.parent = this.gameObject.transform;
            healEffect.SetActive(true);
            healEffect.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            // The popup appears at the healed slot's HP bar. The 0.004 scale is smaller than the
            // 0.005 used for damage popups.
            GameObject dmgEffect = Instantiate(dmg02, tempHPbar.transform.position,Quaternion.identity);
            dmgEffect.transform.localScale=new Vector3(0.004f, 0.004f, 0.004f);
            // Heal popups get the tag dmgEff2 and damage popups get dmgEff1, which keeps the two
            // kinds apart by tag. Unity only accepts tags that are defined in the project.
            dmgEffect.tag = "dmgEff2";
            Text damage = dmgEffect.GetComponentInChildren<Text>();
            damage.text = "<color=#DFFC01>+"+vHeal+"</color>";
        }
                   
        
        // Damage mode, for example hp4 = 100 becomes 70. The HP may go below zero because nothing
        // clamps it.
        if(tempParameter==2)
        {
            vHeal = 30;
            if(tempMe == 1){MenuManager2.hp1 -= vHeal;tempHPbar = UI.transform.Find("hpBar1").gameObject;rushTarget = newMain.transform.Find("char1").gameObject;}
            if(tempMe == 2){MenuManager2.hp2 -= vHeal;tempHPbar = UI.transform.Find("hpBar2").gameObject;rushTarget = newMain.transform.Find("char2").gameObject;}
            if(tempMe == 3){MenuManager2.hp3 -= vHeal;tempHPbar = UI.transform.Find("hpBar3").gameObject;rushTarget = newMain.transform.Find("char3").gameObject;}
            if(tempMe == 4){MenuManager2.hp4 -= vHeal;tempHPbar = UI.transform.Find("hpBar4").gameObject;rushTarget = newMain.transform.Find("char4").gameObject;}
            if(tempMe == 5){MenuManager2.hp5 -= vHeal;tempHPbar = UI.transform.Find("hpBar5").gameObject;rushTarget = newMain.transform.Find("char5").gameObject;}
            if(tempMe == 6){MenuManager2.hp6 -= vHeal;tempHPbar = UI.transform.Find("hpBar6").gameObject;rushTarget = newMain.transform.Find("char6").gameObject;}
            
            GameObject tC3 = newMain.transform.Find("char"+tempMe).gameObject;
           
            // The popup colour comes from the team tag of the slot's character. If the character
            // has neither team tag, no popup is shown even though the HP has already dropped.
            if(rushTarget != null && rushTarget.CompareTag("team1"))
            {
               
                GameObject dmgEffect = Instantiate(dmg01, tempHPbar.transform.position,Quaternion.identity);
                dmgEffect.transform.localScale=new Vector3(0.005f, 0.005f, 0.005f);
                dmgEffect.tag = "dmgEff1";
                Text damage = dmgEffect.GetComponentInChildren<Text>();
                damage.text = "<color=#01FCB2>-"+vHeal+" dmg</color>";
            }


            if(rushTarget != null && rushTarget.CompareTag("team2"))
            {
                
                GameObject dmgEffect = Instantiate(dmg01, tempHPbar.transform.position,Quaternion.identity);
                dmgEffect.transform.localScale=new Vector3(0.005f, 0.005f, 0.005f);
                dmgEffect.tag = "dmgEff1";
                Text damage = dmgEffect.GetComponentInChildren<Text>();
                damage.text = "<color=#B27EFF>-"+vHeal+" dmg</color>";
            }
        }

       // Clearing rushTarget makes each RPC look up its own target instead of using one left over
       // from an earlier call.
       rushTarget = null;

        
    }
        //boop
    [PunRPC]
    void boop(int tempMe)
    {
        
        // The boop effect is a copy of the hidden "boop" template, placed 0.7 units below the
        // slot's character and left without a parent.
        GameObject tC = newMain.transform.Find("char"+tempMe).gameObject;
        GameObject booping = Instantiate(newMain.transform.Find("boop").gameObject, tC.transform.position-Vector3.up*0.7f,Quaternion.identity);
        booping.SetActive(true);
    }
        //buffing
    [PunRPC]
    void vBox(int tempMe,int tempParameter)
    {

            // Stores the raw parameter as that slot's vBoxCheck flag. A slot outside 1 to 6
            // changes nothing.
            if(tempMe == 1){MenuManager2.vBoxCheck1 = tempParameter;}
            if(tempMe == 2){MenuManager2.vBoxCheck2 = tempParameter;}
            if(tempMe == 3){MenuManager2.vBoxCheck3 = tempParameter;}
            if(tempMe == 4){MenuManager2.vBoxCheck4 = tempParameter;}
            if(tempMe == 5){MenuManager2.vBoxCheck5 = tempParameter;}
            if(tempMe == 6){MenuManager2.vBoxCheck6 = tempParameter;}
    }

    /// <summary>
    /// Does more than one job, chosen by tempParameter: 1 to 6 zeroes MenuManager2.charN for that
    /// slot, 77 sets the first mob's animation and 88 sets the second mob's. tValue is only read
    /// for 77 and 88.
    /// </summary>
    [PunRPC]
    void parameters(int tempParameter,int tValue)
    {
        if(tempParameter==1){MenuManager2.char1 = 0; }
        if(tempParameter==2){ MenuManager2.char2 = 0;}
        if(tempParameter==3){ MenuManager2.char3 = 0;}
        if(tempParameter==4){ MenuManager2.char4 = 0;}
        if(tempParameter==5){ MenuManager2.char5 = 0;}
        if(tempParameter==6){ MenuManager2.char6 = 0;}

        
        
        
        
        // Each slot's character must have Char, Char2 and Char3 children, because
        // Find(...).gameObject is used on them directly.
        if(tempParameter>0 && tempParameter<7)
        {
            GameObject tC = newMain.transform.Find("char"+tempParameter+"/Char").gameObject;
            GameObject tC2 = newMain.transform.Find("char"+tempParameter+"/Char2").gameObject;
            GameObject tC3 = newMain.transform.Find("char"+tempParameter+"/Char3").gameObject;
            
        }


        // tValue 1 to 5 picks Idle, Death, Move, Attack or Birth. Any other value leaves mobA1 as
        // it was, so the last state is played again.
        if(tempParameter == 77)
        {
            GameObject mob1 = newMain.transform.Find("mob1").gameObject;
            Animator mobA = mob1.GetComponent<Animator>();

            if (tValue==1){MenuManager2.mobA1="m1Idle";}
            if (tValue==2){MenuManager2.mobA1="m1Death";}
            if (tValue==3){MenuManager2.mobA1="m1Move";}
            if (tValue==4){MenuManager2.mobA1="m1Attack";}
            if (tValue==5){MenuManager2.mobA1="m1Birth";}

            mobA.Play(MenuManager2.mobA1);
        }

        // The second mob uses the same m1-prefixed state names as the first, so its Animator must
        // contain states with those exact names.
        if(tempParameter == 88)
        {
            GameObject mob2 = newMain.transform.Find("mob2").gameObject;
            Animator mobA = mob2.GetComponent<Animator>();

            if (tValue==1){MenuManager2.mobA2="m1Idle";}
            if (tValue==2){MenuManager2.mobA2="m1Death";}
            if (tValue==3){MenuManager2.mobA2="m1Move";}
            if (tValue==4){MenuManager2.mobA2="m1Attack";}
            if (tValue==5){MenuManager2.mobA2="m1Birth";}


            mobA.Play(MenuManager2.mobA2);
        }

        
        

    }

    /////////////////////////
    
    IEnumerator killedC()
    {
        // Yields a single three-second wait and has nothing after it.
        yield return new WaitForSeconds(3);
        
    }

    [PunRPC]
    void fallen(int tempMe)
    {
        // Forces the slot's HP to zero outright instead of subtracting damage.
        if(tempMe == 1){ MenuManager2.hp1 = 0 ;}
        if(tempMe == 2){ MenuManager2.hp2 = 0 ;}
        if(tempMe == 3){ MenuManager2.hp3 = 0 ;}
        if(tempMe == 4){ MenuManager2.hp4 = 0 ;}
        if(tempMe == 5){ MenuManager2.hp5 = 0 ;}
        if(tempMe == 6){ MenuManager2.hp6 = 0 ;}
    }

    
    //rangeDMG///////

    public void rushDMG()
    {
        // Only the character at the local player's slot (char + myPlace) may set rushCheck. Calls
        // from this script on any other character are ignored.
        GameObject charC = newMain.transform.Find("char"+MenuManager2.myPlace).gameObject;
        
        if(this.gameObject == charC)
        {
            rushCheck = 1;
        } 
        
    }

    public void rushDMGx()
    {
        // The counterpart of rushDMG: it clears rushCheck under the same local-character
        // condition.
        GameObject charC = newMain.transform.Find("char"+MenuManager2.myPlace).gameObject;
        
        if(this.gameObject == charC)
        {
            rushCheck = 0;
        } 
        
    }

    [PunRPC]
    void viewRPC(int viewN)
    {
        // Copies the view number broadcast by bulletDMG into shared static state on every client.
        MenuManager2.viewNext = viewN;
    }
    

    /// <summary>
    /// Corrects the damager character's height when a client's copy has drifted too far. For
    /// example, a local y of 2.0 with tempIR 2.5 stays unchanged, while tempIR 3.0 snaps to 3.0
    /// because it is more than 0.8 away.
    /// </summary>
    [PunRPC]
    void IR(float tempIR,int tempDamager)
    {
        GameObject tempGO = newMain.transform.Find("char"+tempDamager).gameObject;
        float tempi = tempGO.transform.position.y;
        if(tempIR > tempi+0.8f || tempIR < tempi-0.8f)
        {
            // Building the position from a Vector2 also sets z to 0.
            tempGO.transform.position = new Vector2(tempGO.transform.position.x, tempIR);
        }
    }

    

    /// <summary>
    /// tempHP is the new HP already worked out by the sender. Every client stores it as given
    /// instead of subtracting tempDMG again, so all copies end up equal. tempTarget must be 1 to 8:
    /// 1 to 6 for player slots, 7 and 8 for the mobs.
    /// </summary>
    [PunRPC]
    void bulletRPC(int tempHP,int tempDMG,int tempTarget,int tempDamager)
    {
    
        if(tempTarget<7 && tempTarget > 0)
        {
            // Reads the public static field named hp1 to hp6 by reflection. This runs before the
            // new HP is stored below, so it sees the HP from before the hit.
            int tempTargetHP = (int)typeof(MenuManager2).GetField("hp"+tempTarget).GetValue(null);
            GameObject charN = newMain.transform.Find("char"+MenuManager2.myPlace).gameObject;
            
            // A kill is credited only on the client whose slot dealt the damage, and only when the
            // pre-hit HP is at or under the damage, for example 25 HP against 30 damage. The
            // killed field stops the same target from being counted again on the next hit.
            if(tempTargetHP <= tempDMG && MenuManager2.myPlace == tempDamager && killed != tempTarget)
            {
                killed = tempTarget;
                tempMe = MenuManager2.myPlace;
                tempParameter = MenuManager2.myKills+1;
                // Sends the kill total as myKills + 1, not as an increment, so all clients receive
                // the same absolute count.
                photonView.RPC("Kills",RpcTarget.All,tempMe,tempParameter);

                // This inner test repeats conditions that are already true here, so killsChecker
                // is always set when a kill is credited.
                if(tempTargetHP <= tempDMG && MenuManager2.myPlace == tempDamager)
                {
                    MenuManager2.killsChecker = 1;
                }
                

                
            }


        }
        


        // Each branch stores the HP and chooses the HP bar and character that the popups below are
        // drawn at.
        if(tempTarget == 1)
        {
            MenuManager2.hp1 = tempHP;
            tempHPbar = UI.transform.Find("hpBar1").gameObject;
            rushTarget = newMain.transform.Find("char1").gameObject;
        }
        if(tempTarget == 2)
        {
            MenuManager2.hp2 = tempHP;
            tempHPbar = UI.transform.Find("hpBar2").gameObject;
            rushTarget = newMain.transform.Find("char2").gameObject;
        }
        if(tempTarget == 3)
        {
            MenuManager2.hp3 = tempHP;
            tempHPbar = UI.transform.Find("hpBar3").gameObject;
            rushTarget = newMain.transform.Find("char3").gameObject;
        }
        if(tempTarget == 4)
        {
            MenuManager2.hp4 = tempHP;
            tempHPbar = UI.transform.Find("hpBar4").gameObject;
            rushTarget = newMain.transform.Find("char4").gameObject;
        }
        if(tempTarget == 5)
        {
            MenuManager2.hp5 = tempHP;
            tempHPbar = UI.transform.Find("hpBar5").gameObject;
            rushTarget = newMain.transform.Find("char5").gameObject;
        }
        if(tempTarget == 6)
        {
            MenuManager2.hp6 = tempHP;
            tempHPbar = UI.transform.Find("hpBar6").gameObject;
            rushTarget = newMain.transform.Find("char6").gameObject;
        }
        //////////////

        ////////////// 7/8 are mobHP
        if(tempTarget == 7)
        {
            // Mob HP lives in mobHP01 and mobHP02. bulletDMG reads these same fields by reflection
            // using "mobHP0" + mobNumber.
            MenuManager2.mobHP01 = tempHP;
            tempHPbar = UI.transform.Find("hpMob1").gameObject;
            rushTarget = newMain.transform.Find("mob1").gameObject;
        }
        if(tempTarget == 8)
        {
            MenuManager2.mobHP02 = tempHP;
            tempHPbar = UI.transform.Find("hpMob2").gameObject;
            rushTarget = newMain.transform.Find("mob2").gameObject;
        }
        
        
        // The hit effect template depends on the target's tag: dmgEff for mobs, dmgEff2 for team1
        // and dmgEff3 for team2. Each copy takes the target's rotation and is parented to newMain.
        if(rushTarget.CompareTag("mob"))
        {
            
            GameObject dmgtC = newMain.transform.Find("dmgEff").gameObject;
            GameObject dmgEffect = Instantiate(dmgtC, rushTarget.gameObject.transform.position,Quaternion.identity);
            dmgEffect.transform.rotation = rushTarget.transform.rotation;
            dmgEffect.transform.parent = newMain.transform;
            dmgEffect.SetActive(true);

            GameObject dmgRo = Instantiate(dmg01, tempHPbar.transform.position,Quaternion.identity);
            dmgRo.transform.localScale=new Vector3(0.005f, 0.005f, 0.005f);
            dmgRo.tag = "dmgEff1";
            Text damage = dmgRo.GetComponentInChildren<Text>();
            damage.text = "<color=#FF7E91>-"+tempDMG+" dmg</color>";


        }

        // Team1 popups use the same colour as the team1 branch of virusHeal, so damage from either
        // source looks the same.
        if(rushTarget.CompareTag("team1"))
        {
            
          
            GameObject dmgtC = newMain.transform.Find("dmgEff2").gameObject;
            GameObject dmgEffect = Instantiate(dmgtC, rushTarget.gameObject.transform.position,Quaternion.identity);
            dmgEffect.transform.rotation = rushTarget.transform.rotation;
            dmgEffect.transform.parent = newMain.transform;
            dmgEffect.SetActive(true);

            GameObject dmgRo = Instantiate(dmg01, tempHPbar.transform.position,Quaternion.identity);
            dmgRo.transform.localScale=new Vector3(0.005f, 0.005f, 0.005f);
            dmgRo.tag = "dmgEff1";
            Text damage = dmgRo.GetComponentInChildren<Text>();
            damage.text = "<color=#01FCB2>-"+tempDMG+" dmg</color>";
        }

        if(rushTarget.CompareTag("team2"))
        {
            
          
            GameObject dmgtC = newMain.transform.Find("dmgEff3").gameObject;
            GameObject dmgEffect = Instantiate(dmgtC, rushTarget.gameObject.transform.position,Quaternion.identity);
            dmgEffect.transform.rotation = rushTarget.transform.rotation;
            dmgEffect.transform.parent = newMain.transform;
            dmgEffect.SetActive(true);

            GameObject dmgRo = Instantiate(dmg01, tempHPbar.transform.position,Quaternion.identity);
            dmgRo.transform.localScale=new Vector3(0.005f, 0.005f, 0.005f);
            dmgRo.tag = "dmgEff1";
            Text damage = dmgRo.GetComponentInChildren<Text>();
            damage.text = "<color=#B27EFF>-"+tempDMG+" dmg</color>";
        }  
        // Cleared for the same reason as in virusHeal: the target belongs to this one call only.
        rushTarget = null;
    }
    
    /// <summary>
    /// Runs on a bullet object whose tag is the shooter's slot number set by shoot. The explosion
    /// is shown on every client that runs it, but the damage block only runs when the slot test
    /// below passes.
    /// </summary>
    public void bulletDMG()
    {
        GameObject boomC = newMain.transform.Find("bulletBoom").gameObject;
        GameObject currentBoomEff = Instantiate(boomC, this.gameObject.transform.position, Quaternion.identity);
        currentBoomEff.SetActive(true);
        
        /////////////////////////
        if(MenuManager2.myPlace.ToString() == "0"+this.gameObject.tag)
        {
            // Broadcasts viewN before any damage RPCs are sent.
            photonView.RPC("viewRPC", RpcTarget.All, viewN);

            // Damage is the skill bonus plus a base of 10. For example, skillAddDMG = 5 gives 15
            // damage to every valid collider in range.
            tempSdmg = MenuManager2.skillAddDMG;
            tempDMG = tempSdmg + 10;
            tempDamager = MenuManager2.myPlace;
            GameObject bulletO = newMain.transform.Find("char"+this.gameObject.tag).gameObject;
            GameObject char1 = newMain.transform.Find("char1").gameObject;
            GameObject char2 = newMain.transform.Find("char2").gameObject;
            GameObject char3 = newMain.transform.Find("char3").gameObject;
            GameObject char4 = newMain.transform.Find("char4").gameObject;
            GameObject char5 = newMain.transform.Find("char5").gameObject;
            GameObject char6 = newMain.transform.Find("char6").gameObject;
            // Every collider within 0.5 units of the bullet is handled, so a single bullet can
            // damage several targets, and it sends one RPC per target it hits.
            Collider2D[] hitS = Physics2D.OverlapCircleAll(this.gameObject.transform.position,0.5f);
            foreach (Collider2D tempC in hitS)
            {
                 
                // mobNumber is taken from the collider's name. If a mob-tagged collider matches
                // neither name, the value from an earlier collider or call is used.
                if(tempC.name == "mob1")
                {
                    mobNumber=1;
                }
                if(tempC.name == "mob2")
                {
                    mobNumber=2;
                }
                

                if(tempC.gameObject.CompareTag("mob") && tempC.gameObject != this.gameObject)
                {
                    // New HP is the local copy minus the damage. For example, mobHP02 = 40 with 15
                    // damage sends 25 to target 6 + 2 = 8, the slot that bulletRPC maps to the
                    // second mob.
                    int damageEnemyHP =(int)typeof(MenuManager2).GetField("mobHP0"+mobNumber).GetValue(null);
                    tempHpBar = UI.transform.Find("hpMob"+mobNumber).gameObject;
                    tempHP = damageEnemyHP - tempDMG;
                    tempTarget = 6+mobNumber;
                    
                    photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    rushCheck = 0;
                }


                // Team2 characters are only hit when the shooter's character (char + tag) is not
                // team2 as well, so teammates are not damaged. The name checks map the collider to
                // slot 4, 5 or 6.
                if(tempC.gameObject.CompareTag("team2") && tempC.gameObject != this.gameObject && !bulletO.CompareTag("team2"))
                {
                    if(tempC.gameObject == char4)
                    {
                        tempHP = MenuManager2.hp4 - tempDMG;
                        tempTarget = 4;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }

                    if(tempC.gameObject == char5)
                    {
                        tempHpBar = UI.transform.Find("hpBar5").gameObject;
                        tempHP = MenuManager2.hp5 - tempDMG;
                        tempTarget = 5;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }

                    if(tempC.gameObject == char6)
                    {
                        tempHpBar = UI.transform.Find("hpBar6").gameObject;
                        tempHP = MenuManager2.hp6 - tempDMG;
                        tempTarget = 6;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }

                    rushCheck = 0;
                }


                // The same rule for team1: slots 1 to 3 are only hit by a shooter outside team1.
                if(tempC.gameObject.CompareTag("team1") && tempC.gameObject != this.gameObject && !bulletO.CompareTag("team1"))
                {
                    if(tempC.gameObject == char1)
                    {
                        tempHpBar = UI.transform.Find("hpBar1").gameObject;
                        tempHP = MenuManager2.hp1 - tempDMG;
                        tempTarget = 1;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    if(tempC.gameObject == char2)
                    {
                        tempHpBar = UI.transform.Find("hpBar2").gameObject;
                        tempHP = MenuManager2.hp2 - tempDMG;
                        tempTarget = 2;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    if(tempC.gameObject == char3)
                    {
                        tempHpBar = UI.transform.Find("hpBar3").gameObject;
                        tempHP = MenuManager2.hp3 - tempDMG;
                        tempTarget = 3;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    // rushCheck is cleared after any team1 collider is processed, including one
                    // that matches no slot character.
                    rushCheck = 0;
                }

                
                
            }
        }
    }


    /// <summary>
    /// Fires from the character that owns this script, which may be a remote player's character.
    /// The HP-related counters further down only change for the local player's character.
    /// </summary>
    public void shoot()
    {
        GameObject bulletO =newMain.transform.Find("char"+MenuManager2.myPlace).gameObject;
        GameObject bulletC = newMain.transform.Find("bullet").gameObject;
        GameObject char1 = newMain.transform.Find("char1").gameObject;
        GameObject char2 = newMain.transform.Find("char2").gameObject;
        GameObject char3 = newMain.transform.Find("char3").gameObject;
        GameObject char4 = newMain.transform.Find("char4").gameObject;
        GameObject char5 = newMain.transform.Find("char5").gameObject;
        GameObject char6 = newMain.transform.Find("char6").gameObject;

        // The shooter's slot comes from matching this object to char1..char6. If nothing matches,
        // tempNumber keeps its earlier value.
        if(this.gameObject == char1){tempNumber = 1;}
        if(this.gameObject == char2){tempNumber = 2;}
        if(this.gameObject == char3){tempNumber = 3;}
        if(this.gameObject == char4){tempNumber = 4;}
        if(this.gameObject == char5){tempNumber = 5;}
        if(this.gameObject == char6){tempNumber = 6;}

        GameObject currentBullet = Instantiate(bulletC, this.gameObject.transform.position, Quaternion.identity);
        // The tag is the slot number as text, which bulletDMG turns back into "char" + tag. The
        // tags "1" to "6" must exist in the project because Unity rejects undefined tags.
        currentBullet.tag = tempNumber+"";
        if(bulletO == this.gameObject)
        {
            currentBullet.transform.rotation = this.gameObject.transform.rotation;
        }
        else
        {
            currentBullet.transform.rotation = this.gameObject.transform.rotation;
        }
        
        // The bullet copy is parented to newMain and only activated after its rotation and scale
        // are set.
        currentBullet.transform.localScale =new Vector3(0.8f,0.8f,0.8f);
        currentBullet.transform.parent = newMain.transform;
        currentBullet.SetActive(true);
        rb = currentBullet.GetComponent<Rigidbody2D>();

        // Uses the rotation quaternion's y component: 0 for an unflipped character, non-zero once
        // it has turned around. The impulse of 22 always goes along the shooter's transform.right,
        // so a turned character fires the other way.
        if(this.gameObject.transform.rotation.y == 0)
        {
                    
            rb.AddForce(transform.right*22, ForceMode2D.Impulse);
            // The spawn is shifted 1.6 units forward in the facing direction and 0.2 units down,
            // so the bullet starts in front of the shooter and not inside it.
            currentBullet.transform.position +=Vector3.right*1.6f+Vector3.up*-0.2f;
        }
        else
        {

            rb.AddForce(transform.right*22, ForceMode2D.Impulse);
            currentBullet.transform.position +=Vector3.right*-1.6f+Vector3.up*-0.2f;
        }

        // Only the local player's own shots count towards shootCount.
        if(this.gameObject == bulletO)
        {
            MenuManager2.shootCount+=1;
            // Starting from the fifth shot (count above 4), each shot sets room property "A" +
            // myPlace to BossIdle, plays the front sight's target animation and sets skillStop to
            // 0. shootCount is not reset here, so every later shot repeats this.
            if(MenuManager2.shootCount>4)
            {
                ExitGames.Client.Photon.Hashtable customRoomProperties = new ExitGames.Client.Photon.Hashtable();
                customRoomProperties["A"+MenuManager2.myPlace] = "BossIdle";
                PhotonNetwork.CurrentRoom.SetCustomProperties(customRoomProperties);

                GameObject charN = newMain.transform.Find("char"+MenuManager2.myPlace).gameObject;
                GameObject frontSight = charN.transform.Find("front sight").gameObject;
                Animator frontSightA = frontSight.GetComponent<Animator>();
                frontSightA.Play("target");
                
                MenuManager2.skillStop = 0;
            }
        }
        
    }

}
