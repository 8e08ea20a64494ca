/*
 * Applies damage from three character skills to mobs and to characters on the other team, using 2D
 * circle overlaps to find targets. s3DMG adds a per-slot base damage to a skill bonus read from
 * the room properties. It writes the new HP of each target back to the Photon room properties, and
 * it spawns hit effects and floating damage text locally. tentacleDMG and toxicDropDMG run only on
 * the client whose place matches this object's tag. They use a fixed formula on
 * MenuManager2.skillAddDMG and broadcast each hit through the rDMG RPC. All three read current HP
 * from MenuManager2 static fields and pass results through shared instance fields (tempDMG,
 * tempNumber, mobNumber, tempHpBar, tempHP, tempTarget, tempDamager), so the values from one hit
 * or call stay visible to the next.
 */
using System.Collections;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.UI;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public partial class actions : MonoBehaviourPunCallbacks
{
    public void s3DMG()
    {

        // Spawns an active copy of the inactive "fooh" template at the caster's position before
        // any damage is worked out.
        GameObject newF = Instantiate(newMain.transform.Find("fooh").gameObject, gameObject.transform.position, Quaternion.identity);
        newF.SetActive(true);

        // get data of parent
        GameObject weapon = gameObject.transform.Find("box/body/handR/weapon").gameObject;
        GameObject frontSight = gameObject.transform.Find("front sight").gameObject;

        // The six character objects are looked up by name so that the caster, and each hit, can be
        // matched to a slot from 1 to 6.
        GameObject tempChar1 = newMain.transform.Find("char1").gameObject;
        GameObject tempChar2 = newMain.transform.Find("char2").gameObject;
        GameObject tempChar3 = newMain.transform.Find("char3").gameObject;
        GameObject tempChar4 = newMain.transform.Find("char4").gameObject;
        GameObject tempChar5 = newMain.transform.Find("char5").gameObject;
        GameObject tempChar6 = newMain.transform.Find("char6").gameObject;
        // Only tempSdmg is reset here; if this object matches none of char1 to char6, tempDMG and
        // tempNumber keep whatever an earlier call left in them.
        tempSdmg = 0;

        if (gameObject == tempChar1)
        {
            // The property key and the DMG field share the slot number. For example, char1 with
            // DMG1 = 40 and room property skillDMG1 = 10 gives tempDMG = 50 and tempNumber = 1.
            tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG1"];
            tempDMG = MenuManager2.DMG1 + tempSdmg; tempNumber = 1;
        }
        if (gameObject == tempChar2) { tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG2"]; tempDMG = MenuManager2.DMG2 + tempSdmg; tempNumber = 2; }
        if (gameObject == tempChar3) { tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG3"]; tempDMG = MenuManager2.DMG3 + tempSdmg; tempNumber = 3; }
        if (gameObject == tempChar4) { tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG4"]; tempDMG = MenuManager2.DMG4 + tempSdmg; tempNumber = 4; }
        if (gameObject == tempChar5) { tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG5"]; tempDMG = MenuManager2.DMG5 + tempSdmg; tempNumber = 5; }
        if (gameObject == tempChar6) { tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG6"]; tempDMG = MenuManager2.DMG6 + tempSdmg; tempNumber = 6; }
        // Every collider within 1.3 units of the weapon is handled. Because tags differ per
        // object, a collider enters at most one of the mob, team2 and team1 branches.
        foreach (Collider2D hit in Physics2D.OverlapCircleAll(weapon.transform.position, 1.3f))
        { //targeting
            // mobNumber changes only for objects named mob1 or mob2. A mob-tagged collider with
            // any other name uses the value left from an earlier hit or call.
            if (hit.gameObject.name == "mob1") mobNumber = 1;
            if (hit.gameObject.name == "mob2") mobNumber = 2;
            if (hit.gameObject.CompareTag("mob") && hit.gameObject != gameObject) //prevent damage itself
            {
                GameObject mob = newMain.transform.Find("mob" + mobNumber).gameObject;
                GameObject hpMob = UI.transform.Find("hpMob" + mobNumber).gameObject;
                // Reads the public static field named "mobHP0" plus the mob number through
                // reflection. For example, mob 2 reads MenuManager2.mobHP02. The value is cast to
                // int.
                int realHp = (int)typeof(MenuManager2).GetField("mobHP0" + mobNumber).GetValue(null);
                // With realHp = 300 and tempDMG = 50, the new HP is 250. It is not clamped, so it
                // can go below zero.
                int tempHp = realHp - tempDMG;
                
                    // Only the client whose own place equals the caster's slot publishes the new
                    // HP, so one client writes the room property for this hit.
                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable CP = new Hashtable();
                        CP["mobHP0" + mobNumber] = tempHp;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(CP);
                    }
                // The hit effect is a copy of the inactive "dmgEff" template. It is placed on the
                // mob, rotated to match the caster and parented under newMain.
                GameObject dg1 = Instantiate(newMain.transform.Find("dmgEff").gameObject, mob.transform.position, Quaternion.identity);
                dg1.transform.rotation = gameObject.transform.rotation;
                dg1.transform.parent = newMain.transform;
                dg1.SetActive(true);
                //dmgUI
                GameObject dmg1 = Instantiate(dmg01, hpMob.transform.position, Quaternion.identity);
                dmg1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                dmg1.tag = "dmgEff1";
                // Unity UI rich text colors the "-N dmg" label; mob hits use this color.
                dmg1.GetComponentInChildren<Text>().text = "<color=#FF7E91>" + "-" + tempDMG + " dmg" + "</color>";

            }
            // The team2 branch runs only when the caster is not itself tagged team2, so characters
            // do not damage their own team.
            if (hit.gameObject.CompareTag("team2") && hit.gameObject != gameObject && !gameObject.CompareTag("team2"))
            {
                // Each char4 to char6 case sets tempHpBar, which the floating text below uses as
                // its position. A team2 hit on any other object reuses the earlier bar.
                if (hit.gameObject == tempChar4) { tempHpBar = UI.transform.Find("hpBar4").gameObject; tempHP = MenuManager2.hp4 - tempDMG;

                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable CP = new Hashtable();
                        // Player HP keys follow "p" plus the slot plus "HP", matching
                        // MenuManager2.hp4 to hp6 as the source of the current value.
                        CP["p4HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(CP);
                    }
                   
                    Debug.Log("77777777777777777777 ");
                }
                if (hit.gameObject == tempChar5) { tempHpBar = UI.transform.Find("hpBar5").gameObject; tempHP = MenuManager2.hp5 - tempDMG;

                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable CP = new Hashtable();
                        CP["p5HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(CP);
                    }
                }
                if (hit.gameObject == tempChar6) { tempHpBar = UI.transform.Find("hpBar6").gameObject; tempHP = MenuManager2.hp6 - tempDMG;

                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable CP = new Hashtable();
                        CP["p6HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(CP);
                    }
                }

                // --- damaged effect
                GameObject dg0 = Instantiate(newMain.transform.Find("dmgEff3").gameObject, hit.gameObject.transform.position, Quaternion.identity);
                dg0.transform.rotation = gameObject.transform.rotation;
                dg0.transform.parent = newMain.transform;
                dg0.SetActive(true);
                //dmgUI
                GameObject dmg0 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                dmg0.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                dmg0.tag = "dmgEff1";
                dmg0.GetComponentInChildren<Text>().text = "<color=#B27EFF>" + "-" + tempDMG + " dmg" + "</color>";
            }
            // This mirrors the team2 branch for slots 1 to 3, applied when the caster is not
            // team1, with the dmgEff2 template and its own text color.
            if (hit.gameObject.CompareTag("team1") && hit.gameObject != gameObject && !gameObject.CompareTag("team1"))
            {
                if (hit.gameObject == tempChar1)
                {
                    tempHpBar = UI.transform.Find("hpBar1").gameObject;
                    tempHP = MenuManager2.hp1 - tempDMG;

                    // As with the other branches, only the caster's own client writes p1HP to the
                    // room.
                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable CP = new Hashtable();
                        CP["p1HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(CP);
                    }
                }
                if (hit.gameObject == tempChar2)
                {
                    tempHpBar = UI.transform.Find("hpBar2").gameObject;
                    tempHP = MenuManager2.hp2 - tempDMG;

                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable CP = new Hashtable();
                        CP["p2HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(CP);
                    }
                }
                if (hit.gameObject == tempChar3)
                {
                    tempHpBar = UI.transform.Find("hpBar3").gameObject;
                    tempHP = MenuManager2.hp3 - tempDMG;

                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable CP = new Hashtable();
                        CP["p3HP"] = tempHP;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(CP);
                    }
                }

                GameObject dg2 = Instantiate(newMain.transform.Find("dmgEff2").gameObject, hit.gameObject.transform.position, Quaternion.identity);
                dg2.transform.rotation = gameObject.transform.rotation;
                dg2.transform.parent = newMain.transform;
                dg2.SetActive(true);
                //dmgUI
                GameObject dmg2 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                dmg2.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                dmg2.tag = "dmgEff1";
                dmg2.GetComponentInChildren<Text>().text = "<color=#01FCB2>" + "-" + tempDMG + " dmg" + "</color>";
            }
        }
    }

    public void tentacleDMG()
    {
        // Tag and place are compared as strings. For example, myPlace 3 runs this only when the
        // tag is "3". The same tag also picks char3, point3 and char3/front sight below.
        if (gameObject.tag == "" + MenuManager2.myPlace)
        {
            GameObject tempChar1 = newMain.transform.Find("char1").gameObject;
            GameObject tempChar2 = newMain.transform.Find("char2").gameObject;
            GameObject tempChar3 = newMain.transform.Find("char3").gameObject;
            GameObject tempChar4 = newMain.transform.Find("char4").gameObject;
            GameObject tempChar5 = newMain.transform.Find("char5").gameObject;
            GameObject tempChar6 = newMain.transform.Find("char6").gameObject;

            tempSdmg = 0;
            GameObject frontSight = newMain.transform.Find("char" + gameObject.tag + "/front sight").gameObject;
            // Turns off the sprite of the caster's "point" marker when the skill resolves.
            newMain.transform.Find("point" + gameObject.tag).gameObject.GetComponent<SpriteRenderer>().enabled =false;
            // The caster character is the team reference here because this object's tag holds a
            // slot number, not a team.
            GameObject casterChar = newMain.transform.Find("char" + gameObject.tag).gameObject;
            Animator animaChar = frontSight.GetComponent<Animator>();
            // tempDamager carries the local player's place in every rDMG call, so receivers know
            // who dealt the hit.
            tempDamager = MenuManager2.myPlace;

            tempSdmg = MenuManager2.skillAddDMG;
            if (gameObject == tempChar1)
            {
                tempDMG = MenuManager2.DMG1 + tempSdmg; tempNumber = 1;
            }
            if (gameObject == tempChar2) { tempDMG = MenuManager2.DMG2 + tempSdmg; tempNumber = 2; }
            if (gameObject == tempChar3) { tempDMG = MenuManager2.DMG3 + tempSdmg; tempNumber = 3; }
            if (gameObject == tempChar4) { tempDMG = MenuManager2.DMG4 + tempSdmg; tempNumber = 4; }
            if (gameObject == tempChar5) { tempDMG = MenuManager2.DMG5 + tempSdmg; tempNumber = 5; }
            if (gameObject == tempChar6) { tempDMG = MenuManager2.DMG6 + tempSdmg; tempNumber = 6; }

            // The damage sent depends only on the skill bonus. For example, skillAddDMG = 5 gives
            // 5 * 2 + 20 = 30.
            tempDMG = (tempSdmg * 2 + 20);
            // Targets are found within 0.5 units of this object's own position, not the caster
            // character's.
            foreach (Collider2D hit in Physics2D.OverlapCircleAll(gameObject.transform.position, 0.5f))
            { //targeting
                if (hit.gameObject.name == "mob1") mobNumber = 1;
                if (hit.gameObject.name == "mob2") mobNumber = 2;
                if (hit.gameObject.CompareTag("mob") && hit.gameObject != gameObject)
                {
                    // This uses the same reflection lookup of MenuManager2.mobHPxx as s3DMG.
                    int realHp = (int)typeof(MenuManager2).GetField("mobHP0" + mobNumber).GetValue(null);
                    tempHpBar = UI.transform.Find("hpMob" + mobNumber).gameObject;
                    tempHP = realHp - tempDMG;
                    tempTarget = mobNumber + 6; //mob1 = 7, mob2 = 8
                  
                        // The new HP is worked out here from this client's MenuManager2 values.
                        // rDMG then sends that absolute HP, the damage, the target index and the
                        // damager to every client, including this one.
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                  
                    // rushCheck is cleared after every mob or player hit branch.
                    rushCheck = 0;
                }
                if (hit.gameObject.CompareTag("team2") && hit.gameObject != gameObject && !casterChar.gameObject.CompareTag("team2"))
                {
                    if (hit.gameObject == tempChar4)
                    {
                        tempHP = MenuManager2.hp4 - tempDMG;
                        // Player targets use indexes 1 to 6, one per slot, and mobs use 7 and 8,
                        // so one rDMG signature covers both.
                        tempTarget = 4;
                        // One RPC is sent for each collider that matches a slot, so a circle over
                        // several enemies sends several calls.
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);

                    }
                    if (hit.gameObject == tempChar5)
                    {
                        tempHpBar = UI.transform.Find("hpBar5").gameObject;
                        tempHP = MenuManager2.hp5 - tempDMG;
                        tempTarget = 5;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);

                    }
                    if (hit.gameObject == tempChar6)
                    {
                        tempHpBar = UI.transform.Find("hpBar6").gameObject;
                        tempHP = MenuManager2.hp6 - tempDMG;
                        tempTarget = 6;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);

                    }
                    rushCheck = 0;
                }
                // This mirrors the team2 branch for slots 1 to 3, skipped when the caster
                // character is tagged team1.
                if (hit.gameObject.CompareTag("team1") && hit.gameObject != gameObject && !casterChar.gameObject.CompareTag("team1"))
                {
                    if (hit.gameObject == tempChar1)
                    {
                        tempHpBar = UI.transform.Find("hpBar1").gameObject;
                        tempHP = MenuManager2.hp1 - tempDMG;
                        tempTarget = 1;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);

                    }
                    if (hit.gameObject == tempChar2)
                    {
                        tempHpBar = UI.transform.Find("hpBar2").gameObject;
                        tempHP = MenuManager2.hp2 - tempDMG;
                        tempTarget = 2;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);

                    }
                    if (hit.gameObject == tempChar3)
                    {
                        tempHpBar = UI.transform.Find("hpBar3").gameObject;
                        tempHP = MenuManager2.hp3 - tempDMG;
                        tempTarget = 3;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);

                    }
                    rushCheck = 0;
                }
            }
        }
    }
    public void toxicDropDMG()
    {
        // As in tentacleDMG, this runs only on the client whose place, as a string, equals this
        // object's tag.
        if (gameObject.tag == "" + MenuManager2.myPlace)
        {
            GameObject tempChar1 = newMain.transform.Find("char1").gameObject;
            GameObject tempChar2 = newMain.transform.Find("char2").gameObject;
            GameObject tempChar3 = newMain.transform.Find("char3").gameObject;
            GameObject tempChar4 = newMain.transform.Find("char4").gameObject;
            GameObject tempChar5 = newMain.transform.Find("char5").gameObject;
            GameObject tempChar6 = newMain.transform.Find("char6").gameObject;

            tempSdmg = 0;
            GameObject frontSight = newMain.transform.Find("char" + gameObject.tag + "/front sight").gameObject;
            newMain.transform.Find("point" + gameObject.tag).gameObject.GetComponent<SpriteRenderer>().enabled=false;
            GameObject casterChar = newMain.transform.Find("char" + gameObject.tag).gameObject;
            Animator animaChar = frontSight.GetComponent<Animator>();
            // Plays the "target" state on the caster's front-sight Animator before damage is
            // applied.
            animaChar.Play("target");
            tempDamager = MenuManager2.myPlace;
            // Clears MenuManager2.toxicBombCheck each time the drop resolves, before any target is
            // checked.
            MenuManager2.toxicBombCheck = 0;
            tempSdmg = MenuManager2.skillAddDMG;
            if (gameObject == tempChar1)
            {
                tempDMG = MenuManager2.DMG1 + tempSdmg;
                tempNumber = 1;
            }
            if (gameObject == tempChar2)
            { tempDMG = MenuManager2.DMG2 + tempSdmg; tempNumber = 2; }
            if (gameObject == tempChar3)
            { tempDMG = MenuManager2.DMG3 + tempSdmg; tempNumber = 3; }
            if (gameObject == tempChar4)
            { tempDMG = MenuManager2.DMG4 + tempSdmg; tempNumber = 4; }
            if (gameObject == tempChar5)
            { tempDMG = MenuManager2.DMG5 + tempSdmg; tempNumber = 5; }
            if (gameObject == tempChar6)
            { tempDMG = MenuManager2.DMG6 + tempSdmg; tempNumber = 6; }

            // Same form as the tentacle, with a base of 30. For example, skillAddDMG = 5 gives 5 *
            // 2 + 30 = 40.
            tempDMG = (tempSdmg*2 + 30);
            // The overlap uses the same 0.5-unit radius around this object's position as
            // tentacleDMG.
            foreach (Collider2D hit in Physics2D.OverlapCircleAll(gameObject.transform.position, 0.5f))
            { //targeting
                if (hit.gameObject.name == "mob1") mobNumber = 1;
                if (hit.gameObject.name == "mob2") mobNumber = 2;
                if (hit.gameObject.CompareTag("mob") && hit.gameObject != gameObject)
                {
                    int realHp = (int)typeof(MenuManager2).GetField("mobHP0" + mobNumber).GetValue(null);
                    tempHpBar = UI.transform.Find("hpMob" + mobNumber).gameObject;
                    tempHP = realHp - tempDMG;
                    tempTarget = mobNumber + 6; //mob1 = 7, mob2 = 8
                    // The mob hit is broadcast to all clients with target index mobNumber + 6.
                    photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    rushCheck = 0;
                }
                // Team filtering uses the caster character's tag, so a team2 caster's drop skips
                // team2 slots 4 to 6.
                if (hit.gameObject.CompareTag("team2") && hit.gameObject != gameObject && !casterChar.gameObject.CompareTag("team2"))
                {
                    if (hit.gameObject == tempChar4)
                    {
                        tempHP = MenuManager2.hp4 - tempDMG;
                        tempTarget = 4;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget,tempDamager);

                    }
                    if (hit.gameObject == tempChar5)
                    {
                        tempHpBar = UI.transform.Find("hpBar5").gameObject;
                        tempHP = MenuManager2.hp5 - tempDMG;
                        tempTarget = 5;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget,tempDamager);

                    }
                    if (hit.gameObject == tempChar6)
                    {
                        tempHpBar = UI.transform.Find("hpBar6").gameObject;
                        tempHP = MenuManager2.hp6 - tempDMG;
                        tempTarget = 6;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget,tempDamager);

                    }
                    rushCheck = 0;
                }
                // The team1 branch handles slots 1 to 3 with the same rDMG broadcast, and
                // rushCheck is cleared after it.
                if (hit.gameObject.CompareTag("team1") && hit.gameObject != gameObject && !casterChar.gameObject.CompareTag("team1"))
                {
                    if (hit.gameObject == tempChar1)
                    {
                        tempHpBar = UI.transform.Find("hpBar1").gameObject;
                        tempHP = MenuManager2.hp1 - tempDMG;
                        tempTarget = 1;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);

                    }
                    if (hit.gameObject == tempChar2)
                    {
                        tempHpBar = UI.transform.Find("hpBar2").gameObject;
                        tempHP = MenuManager2.hp2 - tempDMG;
                        tempTarget = 2;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget,tempDamager);

                    }
                    if (hit.gameObject == tempChar3)
                    {
                        tempHpBar = UI.transform.Find("hpBar3").gameObject;
                        tempHP = MenuManager2.hp3 - tempDMG;
                        tempTarget = 3;
                        photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                    }
                    rushCheck = 0;
                }
            }
        }
    }
}
