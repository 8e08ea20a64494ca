/*
 * Handles combat and effects for a networked 2D match. root() strikes everything in a small circle
 * ahead of a character, and rootX() rolls whether that strike deals damage. MobAttackDMG and
 * MobAttackDMG2 let a mob hurt nearby characters. Slots char1..char6 under newMain pair by number
 * with hpBarN in UI, the room keys pNHP, skillDMGN and rootN, and MenuManager2's static hpN, DMGN
 * and buffN. HP changes travel through Photon room custom properties or an rDMG RPC, while each
 * client spawns its own hit effects and damage popups from clones of objects under newMain. The
 * remaining methods toggle sounds, animations and shared flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ExitGames.Client.Photon;
using System.Security.Cryptography;
using Photon.Pun;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public partial class actions : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Deals the calling character's root damage to each collider within 0.1 units of its "front
    /// sight" child. The damage is MenuManager2.DMGN plus the room's skillDMGN, tripled, and zeroed
    /// unless the room flag rootN is 1. For example, DMG1 = 20 and skillDMG1 = 5 give (20 + 5) × 3
    /// = 75, or 0 when root1 is 0. Every client running this shows the effects.
    /// </summary>
    public void root()
    {
        // attackPos marks the centre of the hit circle; if the child is missing, Find returns null
        // and reading .gameObject throws.
        GameObject attackPos = this.gameObject.transform.Find("front sight").gameObject;
        // The six character slots are looked up by name under newMain and compared by reference
        // with this object and with each hit collider.
        GameObject char1 = newMain.transform.Find("char1").gameObject;
        GameObject char2 = newMain.transform.Find("char2").gameObject;
        GameObject char3 = newMain.transform.Find("char3").gameObject;
        GameObject char4 = newMain.transform.Find("char4").gameObject;
        GameObject char5 = newMain.transform.Find("char5").gameObject;
        GameObject char6 = newMain.transform.Find("char6").gameObject;
        // tempSdmg is cleared first; tempNumber is set only when this object matches one of the
        // six slots.
        tempSdmg = 0;
        if (this.gameObject == char1)
        {
            // Unboxing to int fails if the room has no skillDMG1 entry or holds a non-int there,
            // so the key must be set before this runs.
            tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG1"];
            tempDMG = MenuManager2.DMG1 + tempSdmg;
            tempNumber = 1;
        }
        if (this.gameObject == char2)
        {
            tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG2"];
            tempDMG = MenuManager2.DMG2 + tempSdmg;
            tempNumber = 2;
        }
        if (this.gameObject == char3)
        {
            tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG3"];
            tempDMG = MenuManager2.DMG3 + tempSdmg;
            tempNumber = 3;
        }
        if (this.gameObject == char4)
        {
            tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG4"];
            tempDMG = MenuManager2.DMG4 + tempSdmg;
            tempNumber = 4;
        }
        if (this.gameObject == char5)
        {
            tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG5"];
            tempDMG = MenuManager2.DMG5 + tempSdmg;
            tempNumber = 5;
        }
        if (this.gameObject == char6)
        {
            tempSdmg = (int)PhotonNetwork.CurrentRoom.CustomProperties["skillDMG6"];
            tempDMG = MenuManager2.DMG6 + tempSdmg;
            tempNumber = 6;
        }
        int tempRoot;
        string roots;
        // Builds the key that rootX writes, e.g. slot 4 reads "root4".
        roots = "root" + tempNumber.ToString();
        tempRoot = (int)PhotonNetwork.CurrentRoom.CustomProperties[roots];
        tempDMG = tempDMG * 3;
        // Any value other than 1, including the 0 a failed roll writes, cancels the damage; the
        // effects below still spawn and show "-0 dmg".
        if (tempRoot != 1)
        {
            tempDMG = 0;
        }
        // Each overlapping collider is handled on its own; one collider can match a mob name, a
        // team tag and a slot in the same pass.
        foreach (Collider2D obj in Physics2D.OverlapCircleAll(attackPos.transform.position, 0.1f))
        {
            // mobNumber comes from the collider's name so the mob branch below can build its
            // scene, UI and field names from it.
            if (obj.gameObject.name == "mob1")
            {
                mobNumber = 1;
            }
            if (obj.gameObject.name == "mob2")
            {
                mobNumber = 2;
            }
            // For team1 targets the matching slot picks its hp bar and subtracts the damage from
            // MenuManager2's cached HP.
            if (obj.gameObject.CompareTag("team1"))
            {
                if (obj.gameObject == char1)
                {
                    tempHpBar = UI.transform.Find("hpBar1").gameObject;
                    tempHP = MenuManager2.hp1 - tempDMG;
                    // Only the client whose myPlace equals the attacker's slot sends the pNHP
                    // update, so the HP is written by the attacker's own client and not by every
                    // client running this.
                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable roomProperties = new Hashtable();
                        roomProperties.Add("p1HP", tempHP);
                        PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    }
                }
                if (obj.gameObject == char2)
                {
                    tempHpBar = UI.transform.Find("hpBar2").gameObject;
                    tempHP = MenuManager2.hp2 - tempDMG;
                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable roomProperties = new Hashtable();
                        roomProperties.Add("p2HP", tempHP);
                        PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    }
                }
                if (obj.gameObject == char3)
                {
                    tempHpBar = UI.transform.Find("hpBar3").gameObject;
                    tempHP = MenuManager2.hp3 - tempDMG;
                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable roomProperties = new Hashtable();
                        roomProperties.Add("p3HP", tempHP);
                        PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    }
                }
                GameObject dmgRoot1;
                // A clone of rootEff2 appears on the target, turned to the attacker's rotation and
                // parented under newMain, then activated.
                dmgRoot1 = Instantiate(newMain.transform.Find("rootEff2").gameObject, obj.gameObject.transform.position, Quaternion.identity);
                dmgRoot1.transform.rotation = this.gameObject.transform.rotation;
                dmgRoot1.transform.parent = newMain.transform;
                dmgRoot1.SetActive(true);
                GameObject dmgEff1;
                // The damage popup sits at the target's hp bar, scaled to 0.005 to fit the UI; its
                // rich-text colour marks the target's team.
                dmgEff1 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                dmgEff1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                dmgEff1.tag = "dmgEff1";
                dmgEff1.GetComponentInChildren<Text>().text = "<color=#01FCB2>" + "-" + tempDMG.ToString() + " dmg</color>";
            }
            // team2 targets (slots 4–6) follow the same steps as team1, with the team2 popup
            // colour.
            if (obj.gameObject.CompareTag("team2"))
            {
                if (obj.gameObject == char4)
                {
                    tempHpBar = UI.transform.Find("hpBar4").gameObject;
                    tempHP = MenuManager2.hp4 - tempDMG;
                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable roomProperties = new Hashtable();
                        roomProperties.Add("p4HP", tempHP);
                        PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    }
                }
                if (obj.gameObject == char5)
                {
                    tempHpBar = UI.transform.Find("hpBar5").gameObject;
                    tempHP = MenuManager2.hp5 - tempDMG;
                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable roomProperties = new Hashtable();
                        roomProperties.Add("p5HP", tempHP);
                        PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    }
                }
                if (obj.gameObject == char6)
                {
                    tempHpBar = UI.transform.Find("hpBar6").gameObject;
                    tempHP = MenuManager2.hp6 - tempDMG;
                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable roomProperties = new Hashtable();
                        roomProperties.Add("p6HP", tempHP);
                        PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    }
                }
                GameObject dmgRoot1;
                dmgRoot1 = Instantiate(newMain.transform.Find("rootEff2").gameObject, obj.gameObject.transform.position, Quaternion.identity);
                dmgRoot1.transform.rotation = this.gameObject.transform.rotation;
                dmgRoot1.transform.parent = newMain.transform;
                dmgRoot1.SetActive(true);
                GameObject dmgEff1;
                dmgEff1 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                dmgEff1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                dmgEff1.tag = "dmgEff1";
                dmgEff1.GetComponentInChildren<Text>().text = "<color=#B27EFF>" + "-" + tempDMG.ToString() + " dmg</color>";
            }
            if (obj.gameObject.CompareTag("mob"))
            {
                // The caster itself is skipped, so a mob running root() does not hit itself.
                if (obj.gameObject != this.gameObject)
                {
                    string s1;
                    GameObject tempMob, dmgEff1, dmgRoot1, mobHpBar;
                    // Names are built from mobNumber: mobNumber 2 gives scene object mob2, UI bar
                    // hpMob2 and field mobHP02.
                    s1 = "mob" + mobNumber.ToString();
                    tempMob = newMain.transform.Find(s1).gameObject;
                    s1 = "hpMob" + mobNumber.ToString();
                    mobHpBar = UI.transform.Find(s1).gameObject;
                    s1 = "mobHP0" + mobNumber.ToString();
                    // The mob's HP is read by reflection from a MenuManager2 field. GetField finds
                    // only public fields, and GetValue(null) works only for static ones. A missing
                    // field makes GetField return null, and the call then throws.
                    int mobHP = (int)typeof(MenuManager2).GetField(s1).GetValue(null) - tempDMG;
                    if (tempNumber == MenuManager2.myPlace)
                    {
                        Hashtable roomProperties = new Hashtable();
                        // The room key reuses the field name, so room entries and MenuManager2
                        // fields share the mobHP0N naming.
                        roomProperties.Add(s1, mobHP);
                        PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    }
                    dmgRoot1 = Instantiate(newMain.transform.Find("rootEff2").gameObject, tempMob.transform.position, Quaternion.identity);
                    dmgRoot1.transform.rotation = this.gameObject.transform.rotation;
                    dmgRoot1.transform.parent = newMain.transform;
                    dmgRoot1.SetActive(true);
                    dmgEff1 = Instantiate(dmg01, mobHpBar.transform.position, Quaternion.identity);
                    dmgEff1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgEff1.tag = "dmgEff1";
                    dmgEff1.GetComponentInChildren<Text>().text = "<color=#FF7E91>" + "-" + tempDMG.ToString() + " dmg</color>";
                }
            }
        }
    }
    /// <summary>
    /// Plays sound s17 wherever this runs. Only the client that owns this character then rolls
    /// 1–100 and stores whether the root lands in the room key rootN, which root() reads. root()
    /// uses whatever value the room holds when it runs.
    /// </summary>
    public void rootX()
    {
        GameObject tempSound, tempChar;
        tempSound = Instantiate(newMain.transform.Find("sound1").gameObject, this.gameObject.transform.position, Quaternion.identity);
        tempSound.SetActive(true);
        tempSound.transform.Find("s17").gameObject.SetActive(true);
        string s;
        s = "char" + MenuManager2.myPlace.ToString();
        tempChar = newMain.transform.Find(s).gameObject;
        // Comparing with char{myPlace} keeps the roll to one client, so all clients share that
        // single result through the room.
        if (this.gameObject == tempChar)
        {
            int roll;
            using (var rng = new RNGCryptoServiceProvider())
            {
                var bytes = new byte[4];
                rng.GetBytes(bytes);
                // Four random bytes become an int; its absolute value mod 100, plus 1, gives
                // 1..100. For example, 1234567 % 100 = 67, which gives 68.
                roll = Mathf.Abs(System.BitConverter.ToInt32(bytes, 0)) % 100 + 1;
                Debug.Log("proc: " + roll.ToString());
                // Rolls 1–30 set the flag to 1, a 30 in 100 chance. Rolls 31–100 write 0, so an
                // earlier success does not stay set.
                if (roll < 31)
                {
                    Hashtable roomProperties = new Hashtable();
                    roomProperties.Add("root" + MenuManager2.myPlace.ToString(), 1);
                    PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                }
                else
                {
                    Hashtable roomProperties = new Hashtable();
                    roomProperties.Add("root" + MenuManager2.myPlace.ToString(), 0);
                    PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                }
            }
        }
    }
    /// <summary>
    /// Mob melee: hits each collider within 0.4 units of the mob's box/dmg child for 80 (mob1 or
    /// mob2), halved for a character whose buffN is 2. If the local character was among those hit,
    /// the shared regen counter is raised and regenC is started.
    /// </summary>
    public void MobAttackDMG()
    {
        // tempTarget and tempNumber start at 0, so no slot carries over from an earlier call.
        tempTarget = 0;
        tempNumber = 0;
        GameObject attackPos = this.gameObject.transform.Find("box/dmg").gameObject;
        GameObject tempSound;
        // Each call spawns a sound1 clone with its s32 child active at the mob's position.
        tempSound = Instantiate(newMain.transform.Find("sound1").gameObject, this.gameObject.transform.position, Quaternion.identity);
        tempSound.SetActive(true);
        tempSound.transform.Find("s32").gameObject.SetActive(true);
        // Only mob1 and mob2 set the damage; any other name keeps mobDMG's current value.
        if (this.gameObject.name == "mob1")
        {
            mobDMG = 80;
        }
        if (this.gameObject.name == "mob2")
        {
            mobDMG = 80;
        }
        int swingDMG = mobDMG; // a shield halves the blow to its bearer only
        bool meHit = false;
        foreach (Collider2D obj in Physics2D.OverlapCircleAll(attackPos.transform.position, 0.4f))
        {
            // Restoring swingDMG each iteration gives a buffed char2 40 while char4 in the same
            // swing takes the full 80.
            mobDMG = swingDMG;
            GameObject char1, char2, char3, char4, char5, char6;
            char1 = newMain.transform.Find("char1").gameObject;
            char2 = newMain.transform.Find("char2").gameObject;
            char3 = newMain.transform.Find("char3").gameObject;
            char4 = newMain.transform.Find("char4").gameObject;
            char5 = newMain.transform.Find("char5").gameObject;
            char6 = newMain.transform.Find("char6").gameObject;
            // tempNumber records the slot of the character found and is not cleared between
            // colliders.
            if (obj.gameObject == char1)
            {
                tempNumber = 1;
                tempTarget = 1;
            }
            if (obj.gameObject == char2)
            {
                tempNumber = 2;
            }
            if (obj.gameObject == char3)
            {
                tempNumber = 3;
            }
            if (obj.gameObject == char4)
            {
                tempNumber = 4;
            }
            if (obj.gameObject == char5)
            {
                tempNumber = 5;
            }
            if (obj.gameObject == char6)
            {
                tempNumber = 6;
            }
            // meHit becomes true once tempNumber equals the local slot; it drives the regen step
            // after the loop.
            if (tempNumber == MenuManager2.myPlace) meHit = true;
            if (obj.gameObject.CompareTag("team1"))
            {
                if (obj.gameObject == char1)
                {
                    // Integer division halves the damage, e.g. 80 → 40.
                    if (MenuManager2.buff1 == 2)
                        mobDMG = mobDMG / 2;
                    tempHP = MenuManager2.hp1 - mobDMG;
                    tempTarget = 1;
                }
                if (obj.gameObject == char2)
                {
                    if (MenuManager2.buff2 == 2)
                        mobDMG = mobDMG / 2;
                    tempHP = MenuManager2.hp2 - mobDMG;
                    tempTarget = 2;
                }
                if (obj.gameObject == char3)
                {
                    if (MenuManager2.buff3 == 2)
                        mobDMG = mobDMG / 2;
                    tempHP = MenuManager2.hp3 - mobDMG;
                    tempTarget = 3;
                }
                // Only the master client sends rDMG, with damager 0, to all clients including
                // itself, so each hit goes out once and not once per client.
                if (PhotonNetwork.IsMasterClient)
                {
                    tempDMG = mobDMG;
                    tempDamager = 0;
                    base.photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                }
            }
            if (obj.gameObject.CompareTag("team2"))
            {
                if (obj.gameObject == char4)
                {
                    if (MenuManager2.buff4 == 2)
                        mobDMG = mobDMG / 2;
                    tempHP = MenuManager2.hp4 - mobDMG;
                    tempTarget = 4;
                }
                if (obj.gameObject == char5)
                {
                    if (MenuManager2.buff5 == 2)
                        mobDMG = mobDMG / 2;
                    tempHP = MenuManager2.hp5 - mobDMG;
                    tempTarget = 5;
                }
                if (obj.gameObject == char6)
                {
                    if (MenuManager2.buff6 == 2)
                        mobDMG = mobDMG / 2;
                    tempHP = MenuManager2.hp6 - mobDMG;
                    tempTarget = 6;
                }
                if (PhotonNetwork.IsMasterClient)
                {
                    tempDMG = mobDMG;
                    tempDamager = 0;
                    base.photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
                }
            }
        }
        // The regen step runs at most once per swing, however many colliders matched.
        if (meHit)
        {
            MenuManager2.regen += 1;
            StartCoroutine(regenC());
        }
    }

    /// <summary>
    /// Mob blast: each character within 0.4 units of the mob takes 40, or 20 when its buffN is 2.
    /// Whichever client runs this writes the new HP to pNHP itself, with no master or owner check,
    /// unlike MobAttackDMG. A damage popup spawns at the target's hp bar, and char2 also gets a
    /// blastEff clone.
    /// </summary>
    public void MobAttackDMG2()
    {
        mobDMG = 40;
        foreach (Collider2D obj in Physics2D.OverlapCircleAll(this.gameObject.transform.position, 0.4f))
        {
            mobDMG = 40; // a shield halves the blast for its bearer only
            GameObject char1, char2, char3, char4, char5, char6;
            char1 = newMain.transform.Find("char1").gameObject;
            char2 = newMain.transform.Find("char2").gameObject;
            char3 = newMain.transform.Find("char3").gameObject;
            char4 = newMain.transform.Find("char4").gameObject;
            char5 = newMain.transform.Find("char5").gameObject;
            char6 = newMain.transform.Find("char6").gameObject;
            if (obj.gameObject.CompareTag("team1"))
            {
                if (obj.gameObject == char1)
                {
                    if (MenuManager2.buff1 == 2)
                        mobDMG = mobDMG / 2;
                    // newHP is taken from MenuManager2's cached hp1, so it reflects whatever that
                    // cache held when this runs.
                    int newHP = MenuManager2.hp1 - mobDMG;
                    Hashtable roomProperties = new Hashtable();
                    roomProperties.Add("p1HP", newHP);
                    PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);

                    tempHpBar = UI.transform.Find("hpBar1").gameObject;
                    GameObject dmgEff1;
                    dmgEff1 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                    dmgEff1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgEff1.tag = "dmgEff1";
                    dmgEff1.GetComponentInChildren<Text>().text = "<color=#01FCB2>" + "-" + mobDMG.ToString() + " dmg</color>";
                    dmgEff1.SetActive(true);

                }
                if (obj.gameObject == char2)
                {
                    if (MenuManager2.buff2 == 2)
                        mobDMG = mobDMG / 2;
                    int newHP = MenuManager2.hp2 - mobDMG;
                    Hashtable roomProperties = new Hashtable();
                    roomProperties.Add("p2HP", newHP);
                    PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    GameObject tempBlast1;
                    // The blast effect clone sits on char2 with the mob's rotation and is parented
                    // under newMain.
                    tempBlast1 = Instantiate(newMain.transform.Find("blastEff").gameObject, char2.transform.position, Quaternion.identity);
                    tempBlast1.transform.rotation = this.gameObject.transform.rotation;
                    tempBlast1.transform.parent = newMain.transform;
                    tempBlast1.SetActive(true);

                    tempHpBar = UI.transform.Find("hpBar2").gameObject;
                    GameObject dmgEff1;
                    dmgEff1 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                    dmgEff1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgEff1.tag = "dmgEff1";
                    dmgEff1.GetComponentInChildren<Text>().text = "<color=#01FCB2>" + "-" + mobDMG.ToString() + " dmg</color>";

                }
                if (obj.gameObject == char3)
                {
                    if (MenuManager2.buff3 == 2)
                        mobDMG = mobDMG / 2;
                    int newHP = MenuManager2.hp3 - mobDMG;
                    Hashtable roomProperties = new Hashtable();
                    roomProperties.Add("p3HP", newHP);
                    PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    tempHpBar = UI.transform.Find("hpBar3").gameObject;
                    GameObject dmgEff1;
                    dmgEff1 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                    dmgEff1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgEff1.tag = "dmgEff1";
                    dmgEff1.GetComponentInChildren<Text>().text = "<color=#01FCB2>" + "-" + mobDMG.ToString() + " dmg</color>";

                }
            }
            if (obj.gameObject.CompareTag("team2"))
            {
                if (obj.gameObject == char4)
                {
                    if (MenuManager2.buff4 == 2)
                        mobDMG = mobDMG / 2;
                    int newHP = MenuManager2.hp4 - mobDMG;
                    Hashtable roomProperties = new Hashtable();
                    roomProperties.Add("p4HP", newHP);
                    PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    tempHpBar = UI.transform.Find("hpBar4").gameObject;
                    GameObject dmgEff1;
                    dmgEff1 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                    dmgEff1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgEff1.tag = "dmgEff1";
                    dmgEff1.GetComponentInChildren<Text>().text = "<color=#B27EFF>" + "-" + mobDMG.ToString() + " dmg</color>";

                }
                if (obj.gameObject == char5)
                {
                    if (MenuManager2.buff5 == 2)
                        mobDMG = mobDMG / 2;
                    int newHP = MenuManager2.hp5 - mobDMG;
                    Hashtable roomProperties = new Hashtable();
                    roomProperties.Add("p5HP", newHP);
                    PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    tempHpBar = UI.transform.Find("hpBar5").gameObject;
                    GameObject dmgEff1;
                    dmgEff1 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                    dmgEff1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgEff1.tag = "dmgEff1";
                    dmgEff1.GetComponentInChildren<Text>().text = "<color=#B27EFF>" + "-" + mobDMG.ToString() + " dmg</color>";

                }
                if (obj.gameObject == char6)
                {
                    if (MenuManager2.buff6 == 2)
                        mobDMG = mobDMG / 2;
                    int newHP = MenuManager2.hp6 - mobDMG;
                    Hashtable roomProperties = new Hashtable();
                    roomProperties.Add("p6HP", newHP);
                    PhotonNetwork.CurrentRoom.SetCustomProperties(roomProperties);
                    tempHpBar = UI.transform.Find("hpBar6").gameObject;
                    GameObject dmgEff1;
                    dmgEff1 = Instantiate(dmg01, tempHpBar.transform.position, Quaternion.identity);
                    dmgEff1.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
                    dmgEff1.tag = "dmgEff1";
                    dmgEff1.GetComponentInChildren<Text>().text = "<color=#B27EFF>" + "-" + mobDMG.ToString() + " dmg</color>";

                }
            }
        }
    }
    /// <summary>
    /// Spawns an activated deathEff clone at this object's position, parented under newMain.
    /// </summary>
    public void deathAnim()
    {
        GameObject tempDeath;
        tempDeath = Instantiate(newMain.transform.Find("deathEff").gameObject, this.gameObject.transform.position, Quaternion.identity);
        tempDeath.transform.parent = newMain.transform;
        tempDeath.SetActive(true);
    }
    /// <summary>
    /// Enabling the AudioSource starts playback when it is set to play on awake; offSound disables
    /// it again.
    /// </summary>
    public void boomSound()
    {
        this.gameObject.GetComponent<AudioSource>().enabled = true;
    }
    public void offSound()
    {
        this.gameObject.GetComponent<AudioSource>().enabled = false;
    }
    public void s1()
    {
        AudioSource audioS1;
        audioS1 = sound1.GetComponent<AudioSource>();
    }
    /// <summary>
    /// Restarts the sound1 state from the beginning (layer 0, normalized time 0) on sound1's
    /// Animator, even if it is already playing.
    /// </summary>
    public void s2()
    {
        sound1.GetComponent<Animator>().Play("sound1", 0, 0);
    }
    /// <summary>
    /// Plays sound2's sound1 state through soundX, which first yields once on a zero-second wait.
    /// </summary>
    public void sX()
    {
        StartCoroutine(soundX());
    }
    /// <summary>
    /// Activates sound2, then deactivates sound1 after 0.5 seconds.
    /// </summary>
    IEnumerator soundC()
    {
        sound2.SetActive(true);
        Animator sound2Ani = sound2.GetComponent<Animator>();
        float waitTime = 0.5f;
        yield return new WaitForSeconds(waitTime);
        sound1.SetActive(false);
    }
    IEnumerator soundX()
    {
        float waitTime = 0f;
        yield return new WaitForSeconds(waitTime);
        sound2.GetComponent<Animator>().Play("sound1", 0, 0);
    }
    /// <summary>
    /// Deactivates this object, which also stops the coroutines running on its scripts.
    /// </summary>
    public void damageOff()
    {
        this.gameObject.SetActive(false);
    }
    public void use()
    {
    }
    /// <summary>
    /// boxOn is a static flag on MenuManager2, so the 1 set here, or the 2 set by boxOn2, is seen
    /// by every script that reads it.
    /// </summary>
    public void boxOn()
    {
        MenuManager2.boxOn = 1;
    }
    public void boxOn2()
    {
        MenuManager2.boxOn = 2;
    }
    /// <summary>
    /// Switches this object's Animator to the tentacles state.
    /// </summary>
    public void tentaclesAchange()
    {
        this.gameObject.GetComponent<Animator>().Play("tentacles");
    }
    public void tentaclesMove()
    {
    }
}
