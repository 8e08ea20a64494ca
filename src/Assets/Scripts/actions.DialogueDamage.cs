/*
 * Drives the client-side reactions of a networked player object. It raises or resets the sorting
 * layers of inventory slots when one is selected, opens and answers a confirmation dialogue, and
 * applies Photon RPCs that report kills, damage and life-steal healing. The RPC handlers run on
 * each receiving client and write static game state in MenuManager2, such as hit points, kill
 * flags, mob respawn data and loot limits. They then clone inactive template objects found under
 * newMain and UI for feedback. Hit targets 1 to 6 are players, 7 and 8 are mobs, and 77 and 88
 * respawn those mobs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Photon.Pun;
using Photon.Realtime;

public partial class actions : MonoBehaviourPunCallbacks {

    /// <summary>
    /// Toggles selection of the inventory slot this component sits on, with the tag as the marker:
    /// "1" is selected and "2" is not. Clicking the selected slot drops every slot back to its base
    /// layers and hides the chosen and itemDesc overlays. Clicking any other slot lifts the
    /// overlays above the slots and lifts this slot's own parts to layer5, so it draws on top.
    /// </summary>
    public void layers() {
        // Deselect path. The retag to "2" is deferred to layersNext, so this slot keeps tag "1"
        // until that delay ends.
        if(gameObject.tag=="1") {
            StartCoroutine(layersNext ());
            GameObject destrBB,useBB;
            foreach(Transform child in inventory.transform) {
                // Slot children are all children except the five named overlays. Each one is
                // expected to have count, item, cell and used children.
                if(child.gameObject.name!="frame"&&child.gameObject.name!="equipment"&&child.gameObject.name!="itemDesc"&&child.gameObject.name!="chosen"&&child.gameObject.name!="destroying") {
                    child.gameObject.transform.Find("count").gameObject.GetComponent<Canvas>().sortingLayerName="layer3";
                    child.gameObject.transform.Find("item").gameObject.GetComponent<SpriteRenderer> ().sortingLayerName="layer3";
                    child.gameObject.transform.Find("cell").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
                    child.gameObject.transform.Find("used").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
                }
                // On deselect the frame sits on layer2, below the slots on layer3.
                if(child.gameObject.name=="frame") {
                    child.gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer2";
                }
                if(child.gameObject.name=="chosen") {
                    child.gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
                }
                if(child.gameObject.name=="destroying") {
                    child.gameObject.GetComponent<Canvas>().sortingLayerName="layer3";
                }
            }
            // chosen and itemDesc are hidden only on deselect. The select path leaves their active
            // state as it is.
            destrBB=inventory.transform.Find("chosen").gameObject;
            useBB=inventory.transform.Find("itemDesc").gameObject;
            destrBB.SetActive(false);
            useBB.SetActive(false);
        }
        // Select path. Every slot first goes back to layer3, so a slot raised by an earlier
        // selection drops back before this one is raised.
        if(gameObject.tag!="1") {
            foreach(Transform child in inventory.transform) {
                if(child.gameObject.name!="frame"&&child.gameObject.name!="equipment"&&child.gameObject.name!="itemDesc"&&child.gameObject.name!="chosen"&&child.gameObject.name!="destroying") {
                    child.gameObject.transform.Find("count").gameObject.GetComponent<Canvas>().sortingLayerName="layer3";
                    child.gameObject.transform.Find("item").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
                    child.gameObject.transform.Find("cell").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
                    child.gameObject.transform.Find("used").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
                }
                // The frame goes to layer4, and chosen and destroying go to layer5. This puts them
                // above the ordinary slots and level with the selected one.
                if(child.gameObject.name=="frame") {
                    child.gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer4";
                }
                if(child.gameObject.name=="chosen") {
                    child.gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer5";
                }
                if(child.gameObject.name=="destroying") {
                    child.gameObject.GetComponent<Canvas>().sortingLayerName="layer5";
                }
            }
            GameObject destrBB=joystick.transform.Find("useB").gameObject;
            GameObject useBB=joystick.transform.Find("destrB").gameObject;
            // count is a Canvas and the other three parts are SpriteRenderers. Both kinds get the
            // same layer, so the slot's text and images stay together.
            gameObject.transform.Find("count").gameObject.GetComponent<Canvas>().sortingLayerName="layer5";
            gameObject.transform.Find("item").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer5";
            gameObject.transform.Find("cell").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer5";
            gameObject.transform.Find("used").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer5";
            // Every inventory child is retagged "2" before this object takes "1", so at most one
            // of them stays marked. If this object is itself an inventory child, the loop resets
            // it too, which is why the tag is set after the loop.
            foreach(Transform child in inventory.transform) {
                child.gameObject.tag="2";
            }
            gameObject.tag="1";
        }
    }
    /// <summary>
    /// Runs the deselect branch of layers without checking this object's tag. It applies the same
    /// layer reset, deferred retag and hidden overlays.
    /// </summary>
    public void l() {
        StartCoroutine(layersNext ());
        GameObject destrBB,useBB;
        foreach(Transform child in inventory.transform) {
            if(child.gameObject.name!="frame"&&child.gameObject.name!="equipment"&&child.gameObject.name!="itemDesc"&&child.gameObject.name!="chosen"&&child.gameObject.name!="destroying") {
                child.gameObject.transform.Find("count").gameObject.GetComponent<Canvas>().sortingLayerName="layer3";
                child.gameObject.transform.Find("item").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
                child.gameObject.transform.Find("cell").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
                child.gameObject.transform.Find("used").gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
            }
            if(child.gameObject.name=="frame") {
                child.gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer2";
            }
            if(child.gameObject.name=="chosen") {
                child.gameObject.GetComponent<SpriteRenderer>().sortingLayerName="layer3";
            }
            if(child.gameObject.name=="destroying") {
                child.gameObject.GetComponent<Canvas>().sortingLayerName="layer3";
            }
        }
        destrBB=inventory.transform.Find("chosen").gameObject;
        useBB=inventory.transform.Find("itemDesc").gameObject;
        destrBB.SetActive(false);
        useBB.SetActive(false);
    }
    /// <summary>
    /// Opens dialogue frame 4 with a sound. Sounds in this file are played by cloning an inactive
    /// template under sound1 at this object's position and activating the clone. vBoxCheck becomes
    /// 1, the panel's own okV is shown, and the okV button directly under newMain is hidden.
    /// </summary>
    public void attencion() {
        GameObject attClone=Instantiate (newMain.transform.Find("sound1/s1").gameObject,gameObject.transform.position,Quaternion.identity);
        GameObject panel, vBoxUse,vBOX;
        attClone.SetActive(true);
        panel=newMain.transform.Find("dialogue frame 4").gameObject;
        panel.SetActive (true);
        vBOX=newMain.transform.Find("virusBox").gameObject;
        vBoxUse=panel.transform.Find("okV").gameObject;
        vBoxUse.SetActive(true);
        GameObject okV=newMain.transform.Find("okV").gameObject;
        MenuManager2.vBoxCheck = 1;
        okV.SetActive(false);
    }
    /// <summary>
    /// Confirms the dialogue. It sets vBoxCheck to 2, stores this client's place in tempMe with
    /// parameter 1, and sends both through the vBox RPC to all clients, this one included.
    /// </summary>
    public void vBoxOk() {
        GameObject okVClone=Instantiate (newMain.transform.Find("sound1/s30").gameObject,gameObject.transform.position,Quaternion.identity);
        okVClone.SetActive(true);
        tempParameter = 1;
        tempMe=MenuManager2.myPlace;
        MenuManager2.vBoxCheck = 2;
        Debug.Log ("1111111111111111111111x ");
        photonView.RPC("vBox", RpcTarget.All, tempMe,tempParameter);
        // The panel is hidden by vBoxOkFalse after a 0.1 second delay, not at once.
        StartCoroutine (vBoxOkFalse ());
    }
    IEnumerator vBoxOkFalse() {
        yield return new WaitForSeconds (0.1f);
        GameObject panel;
        panel=newMain.transform.Find("dialogue frame 4").gameObject;
        panel.SetActive (false);
    }
    /// <summary>
    /// The 0.01 second wait makes the retag to "2" land after the calling method has returned and
    /// finished its own layer changes.
    /// </summary>
    IEnumerator layersNext() {
        yield return new WaitForSeconds (0.01f);
        foreach(Transform child in inventory.transform) {
            child.gameObject.tag="2";
        }
    }
    /// <summary>
    /// Cancels the dialogue. It plays a sound, hides the panel, and shows the okV button under
    /// newMain again unless vBoxCheck or vBoxCheckX is 2. Example: after vBoxOk has set vBoxCheck
    /// to 2, pressing this only closes the panel and okV stays hidden.
    /// </summary>
    public void no() {
        GameObject noClone=Instantiate (newMain.transform.Find("sound1/s4").gameObject,gameObject.transform.position,Quaternion.identity);
        noClone.SetActive(true);
        GameObject panel;
        panel=newMain.transform.Find("dialogue frame 4").gameObject;
        panel.SetActive (false);
        if(MenuManager2.vBoxCheckX!=2&&MenuManager2.vBoxCheck!=2) {
            GameObject okV;
            okV=newMain.transform.Find("okV").gameObject;
            okV.SetActive(true);
        }
    }
    /// <summary>
    /// Shows a kill count on each receiving client. It enables the kills label under hpBar plus
    /// tempMe, restarts this object's kills animation from its start on layer 0, and writes
    /// tempParameter as the count. rDMG sends the damager's MenuManager2.myKills plus 1 as that
    /// count.
    /// </summary>
    [PunRPC]
    private void Kills(int tempMe, int tempParameter) {
        GameObject broadcasterKills;
        GameObject broadcaster = UI.transform.Find("hpBar"+tempMe.ToString()+"/kills").gameObject;
        broadcaster.SetActive (true);
        gameObject.GetComponent<Animator>().Play ("kills",0,0f);
        broadcasterKills = broadcaster.GetComponentInChildren<Text> ().gameObject;
        broadcasterKills.GetComponent<Text>().text = tempParameter.ToString();
    }

    /// <summary>
    /// Applies one hit received over the network. tempHP is stored directly as the target's new hit
    /// points and is not reduced by tempDMG here. tempDMG only feeds the kill check and the
    /// floating text.
    /// </summary>
    [PunRPC]
    private void rDMG(int tempHP, int tempDMG, int tempTarget,int tempDamager) {
        // Kill check for players 1 to 6. It reads the target's hit points before they are
        // overwritten below, using reflection on the static field named hp plus the number. Only
        // the client whose place equals tempDamager acts, and killed stops a repeat report for the
        // same target. Example: hp3 is 20, tempDMG is 25, and tempDamager is 2 on the client with
        // myPlace 2. Since 20 <= 25, killed becomes 3, Kills is broadcast with myKills plus 1, and
        // killsChecker is set to 1. Later hits on 3 report nothing while killed stays 3.
        if (tempTarget < 7 && tempTarget > 0) {
            int tempKHP;
            tempKHP = (int)typeof(MenuManager2).GetField("hp" + tempTarget.ToString()).GetValue(null);
            GameObject ownChar;
            ownChar = newMain.transform.Find("char" + MenuManager2.myPlace.ToString())?.gameObject;
            Debug.Log ("killed "+killed);
            Debug.Log ("tempTarget "+tempTarget);
            Debug.Log ("tempDamager "+tempDamager);
            Debug.Log ("tHP "+tempKHP);
            Debug.Log ("tempDMG "+tempDMG);
            if (tempKHP <= tempDMG && (MenuManager2.myPlace == tempDamager) && (killed!=tempTarget)){
                killed = tempTarget;
                Debug.Log ("killedX  "+killed);
                tempMe = MenuManager2.myPlace;
                tempParameter = MenuManager2.myKills + 1;
                photonView.RPC ("Kills", RpcTarget.All, tempMe, tempParameter);
                if (tempKHP <= tempDMG && MenuManager2.myPlace == tempDamager) {
                    MenuManager2.killsChecker = 1;
                }
            }
        }
        // For a player, store the new hit points and pick the hp bar and character that the hit
        // effect below uses.
        if (tempTarget == 1) { 
            MenuManager2.hp1=tempHP;
            tempHPbar=UI.transform.Find("hpBar1").gameObject;
            rushTarget=newMain.transform.Find("char1").gameObject;
        }
        if (tempTarget == 2) { 
            MenuManager2.hp2=tempHP;
            tempHPbar=UI.transform.Find("hpBar2").gameObject;
            rushTarget=newMain.transform.Find("char2").gameObject;
        }
        if (tempTarget == 3) {
            MenuManager2.hp3=tempHP;
            tempHPbar=UI.transform.Find("hpBar3").gameObject;
            rushTarget=newMain.transform.Find("char3").gameObject;
        }
        if (tempTarget == 4) {
            MenuManager2.hp4=tempHP;
            tempHPbar=UI.transform.Find("hpBar4").gameObject;
            rushTarget=newMain.transform.Find("char4").gameObject;
        }
        if (tempTarget == 5) {
            MenuManager2.hp5=tempHP;
            tempHPbar=UI.transform.Find("hpBar5").gameObject;
            rushTarget=newMain.transform.Find("char5").gameObject;
        }
        if (tempTarget == 6) {
            MenuManager2.hp6=tempHP;
            tempHPbar=UI.transform.Find("hpBar6").gameObject;
            rushTarget=newMain.transform.Find("char6").gameObject;
        }
        // First mob. Its hit points are updated on every receiving client, but only the master
        // client rolls. luk runs from 1 to 99, and values 1 to 32 (32 chances in 99) set tt1 to
        // the damager.
        if (tempTarget == 7) { 
            MenuManager2.mobHP01=tempHP;
            tempHPbar=UI.transform.Find("hpMob1").gameObject;
            rushTarget=newMain.transform.Find("mob1").gameObject;
            if (PhotonNetwork.IsMasterClient) {
                using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider ()) {
                    byte[] data = new byte[4];
                    rng.GetBytes (data);
                    int luk = Mathf.Abs (BitConverter.ToInt32 (data, 0)) % 99 + 1;
                    if (luk < 33) {
                        MenuManager2.tt1=tempDamager;
                    }
                }
            }
            // Mob death. A client may drop loot only if its own character carries the same tag as
            // the damager's character. lootLimit1 is cleared first, so another killing hit drops
            // nothing until lootLimit1 is 1 again.
            if (tempHP < 1) {
                MenuManager2.mobHP01=0;
                GameObject ownChar,damagerChar;
                damagerChar = newMain.transform.Find ("char" + tempDamager).gameObject;
                ownChar = newMain.transform.Find ("char" + MenuManager2.myPlace).gameObject;
                if (damagerChar.tag == ownChar.tag && MenuManager2.lootLimit1 == 1) {
                    float size = 1.75f;
                    MenuManager2.lootLimit1 = 0;
                    using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider ()) {
                        byte[] data = new byte[4];
                        rng.GetBytes (data);
                        // luk is 1, 2 or 3 and picks the gear, chip or hand template. The clone is
                        // placed at the mob, parented to newMain and scaled to 1.75 on every axis.
                        int luk = Mathf.Abs (BitConverter.ToInt32 (data, 0)) % 3 + 1;
                        Debug.Log ("ityp: "+luk);
                        if (luk == 1) {
                            GameObject pgear;
                            pgear = newMain.transform.Find ("gear 0").gameObject;
                            GameObject gear = Instantiate (pgear, rushTarget.gameObject.transform.position, Quaternion.identity);
                            gear.transform.parent = newMain.transform;
                            gear.SetActive (true);
                            gear.transform.localScale = new Vector3 (size, size, size);
                        }
                        if (luk == 2) {
                            GameObject pchip;
                            pchip = newMain.transform.Find ("chip 0").gameObject;
                            GameObject chip = Instantiate (pchip, rushTarget.gameObject.transform.position, Quaternion.identity);
                            chip.transform.parent = newMain.transform;
                            chip.SetActive (true);
                            chip.transform.localScale = new Vector3 (size, size, size);
                        }
                        if (luk == 3) {
                            GameObject phand;
                            phand = newMain.transform.Find ("hand 0").gameObject;
                            GameObject Hand = Instantiate (phand, rushTarget.gameObject.transform.position, Quaternion.identity);
                            Hand.transform.parent = newMain.transform;
                            Hand.SetActive (true);
                            Hand.transform.localScale = new Vector3 (size, size, size);
                        }
                    }
                }
                MenuManager2.mobHP01=0;
            }
        }
        // Second mob, handled like mob 7 but using tt2, mobHP02 and lootLimit2.
        if (tempTarget == 8) {
            MenuManager2.mobHP02=tempHP;
            tempHPbar=UI.transform.Find("hpMob2").gameObject;
            rushTarget=newMain.transform.Find("mob2").gameObject;
            if (PhotonNetwork.IsMasterClient) {
                using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider ()) {
                    byte[] data = new byte[4];
                    rng.GetBytes (data);
                    int luk = Mathf.Abs (BitConverter.ToInt32 (data, 0)) % 99 + 1;
                    if (luk < 33) {
                        MenuManager2.tt2=tempDamager;
                    }
                }
            }
            if (tempHP < 1) {
                MenuManager2.mobHP02=0;
                GameObject ownChar,damagerChar;
                damagerChar = newMain.transform.Find ("char" + tempDamager).gameObject;
                ownChar = newMain.transform.Find ("char" + MenuManager2.myPlace).gameObject;
                if (damagerChar.tag == ownChar.tag && MenuManager2.lootLimit2 == 1) {
                    float size = 1.75f;
                    MenuManager2.lootLimit2 = 0;
                    using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider ()) {
                        byte[] data = new byte[4];
                        rng.GetBytes (data);
                        int luk = Mathf.Abs (BitConverter.ToInt32 (data, 0)) % 3 + 1;
                        if (luk == 1) {
                            GameObject pgear;
                            pgear = newMain.transform.Find ("gear 0").gameObject;
                            GameObject gear = Instantiate (pgear, rushTarget.gameObject.transform.position, Quaternion.identity);
                            gear.transform.parent = newMain.transform;
                            gear.SetActive (true);
                            gear.transform.localScale = new Vector3 (size, size, size);
                        }
                        if (luk == 2) {
                            GameObject pchip;
                            pchip = newMain.transform.Find ("chip 0").gameObject;
                            GameObject chip = Instantiate (pchip, rushTarget.gameObject.transform.position, Quaternion.identity);
                            chip.transform.parent = newMain.transform;
                            chip.SetActive (true);
                            chip.transform.localScale = new Vector3 (size, size, size);
                        }
                        if (luk == 3) {
                            GameObject phand;
                            phand = newMain.transform.Find ("hand 0").gameObject;
                            GameObject Hand = Instantiate (phand, rushTarget.gameObject.transform.position, Quaternion.identity);
                            Hand.transform.parent = newMain.transform;
                            Hand.SetActive (true);
                            Hand.transform.localScale = new Vector3 (size, size, size);
                        }

                    }
                }
            }
        }
        // Respawn codes. 77 and 88 reset mob 1 or mob 2 to 200 hit points, set its animation state
        // name to m1Birth, and move its x position to its spawn point. These branches do not
        // assign rushTarget or tempHPbar.
        if (tempTarget == 77) {
            MenuManager2.mobHP01=200;
            MenuManager2.mobA1="m1Birth";
            MenuManager2.mobPosX1= newMain.transform.Find("spawnPoint1").gameObject.transform.position.x;
        }
        if (tempTarget == 88) {
            MenuManager2.mobHP02=200;
            MenuManager2.mobA2="m1Birth";
            MenuManager2.mobPosX2= newMain.transform.Find("spawnPoint2").gameObject.transform.position.x;
        }
        // The hit effect depends on rushTarget's tag: mob uses dmgEff, team1 uses dmgEff2 and
        // team2 uses dmgEff3. The effect clone takes the target's position and rotation. A
        // floating text cloned from dmg01 appears at the hp bar, scaled to 0.005 and tagged
        // dmgEff1, and shows the damage in rich-text color markup, for example "-25 dmg" for
        // tempDMG 25.
        if (rushTarget != null && rushTarget.CompareTag ("mob")) {
            GameObject dmgEff;
            dmgEff=newMain.transform.Find("dmgEff").gameObject;
            GameObject dmgEffC = Instantiate(dmgEff,rushTarget.gameObject.transform.position,Quaternion.identity);
            dmgEffC.transform.rotation = rushTarget.transform.rotation;
            dmgEffC.transform.parent=newMain.transform;
            dmgEffC.SetActive (true);
            GameObject DMG = Instantiate (dmg01, tempHPbar.transform.position, Quaternion.identity);
            DMG.transform.localScale = new Vector3 (0.005f,0.005f,0.005f);
            DMG.tag = "dmgEff1";
            DMG.GetComponentInChildren<Text>().text = "<color=#FF7E91>-" + tempDMG.ToString () + " dmg</color>";
        }
        // Same effect for a team1 target, with its own template and text color.
        if (rushTarget != null && rushTarget.CompareTag ("team1")) {
            GameObject dmgEff;
            dmgEff=newMain.transform.Find("dmgEff2").gameObject;
            GameObject dmgEffC = Instantiate(dmgEff,rushTarget.gameObject.transform.position,Quaternion.identity);
            dmgEffC.transform.rotation = rushTarget.transform.rotation;
            dmgEffC.transform.parent=newMain.transform;
            dmgEffC.SetActive (true);
            GameObject DMG = Instantiate (dmg01, tempHPbar.transform.position, Quaternion.identity);
            DMG.transform.localScale = new Vector3 (0.005f,0.005f,0.005f);
            DMG.tag = "dmgEff1";
            DMG.GetComponentInChildren<Text> ().text = "<color=#01FCB2>-" + tempDMG.ToString () + " dmg</color>";
        }
        // Same effect for a team2 target, again with its own template and text color.
        if (rushTarget != null && rushTarget.CompareTag ("team2")) {
            GameObject dmgEff;
            dmgEff=newMain.transform.Find("dmgEff3").gameObject;
            GameObject dmgEffC = Instantiate(dmgEff,rushTarget.gameObject.transform.position,Quaternion.identity);
            dmgEffC.transform.rotation = rushTarget.transform.rotation;
            dmgEffC.transform.parent = newMain.transform;
            dmgEffC.SetActive (true);
            GameObject DMG = Instantiate (dmg01, tempHPbar.transform.position, Quaternion.identity);
            DMG.transform.localScale = new Vector3 (0.005f,0.005f,0.005f);
            DMG.tag = "dmgEff1";
            DMG.GetComponentInChildren<Text> ().text = "<color=#B27EFF>-" + tempDMG.ToString () + " dmg</color>";
        }
        // When this client's own player is hit, its regen value is set to 6.
        if (tempTarget == MenuManager2.myPlace) {
            MenuManager2.regen = 6;
        }
        // Cleared so the next handler call does not reuse this target when none of its branches
        // picks one.
        rushTarget=null;
    }
    /// <summary>
    /// Adds vHeal to player tempMe's hit points on each receiving client and shows the gain. tempMe
    /// must be 1 to 6, because rushTarget and tempHPbar are set only in those branches and are used
    /// below without a check.
    /// </summary>
    [PunRPC]
    private void vampHeal(int tempMe, int vHeal,int tempParameter) {
        if (tempMe == 1) {
            MenuManager2.hp1 += vHeal;
            tempHPbar=UI.transform.Find("hpBar1").gameObject;
            rushTarget=newMain.transform.Find("char1").gameObject;
        }
        if (tempMe == 2) {
            MenuManager2.hp2 += vHeal;
            tempHPbar=UI.transform.Find("hpBar2").gameObject;
            rushTarget=newMain.transform.Find("char2").gameObject;
        }
        if (tempMe == 3) {
            MenuManager2.hp3 += vHeal;
            tempHPbar=UI.transform.Find("hpBar3").gameObject;
            rushTarget=newMain.transform.Find("char3").gameObject;
        }
        if (tempMe == 4) {
            MenuManager2.hp4 += vHeal;
            tempHPbar=UI.transform.Find("hpBar4").gameObject;
            rushTarget=newMain.transform.Find("char4").gameObject;
        }
        if (tempMe == 5) {
            MenuManager2.hp5 += vHeal;
            tempHPbar=UI.transform.Find("hpBar5").gameObject;
            rushTarget=newMain.transform.Find("char5").gameObject;
        }
        if (tempMe == 6) {
            MenuManager2.hp6 += vHeal;
            tempHPbar=UI.transform.Find("hpBar6").gameObject;
            rushTarget=newMain.transform.Find("char6").gameObject;
        }
        GameObject pvamp;
        pvamp = newMain.transform.Find("vamp").gameObject;
        GameObject targetChar;
        targetChar=newMain.transform.Find("char"+tempMe).gameObject;
        // The vamp clone starts 0.3 units above the character, takes its rotation, and is parented
        // to it so it follows the character.
        GameObject vamp = Instantiate (pvamp, rushTarget.gameObject.transform.position+ Vector3.up * 0.3f, Quaternion.identity);
        vamp.transform.rotation = targetChar.transform.rotation;
        vamp.transform.parent = targetChar.transform;
        vamp.SetActive (true);
        // The heal text is cloned from dmg02, scaled to 0.003 (smaller than damage text) and
        // tagged dmgEff2. It shows, for example, "+15" for a vHeal of 15.
        GameObject DMG = Instantiate (dmg02, tempHPbar.transform.position, Quaternion.identity);
        DMG.transform.localScale = new Vector3 (0.003f,0.003f,0.003f);
        DMG.tag = "dmgEff2";
        DMG.GetComponentInChildren<Text> ().text = "<color=#DFFC01>+" + vHeal.ToString () +"</color>";
        // Cleared for the same reason as at the end of rDMG.
        rushTarget=null;
    }
}
