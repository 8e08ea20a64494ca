/*
 * Handles 2D collisions for every object that carries this component, in a networked game. It
 * branches on the object's own name or tag, or on whether it is one of the scene references such
 * as MainChar, bomb or trap. OnCollisionEnter2D runs every branch in turn as separate ifs, so one
 * contact can set off several branches. Damage is worked out locally from MenuManager2 statics and
 * then shared in one of two ways: through the bulletRPC call to all clients, or by writing Photon
 * room custom properties. The same room properties carry the "jump" ground flag, which is cleared
 * on landing and set again on leaving a block. The invaders list is shared between the enter and
 * exit handlers.
 */
using System.Collections;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public partial class actions : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// The branches are independent ifs. The return inside the "char0" branch ends the whole
    /// method, so when that object has no CapsuleCollider2D every later branch is skipped for that
    /// contact.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only the character named after this client's place reports touching "MAIN BLOCK0". The
        // fallen RPC then carries that place number to every client in the room.
        if (gameObject.name == ("char" + MenuManager2.myPlace.ToString()) && collision.gameObject.name == ("MAIN BLOCK0"))
        {
            tempMe = MenuManager2.myPlace;

            photonView.RPC("fallen", RpcTarget.All, tempMe);
        }
        // An object named "nextx" turns off all of its capsule colliders on its first contact, so
        // later contacts from them stop.
        if (gameObject.name == ("nextx"))
        {
            foreach (var collider in gameObject.GetComponents<CapsuleCollider2D>())
                collider.enabled = false;
        }
        // Any contact makes a spawned blast play its "boom" animation.
        if (gameObject.name == ("blast(Clone)"))
        {

            Rigidbody2D rigidBody = gameObject.GetComponent<Rigidbody2D>();
            foreach (var collider in gameObject.GetComponents<CapsuleCollider2D>())
            {
            }
            gameObject.GetComponent<Animator>().Play("boom");
        }
        // A bullet's tag holds the shooter's place as a string. Only the client whose myPlace
        // matches it, for example myPlace 3 and tag "3", works out the hit, so one client per
        // bullet sends the RPC rather than every client.
        if (collision.gameObject.name == ("bullet(Clone)"))
        {
            Debug.Log("collision.gameObject.tag: " + collision.gameObject.tag);
            if (MenuManager2.myPlace.ToString() == collision.gameObject.tag)
            {
                Debug.Log("collision.gameObject.tag: " + collision.gameObject.tag);
                tempSdmg = MenuManager2.skillAddDMG;
                // Bullet damage is the skill bonus plus a flat 10. For example, skillAddDMG 5
                // gives tempDMG 15.
                tempDMG = tempSdmg + 10;
                tempDamager = MenuManager2.myPlace;

                // The bullet tag also works as the suffix of the shooter's child name under
                // newMain. That lets the team checks below compare the shooter's tag with the tag
                // of the object that was hit.
                GameObject hitter = newMain.transform.Find("char" + collision.gameObject.tag).gameObject;

                GameObject charactor1 = newMain.transform.Find("char1").gameObject;
                GameObject charactor2 = newMain.transform.Find("char2").gameObject;
                GameObject charactor3 = newMain.transform.Find("char3").gameObject;
                GameObject charactor4 = newMain.transform.Find("char4").gameObject;
                GameObject charactor5 = newMain.transform.Find("char5").gameObject;
                GameObject charactor6 = newMain.transform.Find("char6").gameObject;

                // mobNumber is a field and is set only for objects named mob1 or mob2. Any other
                // object tagged "mob" reuses whatever value was left from an earlier hit.
                if (gameObject.name == ("mob1"))
                {
                    mobNumber = 1;
                    Debug.Log(" .tag: ");
                }
                if (gameObject.name == ("mob2"))
                {
                    mobNumber = 2;
                }
                if (gameObject.CompareTag("mob"))
                {
                    Debug.Log("colававввввввввввввввввввввввввввввввввввeObject.tag: ");
                    tempHpBar =  UI.transform.Find("hpMob" + mobNumber.ToString()).gameObject;
                    // The current HP is read by reflection from the public static field whose name
                    // is "mobHP0" followed by mobNumber, and damage is subtracted. For example,
                    // mobHP02 = 40 with 15 damage gives 25. The target index adds 6 so that mobs 1
                    // and 2 become 7 and 8, after the six character slots.
                    tempHP = (int)typeof(MenuManager2).GetField("mobHP0" + mobNumber.ToString()).GetValue(null) - tempDMG;
                    tempTarget = mobNumber + 6;
                    // Every client receives the HP value already computed on this client, not the
                    // damage alone. Receivers therefore all end up with the same number.
                    photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    rushCheck = 0;
                }
                // The check on the hitter's tag stops friendly fire: a team2 character hit by a
                // team2 shooter's bullet takes nothing. The hit object is matched by identity
                // against char4 to char6 under newMain.
                if (gameObject.CompareTag("team2") && !hitter.CompareTag("team2"))
                {
                    if ((gameObject == charactor4))
                    {
                        tempHP = MenuManager2.hp4 - tempDMG;
                        tempTarget = 4;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    if ((gameObject == charactor5))
                    {
                        tempHpBar = UI.transform.Find("hpBar5").gameObject;
                        tempHP = MenuManager2.hp5 - tempDMG;
                        tempTarget = 5;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    if ((gameObject == charactor6))
                    {
                        tempHpBar = UI.transform.Find("hpBar6").gameObject;
                        tempHP = MenuManager2.hp6 - tempDMG;
                        tempTarget = 6;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    // rushCheck is cleared after any enemy bullet reaches a team2 object, even one
                    // that matched none of the three characters.
                    rushCheck = 0;
                }
                if (gameObject.CompareTag("team1") && !hitter.CompareTag("team1"))
                {
                    if (((gameObject == charactor1)))
                    {

                        tempHpBar = UI.transform.Find("hpBar1").gameObject;
                        tempHP = MenuManager2.hp1 - tempDMG;
                        tempTarget = 1;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    if ((gameObject == charactor2))
                    {
                        tempHpBar = UI.transform.Find("hpBar2").gameObject;
                        tempHP = MenuManager2.hp2 - tempDMG;
                        tempTarget = 2;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    if ((gameObject == charactor3))
                    {
                        tempHpBar = UI.transform.Find("hpBar3").gameObject;
                        tempHP = MenuManager2.hp3 - tempDMG;
                        tempTarget = 3;
                        photonView.RPC("bulletRPC", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    rushCheck = 0;
                }
                Collider2D[] targets = Physics2D.OverlapCircleAll(hitter.transform.position, 0.5f);
                foreach (Collider2D target in targets)
                {
                    
                }
            }
        }
        // The bullet itself plays its "bulletX" animation on any contact.
        if (gameObject.name == ("bullet(Clone)"))
        {
            Rigidbody2D rigidBody = gameObject.GetComponent<Rigidbody2D>();
            foreach (var collider in gameObject.GetComponents<CapsuleCollider2D>())
            {
            }
            gameObject.GetComponent<Animator>().Play("bulletX");
        }
        // The "char0" object counts as grounded only when a contact lies within 0.05 units of the
        // bottom of its capsule bounds and the other object is tagged "block". For example, a
        // bounds centre y of 1.0 with extents 0.5 puts the feet at 0.5, so a contact at 0.52
        // qualifies.
        if (gameObject.name == ("char0" + MenuManager2.myPlace.ToString()))
        {
            CapsuleCollider2D col = GetComponent<CapsuleCollider2D>();
            if (col == null) return;

            Vector2 feet = col.bounds.center - new Vector3(0, col.bounds.extents.y, 0);
            foreach (ContactPoint2D point in collision.contacts)
            {
                if (Mathf.Abs(point.point.y - feet.y) < 0.05f && collision.gameObject.CompareTag("block"))
                {
                    Hashtable roomProperties = new Hashtable();
                    roomProperties["jump" + MenuManager2.myPlace.ToString()] = 0;

                    // The room property is sent through the server so all clients see this
                    // player's jump flag at 0. Each qualifying contact point sends its own update.
                    PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    Debug.Log("m + ");

                }
            }
        }
        // Touching either elevator sends the boop RPC only the first time that elevator is met.
        // After that the elevator is listed in dusts, and this file never removes entries from
        // that list.
        if (gameObject.name == ("char" + MenuManager2.myPlace.ToString()))
        {
            if (collision.gameObject.name == "elevator1" || collision.gameObject.name == "elevator2")
            {
                if (!dusts.Contains(collision.gameObject))
                {
                    tempMe = MenuManager2.myPlace;

                    photonView.RPC("boop", RpcTarget.All,tempMe);
                    dusts.Add(collision.gameObject);
                }
            }
        }
        // Landing dust is spawned for team characters touching anything except the elevators.
        if (gameObject.tag == "team1" || gameObject.tag == "team2")
        {
            if (collision.gameObject.name != "elevator1" && collision.gameObject.name != "elevator2")
            {
                foreach (ContactPoint2D point in collision.contacts)
                {
                    // A contact normal with y above 0.5 means the surface pushes mostly upward,
                    // within about 60 degrees of straight up, which is how a landing is told apart
                    // from side hits.
                    if (point.normal.y > 0.5f)
                    {
                        // Dust is throttled to one every 0.5 seconds. For example, with the last
                        // puff at 10.0 and now 10.3, the loop exits with no new puff. The break
                        // also skips the remaining contact points of this collision.
                        if (Time.time - lastCollisionTime < 0.5f)
                        {
                            break;
                        }
                        lastCollisionTime = Time.time;

                        // The "boop" child of newMain serves as a template and is copied 0.7 units
                        // below the character. The copy is activated explicitly because
                        // Instantiate keeps the template's active state.
                        var dust = Instantiate(newMain.transform.Find("boop").gameObject, gameObject.transform.position - Vector3.up * 0.7f, Quaternion.identity);
                        dust.SetActive(true);
                    }
                }
            }
        }

        // A team character touching goblinBase is recorded in invaders. OnCollisionExit2D removes
        // it again and updates the mob modes.
        if (collision.gameObject.name == "goblinBase")
        {
            if (gameObject.CompareTag("team1") ||  gameObject.CompareTag("team2"))
            {
                invaders.Add(gameObject);
                Debug.Log("added to invaders ");
            }
        }

        if (invaders.Contains(this.gameObject) && gameObject == MenuManager2.m1Target)
        {
            if (PhotonNetwork.IsMasterClient)
            {

            }
        }
        if (invaders.Contains(this.gameObject) && gameObject == MenuManager2.m2Target)
        {

            if (PhotonNetwork.IsMasterClient)
            {
               
            }
        }


        // The first time MainChar touches MainBlock while cameraCheck is 0, the flag is set to 1
        // so this runs only once. The HP display is hidden and PlayerFall starts. The block's
        // polygon collider is then made a trigger so the character passes through it.
        if (gameObject == MainBlock && collision.gameObject == MainChar && controller.cameraCheck == 0)
        {
            controller.cameraCheck = 1;
            PlayerHP.SetActive(false);

            StartCoroutine(PlayerFall());
            PolygonCollider2D collider = MainBlock.GetComponent<PolygonCollider2D>();
            if (collider != null)
            {
                collider.isTrigger = true; 
            }
        }

        // Contact with Tcol costs the player 25 HP and sets dmgCheck to 2, unless the player is
        // hidden, air-attacking or shielded. Tcol is switched off whenever the outer checks pass,
        // so it cannot hit twice, even when the shield blocked the damage.
        if (gameObject == Tcol && collision.gameObject == MainChar && BossMoves.HidenChar == 0 && controller.AirAttackCheck != 1)
        {

            if (controller.AirAttackCheck != 1 && controller.shieldCheck != 1)
            {
                MainChar.GetComponent<Animator>().Play("hurt");
                HealthBarBlue.PlayerHP = HealthBarBlue.PlayerHP - 25;
                controller.dmgCheck = 2;
                playerDamage.SetActive(true);
            }
            Tcol.SetActive(false);
        }
        // A missile costs 10 HP under the same protections as Tcol. It marks dmgCheck as 1, where
        // Tcol marks 2.
        if (collision.gameObject.CompareTag("MainChar") && gameObject.CompareTag("missile") && BossMoves.HidenChar == 0 && controller.AirAttackCheck != 1 && controller.shieldCheck != 1)
        {
            collision.gameObject.GetComponent<Animator>().Play("hurt2");
            HealthBarBlue.PlayerHP = HealthBarBlue.PlayerHP - 10;
            controller.dmgCheck = 1;
        }


        if (gameObject == dinamicBlock1)
        {
            if (collision.gameObject == MainChar)
            {

            }
        }

        // The bullet destroys itself on touching anything other than itself.
        if (gameObject == bullet)
        {
          if (collision.gameObject != bullet)  Destroy(gameObject);
        }

        // The bomb spawns deathEffect half a unit above itself as its own child at half scale, so
        // the effect moves with the bomb, then plays "bombX".
        if (gameObject == bomb)
        {
            if (collision.gameObject != bomb)
            {
                var dust = Instantiate(deathEffect, transform.position + Vector3.up * 0.5f, Quaternion.identity);
                dust.transform.parent = gameObject.transform;
                dust.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                gameObject.GetComponent<Animator>().Play("bombX");
            }
        }
        
        // The trap is destroyed on any contact. The trapCheck flags are set only when MainChar
        // hits it unprotected and no trap is already active.
        if (gameObject == trap)
        {
            if (collision.gameObject.CompareTag("MainChar") && BossMoves.HidenChar == 0 && controller.AirAttackCheck != 1 && controller.shieldCheck != 1&& controller.trapCheck != 1)
            {
                controller.trapCheck = 1;
                controller.trapCheck0 = 1;
                Destroy(gameObject);
            }
            else Destroy(gameObject);
        }
        // The needle is destroyed on any contact.
        if (gameObject == needle)
        {
           
            {
                Destroy(gameObject);
            }
            
        }
        
        if (gameObject.CompareTag("frostB"))
        {
            if (collision.gameObject == Boss)
            {

            }
        }

        // blockCheck stays true while MainChar touches dinamicBlock1. OnCollisionExit2D clears it
        // when they separate.
        if (gameObject == dinamicBlock1 && collision.gameObject == MainChar)
        {
            blockCheck = true;           
        }
        if (gameObject.tag == "Dblock2")
        {
            if (collision.gameObject.tag == "MainChar")
            {
               
            }
        }
        // When rushX holds 666, the local character's next collision uses it up by setting it to
        // 1. That makes this area attack run once per trigger.
        if (MenuManager2.rushX == 666 && gameObject.name == ("char" + MenuManager2.myPlace.ToString()))
        {
            string hitter = "char" + MenuManager2.myPlace.ToString();
            GameObject hitter1 = newMain.transform.Find(hitter).gameObject;

            MenuManager2.rushX = 1;
            GameObject Fooh = newMain.transform.Find("fooh").gameObject;
            var Flames = Instantiate(Fooh, gameObject.transform.position, Quaternion.identity);
            Flames.SetActive(true);
            GameObject weapon = gameObject.transform.Find("box/body/handR/weapon").gameObject;
            GameObject frontSight = gameObject.transform.Find("front sight").gameObject;
            GameObject charactor1 = newMain.transform.Find("char1").gameObject;
            GameObject charactor2 = newMain.transform.Find("char2").gameObject;
            GameObject charactor3 = newMain.transform.Find("char3").gameObject;
            GameObject charactor4 = newMain.transform.Find("char4").gameObject;
            GameObject charactor5 = newMain.transform.Find("char5").gameObject;
            GameObject charactor6 = newMain.transform.Find("char6").gameObject;
            // Damage is the per-character value from MenuManager2, and only char1 doubles it. For
            // example, DMG1 = 20 deals 40.
            if ((gameObject == charactor1))
            {
                tempDMG = MenuManager2.DMG1*2;
            }
            if (gameObject == charactor2)
            {
                tempDMG = MenuManager2.DMG2;
            }
            if ((gameObject == charactor3))
            {
                tempDMG = MenuManager2.DMG3;
            }
            if ((gameObject == charactor4))
            {
                tempDMG = MenuManager2.DMG4;
            }
            if ((gameObject == charactor5))
            {
                tempDMG = MenuManager2.DMG5;
            }
            if ((gameObject == charactor6))
            {
                tempDMG = MenuManager2.DMG6;
            }

            // Every collider within 0.5 units of the character's "front sight" child is tested.
            // The hit branches exclude the attacker itself and any collider named "col1".
            Collider2D[] targets = Physics2D.OverlapCircleAll(frontSight.transform.position, 0.5f);
            foreach (Collider2D target in targets)
            {

                // Mob1's HP is written straight to the "mobHP01" room property rather than sent
                // through bulletRPC. A hit effect is shown on the mob and a scaled-down damage
                // label is placed at the hpMob1 bar.
                if ((target.gameObject.CompareTag("mob1")))
                {
                    GameObject mob1 = newMain.transform.Find("mob1").gameObject;
                    GameObject mobHpBar = UI.transform.Find("hpMob1").gameObject;
                    
                    int tempMOB01HP = MenuManager2.mobHP01 - tempDMG;
                    Hashtable hashtableX = new Hashtable();
                    hashtableX["mobHP01"] = tempMOB01HP;
                    PhotonNetwork.CurrentRoom.SetCustomProperties(hashtableX);
                    GameObject dmgEff = Instantiate(newMain.transform.Find("dmgEff").gameObject, mob1.transform.position, Quaternion.identity);
                    dmgEff.transform.rotation = gameObject.transform.rotation;
                    dmgEff.transform.parent = newMain.transform;
                    dmgEff.SetActive(true);
                    GameObject dmgbox = Instantiate(dmg01, mobHpBar.transform.position, Quaternion.identity);
                    dmgbox.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgbox.tag = "dmgEff1";
                    dmgbox.GetComponentInChildren<Text>().text = "<color=#FF7E91>-" + tempDMG.ToString() + " dmg</color>";
                }
                // Team2 targets get their matching "p4HP" to "p6HP" room property lowered by
                // tempDMG. An effect and a damage label follow at the HP bar found for that
                // target.
                if ((  target.gameObject.CompareTag("team2") && target.gameObject != hitter1 && target.gameObject.name != "col1"))
                {
                    if ((target.gameObject == charactor4))
                    {
                        tempHpBar = UI.transform.Find("hpBar4").gameObject;
                        tempHP = MenuManager2.hp4 - tempDMG;
                        Hashtable hashtableX = new Hashtable();
                        hashtableX["p4HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(hashtableX);
                        Debug.Log("77777777777777777777 ");
                    }
                    if ((target.gameObject == charactor5))
                    {
                        tempHpBar = UI.transform.Find("hpBar5").gameObject;
                        tempHP = MenuManager2.hp5 - tempDMG;
                        Hashtable hashtableX = new Hashtable();
                        hashtableX["p5HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(hashtableX);
                    }
                    if ((target.gameObject == charactor6))
                    {
                        tempHpBar = UI.transform.Find("hpBar6").gameObject;
                        tempHP = MenuManager2.hp6 - tempDMG;
                        Hashtable hashtableX = new Hashtable();
                        hashtableX["p6HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(hashtableX);
                    }

                    GameObject dmgEff = Instantiate(newMain.transform.Find("dmgEff3").gameObject, target.gameObject.transform.position, Quaternion.identity);
                    dmgEff.transform.rotation = gameObject.transform.rotation;
                    dmgEff.transform.parent = newMain.transform;
                    dmgEff.SetActive(true);
                    GameObject dmgbox = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                    dmgbox.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgbox.tag = "dmgEff1";
                    dmgbox.GetComponentInChildren<Text>().text = "<color=#B27EFF>-" + tempDMG.ToString() + " dmg</color>";
                }
                // Team1 targets are handled the same way through "p1HP" to "p3HP", using their own
                // effect template and label colour.
                if (target.gameObject.CompareTag("team1") && target.gameObject != hitter1 && target.gameObject.name != "col1")
                {
                    if ((target.gameObject == charactor1))
                    {
                        tempHpBar = UI.transform.Find("hpBar1").gameObject;
                        tempHP = MenuManager2.hp1 - tempDMG;
                        Hashtable hashtableX = new Hashtable();
                        hashtableX["p1HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(hashtableX);
                    }
                    if ((target.gameObject == charactor2))
                    {
                        tempHpBar = UI.transform.Find("hpBar2").gameObject;
                        tempHP = MenuManager2.hp2 - tempDMG;
                        Hashtable hashtableX = new Hashtable();
                        hashtableX["p2HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(hashtableX);
                    }
                    if ((target.gameObject == charactor3))
                    {
                        tempHpBar = UI.transform.Find("hpBar3").gameObject;
                        tempHP = MenuManager2.hp3 - tempDMG;
                        Hashtable hashtableX = new Hashtable();
                        hashtableX["p3HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(hashtableX);
                    }
                    GameObject dmgEff = Instantiate(newMain.transform.Find("dmgEff2").gameObject, target.gameObject.transform.position, Quaternion.identity);
                    dmgEff.transform.rotation = gameObject.transform.rotation;
                    dmgEff.transform.parent = newMain.transform;
                    dmgEff.SetActive(true);
                    GameObject dmgbox = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                    dmgbox.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgbox.tag = "dmgEff1";
                    dmgbox.GetComponentInChildren<Text>().text = "<color=#01FCB2>-" + tempDMG.ToString() + " dmg</color>";
                }
            }
        }
    }
    /// <summary>
    /// Leaving any block sets this player's room jump flag back to 1. This happens whatever the
    /// contact position was.
    /// </summary>
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (gameObject.name == ("char0" + MenuManager2.myPlace.ToString()))
        {
            CapsuleCollider2D col = GetComponent<CapsuleCollider2D>();
            if (col == null) return;

            if (collision.gameObject.CompareTag("block")) // an exit carries no contact points: leaving a block leaves the ground
            {
                Hashtable roomProperties = new Hashtable();
                roomProperties["jump" + MenuManager2.myPlace.ToString()] = 1;

                PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                Debug.Log("m - ");
            }
        }
        // When a registered invader leaves goblinBase, the master client sets the mode of each mob
        // targeting it back to 1. The character is then unlisted. vBoxCheck is reset unless it
        // holds 2, dialogue frame 4 is hidden, and okV is shown unless either box flag holds 2.
        if (collision.gameObject.name == "goblinBase")
        {
            if (invaders.Contains(gameObject))
            {
               

                if (gameObject == MenuManager2.m1Target)
                {
                    // The mode statics are changed only on the master client. Other clients keep
                    // their own values of these statics.
                    if (PhotonNetwork.IsMasterClient)
                        MenuManager2.m1Mode = 1;
                }
                if (gameObject == MenuManager2.m2Target)
                {
                    if (PhotonNetwork.IsMasterClient)
                        MenuManager2.m2Mode = 1;
                }
                invaders.Remove(gameObject);
                
                if (MenuManager2.vBoxCheck != 2)
                    MenuManager2.vBoxCheck = 0;
                newMain.transform.Find("dialogue frame 4").gameObject.SetActive(false);
                if (MenuManager2.vBoxCheckX != 2 && MenuManager2.vBoxCheck != 2)
                {
                    newMain.transform.Find("okV").gameObject.SetActive(true);
                }
            }
        }
        // This ends the contact that set blockCheck true on entering dinamicBlock1.
        if (gameObject == dinamicBlock1)
        {
            if (collision.gameObject == MainChar)
            {
                blockCheck = false;
            }
        }
        if (gameObject.tag == "Dblock2")
        {
            if (collision.gameObject.tag == "MainChar")
            {

            }
        }
    }
}
