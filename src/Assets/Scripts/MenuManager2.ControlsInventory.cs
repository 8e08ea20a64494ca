/*
 * Runs the player's match controls and the saved inventory for MenuManager2. The attack, arrow,
 * skill and use button handlers change shared flags such as skillStop, moveChecker and
 * attackChecker. They publish the animation for the player's seat through room custom properties
 * or RPCs so other clients see it. The inventory keeps sixteen cells in the SaveScore2/LoadScore2
 * store under keys "cell" + slot + a letter a–g. cells() selects a slot and copies it into the
 * temp fields, use() and destrC() act on that selection, and inventoryA() redraws all cells from
 * storage after each change. openBox() fills the lowest empty slot found by inventoryA() with a
 * random item.
 */
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine.UI;
using ExitGames.Client.Photon;
using Random = UnityEngine.Random;
using Hashtable = ExitGames.Client.Photon.Hashtable;


public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Assigns the pressed skill cell to the second skill slot. The cell's GameObject name must be
    /// a plain integer, because int.Parse throws on anything else. The value is saved as mySkill2
    /// only when it differs from mySkill1, so one skill can't fill both slots. For example, with
    /// mySkill1 = 4, pressing cell "4" changes nothing, while pressing cell "6" saves 6 and starts
    /// skill2C.
    /// </summary>
    public void skillsCells2()
    { soundX = "s" + 1;
        StartCoroutine(addSoundxC());
        buttonName = EventSystem.current.currentSelectedGameObject.name;
        buttonNameN = int.Parse(buttonName);
        mySkill1 = LoadScore2("mySkill1");
        mySkill2 = LoadScore2("mySkill2");

        if (mySkill1 != buttonNameN)
        {

            SaveScore2("mySkill2", buttonNameN);
            StartCoroutine(skill2C());
        }
    }

    /// <summary>
    /// Attack press. It needs a seat (myPlace not 0), no action lock (skillStop 0) and positive HP.
    /// It writes attackA to the room property "A" + seat number, so every client plays the attack
    /// animation for this seat. attackChecker = 1 stops arrows() from changing direction or
    /// overwriting the animation while the attack is held.
    /// </summary>
    public void attack()
    {
        if (myPlace != 0 && skillStop == 0 && myHP > 0) {
            
            
            var temp = "A" + myPlace.ToString();
            var playerCustomProperties1 = new Hashtable();
            playerCustomProperties1[temp] = attackA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(playerCustomProperties1);
            attackChecker = 1;
        }
    }

    /// <summary>
    /// Attack release, under the same seat, lock and HP checks as attack(). It clears
    /// attackChecker, then sets the seat's animation property back to moveA if a move button is
    /// still held (moveChecker 1) or to idleA if not.
    /// </summary>
    public void attack0()
    {
        if (myPlace != 0 && skillStop == 0 && myHP > 0)
        {
            attackChecker = 0;

            if (moveChecker == 1)
            {
                var temp = "A" + myPlace.ToString();
            var playerCustomProperties1 = new Hashtable();
            playerCustomProperties1[temp] = moveA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(playerCustomProperties1);
            }
            else
            {
                var temp = "A" + myPlace.ToString();
                var playerCustomProperties1 = new Hashtable();
                playerCustomProperties1[temp] = idleA;
                PhotonNetwork.CurrentRoom.SetCustomProperties(playerCustomProperties1);
            }
        }
    }

    /// <summary>
    /// Starts the first skill coroutine for the current character. The key is "skill" + myChar,
    /// looked up in the coroutines dictionary, and a missing key does nothing. The click sound
    /// plays even while skillStop blocks the skill.
    /// </summary>
    public void spell1()
    {
        if (skillStop  == 0)
        {
            ChosenSkill = "skill" + myChar.ToString();

            if (coroutines.ContainsKey(ChosenSkill))
            {
                StartCoroutine(coroutines[ChosenSkill]());
            }
        }
        soundX = "s" + 1;
        StartCoroutine(addSoundxC());

    }

    /// <summary>
    /// Second skill, keyed three above the first: myChar 2 gives "skill5", where spell1 would use
    /// "skill2". A missing key or skillStop 1 skips the skill but still plays the sound.
    /// </summary>
    public void spell2()
    {
        if (skillStop  == 0)
        {
            ChosenSkill = "skill" + ((myChar + 3).ToString());

            if (coroutines.ContainsKey(ChosenSkill))
            {
                StartCoroutine(coroutines[ChosenSkill]());
            }
        }
        soundX = "s" + 1;
        StartCoroutine(addSoundxC());

    }

    

    /// <summary>
    /// Use-button press. Setting skillStop = 1 locks attack, arrows, skills and useAnim itself
    /// until useAnim0c clears it. uCheck records that a press really started, so a release without
    /// a matching press resets nothing.
    /// </summary>
    public void useAnim()
    {
        if (myPlace != 0 && skillStop == 0)
        {
            soundX = "s" + 9;
            StartCoroutine(addSoundxC());
            skillStop = 1;
            moveChecker = 0;
            myUse = 1;
            uCheck = 1;
        }
    }

    /// <summary>
    /// Use-button release. The reset is done in a coroutine so it runs after a zero-length wait
    /// rather than at once.
    /// </summary>
    public void useAnim0()
    {
        StartCoroutine(useAnim0c());
    }

    /// <summary>
    /// Clears the use state and the action lock, but only if useAnim set uCheck. It also sets
    /// useLine.indicator back to 0.
    /// </summary>
    private IEnumerator useAnim0c()
    {
        yield return new WaitForSeconds(0.0f);
        
            if (uCheck == 1)
            {
            uCheck = 0;
                usage = 0;
                myUse = 0;
                openCheck = 0;
                skillStop = 0;
                useLine.indicator = 0;
            }
    }

    /// <summary>
    /// Speed buff costs 70 energy and needs more than 69, so 70 is the minimum. For example, 85
    /// energy drops to 15. The "parameters" RPC goes to all clients with the values 6, 1 and the
    /// seat, and speedBcheck counts how many times the buff has been applied.
    /// </summary>
    public void spell5()
    {
        if (currentEnergy > 69)
        {
            string b = "buff" + myPlace.ToString();
            var playerCustomProperties = new Hashtable();
            playerCustomProperties[b] = 1;
            photonView.RPC("parameters", RpcTarget.All, 6, 1, myPlace);
            currentEnergy = currentEnergy - 70;
            StartCoroutine(speedBuff());
            speedBcheck++;
        }
    }

    /// <summary>
    /// Move-button press. The pressed button's name picks arrowChecker: "up" 1, "&gt;" 2, "down" 3,
    /// "&lt;" 4. A direction changes only while attackChecker is 0. An arrowChecker already at 1
    /// keeps 1, and arrowsPlus 1 or 2 forces right or left.
    /// </summary>
    public void arrows()
    {
        if (myPlace != 0 && skillStop == 0)
        {
            targetCheck = 0;

            // Looks up the "front sight" child of this seat's character under newMain. Find
            // returns null if either name is missing, and reading .gameObject from it then throws.
            GameObject current = newMain.transform.Find("char" + myPlace.ToString()).gameObject.transform
                .Find("front sight").gameObject;
            Animator temp1 = current.GetComponent<Animator>();
            
            
            buttonName = EventSystem.current.currentSelectedGameObject.name;

            // Sends the legs RPC to all clients with parameter 1 and legsA, so the seat's legs
            // animate while moving. It is skipped when myChar is 0.
            if (myChar != 0)
            {
                tempMe = myPlace;
                tempParameter = 1;
                tempN = legsA;
                this.photonView.RPC("legs", RpcTarget.All, tempMe, tempParameter, tempN);
            }

            // The checks run in order, so a later matching one wins. For example, with
            // arrowChecker already 1 and arrowsPlus 2, the result is 4 (left). Because && binds
            // tighter than ||, this test reads as (up and not attacking) or arrowChecker 1.
            if (buttonName == "up" && attackChecker == 0 || arrowChecker == 1 )
            {
                if (attackChecker == 0)
                {
                    arrowChecker = 1;
                }
            }

            if (buttonName == "down" && attackChecker == 0)
            {
                if (attackChecker == 0)
                {
                    arrowChecker = 3;
                }
            }

            if (buttonName == ">" || arrowsPlus == 1)
            {
                if (attackChecker == 0)
                {
                    arrowChecker = 2;
                }
            }

            if (buttonName == "<" || arrowsPlus == 2)
            {
                if (attackChecker == 0)
                {
                    arrowChecker = 4;
                }
            }

            if (myChar == 1)
            {
                if (targetCheck == 0)
                {
                    
                    Animator temp2 = current.GetComponent<Animator>();
                }

                targetCheck = 0;
            }

            // moveChecker stays 1 while a move button is held. attack0 reads it to return to moveA
            // rather than idleA.
            moveChecker = 1;

            // The move animation is published only when no attack is playing, so moving doesn't
            // cut off an attack for other clients.
            if (attackChecker == 0)
            {
                var temp = "A" + myPlace.ToString();
                var playerCustomProperties1 = new Hashtable();
                playerCustomProperties1[temp] = moveA;
                PhotonNetwork.CurrentRoom.SetCustomProperties(playerCustomProperties1);
            }
        }
    }

    /// <summary>
    /// Move-button release. It clears moveChecker and sends the legs RPC with parameter 0 and
    /// legsxA. When no attack is playing, it sets the seat's animation property to idleA. All of
    /// this needs a seat and no action lock, and the RPC and idle update also need myChar not 0.
    /// </summary>
    public void arrows0()
    {
        if (myPlace != 0 && skillStop == 0)
        {
            moveChecker = 0;

            if (myChar != 0)
            {
                tempMe = myPlace;
                tempParameter = 0;
                tempN = legsxA;
                this.photonView.RPC("legs", RpcTarget.All, tempMe, tempParameter, tempN);

                if (attackChecker == 0)
                {
                    if ("A" + myPlace.ToString() != "attack")
                    {
                        var temp = "A" + myPlace.ToString();
                        var playerCustomProperties1 = new Hashtable();
                        playerCustomProperties1[temp] = idleA;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(playerCustomProperties1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens or closes the inventory panel, switched by invOnOff. Both branches start inventoryA to
    /// redraw the cells and hide the selection frame and description. Both also dim Use and Destroy
    /// to alpha 0.5, because no cell is selected yet.
    /// </summary>
    public void invB()
    {
        StartCoroutine(inventoryA());

        GameObject menuDesc = inventory.transform.Find("itemDesc").gameObject;

        cInvOnOff = 0;

        // menuXgame 0 means the menu scene. There the core platform's inventory and its create,
        // use and destroy buttons are hidden while this inventory is toggled.
        if (LootMaker.menuXgame == 0)
        {
            newMain.transform.Find("coreInv").gameObject.SetActive(false);
            GameObject createB = newMain.transform.Find("core platform/createB").gameObject;
            GameObject useBx = newMain.transform.Find("core platform/useBx").gameObject;
            GameObject destrBx = newMain.transform.Find("core platform/destrBx").gameObject;
            createB.SetActive(false);
            useBx.SetActive(false);
            destrBx.SetActive(false);
        }

        if (invOnOff == 0)
        {
            menuDesc.SetActive(false);
            chosenI.SetActive(false);
            invOnOff = 1;
            inventory.SetActive(true);
            
            // Opening clears the previous selection: tempCella 0 means no item is chosen, and
            // useCheck 0 lets use() run again.
            useCheck = 0;

            tempCella = 0;

            useB.SetActive(true);
            destrB.SetActive(true);

            Image imgColor = useB.GetComponent<Image>();
            Color color1 = imgColor.color;
            color1.a = 0.5f;
            imgColor.color = color1;

            Image imgColor3 = destrB.GetComponent<Image>();
            Color color3 = imgColor3.color;
            color3.a = 0.5f;
            imgColor3.color = color3;
        }
        else
        {
            invOnOff = 0;
            inventory.SetActive(false);
            chosenI.SetActive(false);
            menuDesc.SetActive(false);

            Image imgColor = useB.GetComponent<Image>();
            Color color1 = imgColor.color;
            color1.a = 0.5f;
            imgColor.color = color1;

            Image imgColor3 = destrB.GetComponent<Image>();
            Color color3 = imgColor3.color;
            color3.a = 0.5f;
            imgColor3.color = color3;

            // Closing resets the selected slot to 0. A later use or destroy then refers to no real
            // cell until a new one is picked in cells().
            buttonName = "0";
            buttonNameN = 0;
        }

        soundX = "s" + 1;
        StartCoroutine(addSoundxC());
    }

    public void skillsB()
    {
    }

    /// <summary>
    /// Selects an inventory cell by the pressed button's name, which must be an integer slot 1–16.
    /// It loads the slot's seven stored fields into the temp fields and sets how the Use and
    /// Destroy buttons look and act. Alpha 1 with flag 0 enables a button; alpha 0.5 with flag 1
    /// disables it. It also moves the selection frame and the destroy confirmation onto the cell.
    /// </summary>
    public void cells()
    {
        itemName.text = iName1;
        itemDesc.text = iDesc1;
        GameObject menuDesc = inventory.transform.Find("itemDesc").gameObject;

        soundX = "s" + 1;
                StartCoroutine(addSoundxC());

                buttonName = EventSystem.current.currentSelectedGameObject.name;
                buttonNameN = int.Parse(buttonName);
                
                string cellPath = buttonNameN.ToString() + "/cell";
                
                GameObject childObject = inventory.transform.Find(cellPath).gameObject;
                
                // A cell tagged "1" can't be selected: the frame is hidden and both buttons are
                // disabled.
                if (inventory.transform.Find(buttonNameN.ToString()).gameObject.tag != "1")
                {
                     StartCoroutine(inventoryA());
                     string b1 = "cell" + buttonName + "a";
                     string b2 = "cell" + buttonName + "b";
                     string b3 = "cell" + buttonName + "c";
                     string b4 = "cell" + buttonName + "d";
                     string b5 = "cell" + buttonName + "e";
                     string b6 = "cell" + buttonName + "f";
                     string b7 = "cell" + buttonName + "g";

                     tempCella = LoadScore2(b1);
                     tempCellb = LoadScore2(b2);
                     tempCellc = LoadScore2(b3);
                     tempCelld = LoadScore2(b4);
                     tempCelle = LoadScore2(b5);
                     tempItype = LoadScore2(b6);
                     tempCellg = LoadScore2(b7);

                     // Slots 13–16 hold stackable goods whose stored fields are ignored. The fixed
                     // ids are 13 = 1 (box), 14 = 2, 15 = 4 and 16 = 3, with type 0 so none of
                     // them counts as equipment. inventoryA uses the same mapping to draw their
                     // counts.
                     if (buttonNameN == 13)
                     {
                         tempItype = 0;
                         tempCella = 1;
                     }
                     
                     if (buttonNameN == 14)
                     {
                         tempItype = 0;
                         tempCella = 2;
                     }
                     
                     if (buttonNameN == 15)
                     {
                         tempItype = 0;
                         tempCella = 4;
                     }
                     
                     if (buttonNameN == 16)
                     {
                         tempItype = 0;
                         tempCella = 3;
                     }
                     
                     if (tempCella != 0)
                     {
                         menuDesc.SetActive(true);
                         string g1 = "iName" + tempCella.ToString();
                         // The item name comes by reflection from a public static string field
                         // named "iName" + id on MenuManager2. For example, id 9 reads iName9. If
                         // no such field exists, GetField returns null and the call throws.
                         itemName.text = (string) typeof (MenuManager2).GetField(g1).GetValue(null);

                         Image imgColor = useB.GetComponent<Image>();
                         Color color1 = imgColor.color;
                         color1.a = 1f;
                         imgColor.color = color1;

                         Image imgColor3 = destrB.GetComponent<Image>();
                         Color color3 = imgColor3.color;
                         color3.a = 1f;
                         imgColor3.color = color3;

                         UCheck = 0;
                         DCheck = 0;
                     }
                     else
                     {
                         menuDesc.SetActive(false);
                     }

                     // tempCella sorts the item into a class: 0 is an empty cell, 1 a box, 2–4
                     // reagents that can't be used or destroyed, and ids above 6 equipment. Each
                     // later block overrides the button state set by the shared block above.
                     if (tempCella == 0)
                     {
                         Image imgColor = useB.GetComponent<Image>();
                         Color color1 = imgColor.color;
                         color1.a = 0.5f;
                         imgColor.color = color1;

                         Image imgColor3 = destrB.GetComponent<Image>();
                         Color color3 = imgColor3.color;
                         color3.a = 0.5f;
                         imgColor3.color = color3;

                         UCheck = 1;
                         DCheck = 1;
                     }

                     // A box can't be destroyed, and can be used only while boxCount is above
                     // zero. Any alpha value above 1 still shows a fully opaque button.
                     if (tempCella == 1)
                     {
                         Image imgColor3 = destrB.GetComponent<Image>();
                         Color color3 = imgColor3.color;
                         color3.a = 0.5f;
                         imgColor3.color = color3;
                         DCheck = 1;
                         
                         if (boxCount == 0)
                         {
                             UCheck = 1;
                             Image imgColor = useB.GetComponent<Image>();
                             Color color1 = imgColor.color;
                             color1.a = 0.5f;
                             imgColor.color = color1;
                         }
                         else
                         {
                             UCheck = 0;
                             Image imgColor = useB.GetComponent<Image>();
                             Color color1 = imgColor.color;
                             color1.a = 3.5f;
                             imgColor.color = color1;
                         }

                         itemDesc.text = iDescCase;
                     }

                     if (tempCella > 1 && tempCella < 5)
                     {
                         Image imgColor = useB.GetComponent<Image>();
                         Color color1 = imgColor.color;
                         color1.a = 0.5f;
                         imgColor.color = color1;

                         Image imgColor3 = destrB.GetComponent<Image>();
                         Color color3 = imgColor3.color;
                         color3.a = 0.5f;
                         imgColor3.color = color3;
                         
                         UCheck = 1;
                         DCheck = 1;

                         itemDesc.text = iDescReagent;
                     }
                     
                     // The equipment description adds the stored bonus (field g) in a colour. Type
                     // above 1 (body, head, hands) uses the armor text, and anything else uses the
                     // weapon text. iTempDesc keeps the result for rarityDescs to build on.
                     if (tempCella > 6)
                     {
                         if (tempItype > 1)
                         {
                             itemDesc.text = iDescArmor + "<color=#64FFC0>+" + tempCellg.ToString() + "</color>";
                         }
                         else
                         {
                             itemDesc.text = iDescWeapon + "<color=#FF637A>+" + tempCellg.ToString() + "</color>";
                         }

                         iTempDesc = itemDesc.text;
                     }
                     

                     if (tempCella > 6)
                     {
                         useB.SetActive(true);
                         destrB.SetActive(true);
                         
                         StartCoroutine(rarityDescs());
                     }

                     GameObject iDestroying = inventory.transform.Find("destroying").gameObject;
                     
                     // Each new selection re-arms use(). useCheck stops repeat presses only until
                     // another cell is chosen.
                     useCheck = 0;

                     chosenI.SetActive(true);
                     chosenI.transform.position = childObject.transform.position;
                     iDestroying.transform.position = childObject.transform.position + Vector3.up * 0.58f;

                     // Plays "eShow" on the equipment slot matching the item type: 1 weapon, 2
                     // armor, 3 helmet, 4 gloves. It starts from the first frame so the slot is
                     // highlighted again even if it was already showing.
                     if (tempItype == 1)
                     {
                         inventory.transform.Find("equipment/weapon").gameObject.GetComponent<Animator>().Play("eShow",0,0);
                     }
                     
                     if (tempItype == 2)
                     {
                         inventory.transform.Find("equipment/armor").gameObject.GetComponent<Animator>().Play("eShow",0,0);
                     }
                     
                     if (tempItype == 3)
                     {
                         inventory.transform.Find("equipment/helmet").gameObject.GetComponent<Animator>().Play("eShow",0,0);
                     }
                     
                     if (tempItype == 4)
                     {
                         inventory.transform.Find("equipment/gloves").gameObject.GetComponent<Animator>().Play("eShow",0,0);
                     }
                }
                else
                {
                    chosenI.SetActive(false);
                    Image imgColor = useB.GetComponent<Image>();
                    Color color1 = imgColor.color;
                    color1.a = 0.5f;
                    imgColor.color = color1;

                    Image imgColor3 = destrB.GetComponent<Image>();
                    Color color3 = imgColor3.color;
                    color3.a = 0.5f;
                    imgColor3.color = color3;

                    UCheck = 1;
                    DCheck = 1;
                }
        
    }

    /// <summary>
    /// RPC run on all clients to show a hit. tempTarget 1–6 selects the seat's hp field, its HP bar
    /// and its character object. Any other value leaves rushTarget and tempHPbar as an earlier call
    /// set them. tempHP is the new HP value, and tempDMG is only shown as text.
    /// </summary>
    [PunRPC]
    
    private void bulletDMG(int tempHP, int tempDMG, int tempTarget)
    {
            if (tempTarget == 1)
            {
                hp1 = tempHP;
                tempHPbar = ui.transform.Find("hpBar1").gameObject;
                rushTarget = newMain.transform.Find("char1").gameObject;
                
            }
            
            if (tempTarget == 2)
            {
                hp2 = tempHP;
                tempHPbar = ui.transform.Find("hpBar2").gameObject;
                rushTarget = newMain.transform.Find("char2").gameObject;
            }
            
            if (tempTarget == 3)
            {
                hp3 = tempHP;
                tempHPbar = ui.transform.Find("hpBar3").gameObject;
                rushTarget = newMain.transform.Find("char3").gameObject;
            }
            
            if (tempTarget == 4)
            {
                hp4 = tempHP;
                tempHPbar = ui.transform.Find("hpBar4").gameObject;
                rushTarget = newMain.transform.Find("char4").gameObject;
            }
            
            if (tempTarget == 5)
            {
                hp5 = tempHP;
                tempHPbar = ui.transform.Find("hpBar5").gameObject;
                rushTarget = newMain.transform.Find("char5").gameObject;
            }
            
            if (tempTarget == 6)
            {
                hp6 = tempHP;
                tempHPbar = ui.transform.Find("hpBar6").gameObject;
                rushTarget = newMain.transform.Find("char6").gameObject;
            }

            // The target's tag picks the hit effect and the damage-text colour: "mob", "team1" or
            // "team2". A target with any other tag gets the HP update but no effect. The effect is
            // cloned from an inactive template under newMain and then activated. The damage text
            // is spawned at the HP bar, tagged "dmgEff1" and scaled to 0.005.
            if (rushTarget.CompareTag("mob"))
            {
                GameObject tempEff = Instantiate(newMain.transform.Find("dmgEff").gameObject, rushTarget.gameObject.transform.position, Quaternion.identity);
                tempEff.transform.rotation = rushTarget.transform.rotation;
                tempEff.transform.parent = newMain.transform;
                tempEff.SetActive(true);
                
                GameObject tempobj = Instantiate(dmg01, tempHPbar.transform.position, Quaternion.identity);
                tempobj.transform.localScale = new Vector3(0.005f,0.005f,0.005f);
                tempobj.tag = "dmgEff1";
                tempobj.GetComponentInChildren<Text>().text = "<color=#FF7E91>-" + tempDMG.ToString() + " dmg</color>";
            }

            if (rushTarget.CompareTag("team1"))
            {
                GameObject tempEff = Instantiate(newMain.transform.Find("dmgEff2").gameObject, rushTarget.gameObject.transform.position, Quaternion.identity);
                tempEff.transform.rotation = rushTarget.transform.rotation;
                tempEff.transform.parent = newMain.transform;
                tempEff.SetActive(true);
                
                GameObject tempobj = Instantiate(dmg01, tempHPbar.transform.position, Quaternion.identity);
                tempobj.transform.localScale = new Vector3(0.005f,0.005f,0.005f);
                tempobj.tag = "dmgEff1";
                tempobj.GetComponentInChildren<Text>().text = "<color=#01FCB2>-" + tempDMG.ToString() + " dmg</color>";
            }

            if (rushTarget.CompareTag("team2"))
            {
                GameObject tempEff = Instantiate(newMain.transform.Find("dmgEff3").gameObject, rushTarget.gameObject.transform.position, Quaternion.identity);
                tempEff.transform.rotation = rushTarget.transform.rotation;
                tempEff.transform.parent = newMain.transform;
                tempEff.SetActive(true);
                
                GameObject tempobj = Instantiate(dmg01, tempHPbar.transform.position, Quaternion.identity);
                tempobj.transform.localScale = new Vector3(0.005f,0.005f,0.005f);
                tempobj.tag = "dmgEff1";
                tempobj.GetComponentInChildren<Text>().text = "<color=#B27EFF>-" + tempDMG.ToString() + " dmg</color>";
            }
    }

    /// <summary>
    /// Acts on the cell picked in cells(), but only if Use is enabled (UCheck 0) and not already
    /// pressed since that selection (useCheck 0). A box opens only when boxCount is above 0 and
    /// inventoryA found a free slot (cellN not 0). Equipment saves both the item id and its slot
    /// number for its body part, then refreshes the cells and the worn gear.
    /// </summary>
    public void use()
    {
        soundX = "s" + 3;
                StartCoroutine (addSoundxC());
                
                if (useCheck == 0 && UCheck == 0)
                {
                    useCheck = 1;
                    
                    if (tempCella == 1)
                    {
                        // tempCount keeps the box count from before this box is spent. The lower
                        // count is saved at once, before openBox waits, so a second open can't
                        // reuse the same box.
                        if (cellN != 0 && boxCount > 0)
                        {
                            tempCount = boxCount;
                            boxCount--;
                            SaveScore2("boxCell", boxCount);
                            StartCoroutine(openBox());
                        }
                    }

                    // Equipment ids start at 7, so the tempCella > 6 check leaves boxes and
                    // reagents out even if they have a stored type.
                    if (tempItype == 1 && tempCella > 6)
                    {
                        myWeapon = tempCella;
                        myWeaponPos = buttonNameN;

                        SaveScore2("myWeapon", myWeapon);
                        SaveScore2("myWeaponPos", myWeaponPos);
                        
                        StartCoroutine(useX());
                        StartCoroutine(inventoryA());
                    }

                    if (tempItype == 2 && tempCella > 6)
                    {
                        myBody = tempCella;
                        myBodyPos = buttonNameN;

                        SaveScore2("myBody", myBody);
                        SaveScore2("myBodyPos", myBodyPos);
                        
                        StartCoroutine(useX());
                        StartCoroutine(inventoryA());
                    }
                    
                    if (tempItype == 3 && tempCella > 6)
                    {
                        myHead = tempCella;
                        myHeadPos = buttonNameN;

                        SaveScore2("myHead", myHead);
                        SaveScore2("myHeadPos", myHeadPos);
                        
                        StartCoroutine(useX());
                        StartCoroutine(inventoryA());
                    }
                    
                    if (tempItype == 4 && tempCella > 6)
                    {
                        myHands = tempCella;
                        myHandsPos = buttonNameN;

                        SaveScore2("myHands", myHands);
                        SaveScore2("myHandsPos", myHandsPos);

                        StartCoroutine(useX());
                        StartCoroutine(inventoryA());
                    }
                }
    }

    /// <summary>
    /// Chooses a loot coroutine from the name of the GameObject this component sits on, not from
    /// the pressed button. Both names in each pair, such as "gear0" and "gear1", start the same
    /// coroutine.
    /// </summary>
    public void findUse()
    {
        if (gameObject.name == "gear0" || gameObject.name == "gear1")
        {
            StartCoroutine(gearLoot());
        }

        if (gameObject.name == "chip0" || gameObject.name == "chip1")
        {
            StartCoroutine(chipLoot());
        }

        if (gameObject.name == "hand0" || gameObject.name == "hand1")
        {
            StartCoroutine(handLoot());
        }
        
    }

    /// <summary>
    /// Opens the destroy confirmation only when destroying is allowed for the selection (DCheck 0).
    /// destrCheck marks that the confirmation is open.
    /// </summary>
    public void destr()
    {
        if (DCheck == 0)
        {
            inventory.transform.Find("destroying").gameObject.SetActive(true);
            destrCheck = 1;
        }
    }

    /// <summary>
    /// Cancels the destroy confirmation and sets its line indicator back to 0 through
    /// ItemLine.indicator.
    /// </summary>
    public void destrX()
    {
        inventory.transform.Find("destroying").gameObject.SetActive(false);
        destrCheck = 0;
        destrLine = 0;
        ItemLine.indicator = destrLine;

    }

    /// <summary>
    /// Deletes the selected cell. If the cell holds worn gear, the matching slot is unequipped and
    /// saved as 0. In a match (menuXgame 1) the cleared value is also written to the room property
    /// for this seat, so other clients drop the gear. Then all seven stored fields of the cell are
    /// zeroed and the view is redrawn.
    /// </summary>
    private IEnumerator destrC()
    {
        yield return new WaitForSeconds(0f);
        GameObject menuDesc = inventory.transform.Find("itemDesc").gameObject;
        if (buttonNameN == myWeaponPos)
        {
            myWeapon = 0;
            myWeaponPos = 0;
            SaveScore2("myWeapon", 0);
            SaveScore2("myWeaponPos", 0);
            StartCoroutine(useX());
            StartCoroutine(inventoryA());

            if (LootMaker.menuXgame == 1)
            {

            var temp = "weapon" + myPlace.ToString();
            var playerCustomProperties1 = new Hashtable();
            playerCustomProperties1[temp] = myWeapon;
            PhotonNetwork.CurrentRoom.SetCustomProperties(playerCustomProperties1);
            }

        }

        if (buttonNameN == myBodyPos)
        {
            myBody = 0;
            myBodyPos = 0;
            SaveScore2("myBody", 0);
            SaveScore2("myBodyPos", 0);
            
            StartCoroutine(useX());
            StartCoroutine(inventoryA());
            
            if (LootMaker.menuXgame == 1)
            {
            var temp = "body" + myPlace.ToString();
            var playerCustomProperties1 = new Hashtable();
            playerCustomProperties1[temp] = myBody;
            PhotonNetwork.CurrentRoom.SetCustomProperties(playerCustomProperties1);
            }
        }

        if (buttonNameN == myHeadPos)
        {
            myHead = 0;
            myHeadPos = 0;
            SaveScore2("myHead", 0);
            SaveScore2("myHeadPos", 0);
            
            StartCoroutine(useX());
            StartCoroutine(inventoryA());
            
            if (LootMaker.menuXgame == 1)
            {
            var temp = "head" + myPlace.ToString();
            var playerCustomProperties1 = new Hashtable();
            playerCustomProperties1[temp] = myHead;
            PhotonNetwork.CurrentRoom.SetCustomProperties(playerCustomProperties1);
            }
        }

        if (buttonNameN == myHandsPos)
        {
            myHands = 0;
            myHandsPos = 0;
            SaveScore2("myHands", 0);
            SaveScore2("myHandsPos", 0);
            
            StartCoroutine(useX());
            StartCoroutine(inventoryA());
            
            if (LootMaker.menuXgame == 1)
            {
            var temp = "hands" + myPlace.ToString();
            var playerCustomProperties1 = new Hashtable();
            playerCustomProperties1[temp] = myHands;
            PhotonNetwork.CurrentRoom.SetCustomProperties(playerCustomProperties1);
            }
        }

        // The keys use buttonName as text, so the name must stay in step with buttonNameN used
        // above. Zeroing field a is what marks the cell empty for inventoryA and openBox.
        string b1 = "cell" + buttonName + "a";
        string b2 = "cell" + buttonName + "b";
        string b3 = "cell" + buttonName + "c";
        string b4 = "cell" + buttonName + "d";
        string b5 = "cell" + buttonName + "e";
        string b6 = "cell" + buttonName + "f";
        string b7 = "cell" + buttonName + "g";
        
        SaveScore2(b1, 0);
        SaveScore2(b2, 0);
        SaveScore2(b3, 0);
        SaveScore2(b4, 0);
        SaveScore2(b5, 0);
        SaveScore2(b6, 0);
        SaveScore2(b7, 0);

        StartCoroutine(inventoryA());
        
        menuDesc.SetActive(false);
        Image imgColor = useB.GetComponent<Image>();
        Color color1 = imgColor.color;
        color1.a = 0.5f;
        imgColor.color = color1;

        Image imgColor3 = destrB.GetComponent<Image>();
        Color color3 = imgColor3.color;
        color3.a = 0.5f;
        imgColor3.color = color3;

        UCheck = 1;
        DCheck = 1;
        
        soundX = "s" + 4;
        StartCoroutine(addSoundxC());
    }

    /// <summary>
    /// Reloads worn-gear slots and the four stack counts, then redraws all sixteen cells from
    /// storage. The loop runs from 16 down to 1, so the last empty slot it meets is the lowest.
    /// With slots 3 and 7 empty, cellN ends as 3, and with none free in 1–12 it stays 0. Count text
    /// always shows for slots 13–16, but only above 1 for the others. The "used" marker shows on
    /// any slot that holds worn gear.
    /// </summary>
    IEnumerator inventoryA()
    {
        yield return new WaitForSeconds(0f);
        myWeaponPos = LoadScore2("myWeaponPos");
        myBodyPos = LoadScore2("myBodyPos");
        myHeadPos = LoadScore2("myHeadPos");
        myHandsPos = LoadScore2("myHandsPos");
        boxCount = LoadScore2("boxCell");
        gearCount = LoadScore2("gearCell");
        chipCount = LoadScore2("chipCell");
        handCount = LoadScore2("handCell");
        cellN = 0;
        for (int n = 16; n > 0; n--)
        {
            int a = LoadScore2("cell" + n + "a");
            int count = LoadScore2("cell" + n + "b");
            if (n == 13) { a = 1; count = boxCount; }
            if (n == 14) { a = 2; count = gearCount; }
            if (n == 15) { a = 4; count = handCount; }
            if (n == 16) { a = 3; count = chipCount; }
            if (a == 0 && n < 13)
            {
                cellN = n;
            }
            GameObject cell = inventory.transform.Find(n.ToString()).gameObject;
            cell.transform.Find("item").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/item" + a);
            cell.transform.Find("count").gameObject.GetComponentInChildren<Text>().text = (n > 12 || count > 1) ? count + "" : "";
            cell.transform.Find("used").gameObject.SetActive(n == myWeaponPos || n == myBodyPos || n == myHeadPos || n == myHandsPos);
        }
    }

    /// <summary>
    /// Rolls a box item into slot cellN, which is read once at the start so a later redraw can't
    /// move the target. The item id is 7–26 and the bonus 1–5, both drawn from a cryptographic
    /// random source. The half-second wait passes before the result is stored, and rarity1 is read
    /// after it.
    /// </summary>
    IEnumerator openBox()
    {
        yield return new WaitForSeconds(0f);
        int n = cellN;
        int item;
        int bonus;
        rarity2 = 0;
        rarity3 = 0;
        StartCoroutine(rarity1C());
        using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
        {
            var randomNumber = new byte[4];
            rng.GetBytes(randomNumber);
            item = Mathf.Abs(System.BitConverter.ToInt32(randomNumber, 0)) % 20 + 7;
            rng.GetBytes(randomNumber);
            bonus = Mathf.Abs(System.BitConverter.ToInt32(randomNumber, 0)) % 5 + 1;
        }
        yield return new WaitForSeconds(0.5f);

        // Id bands set the type: 7–11 is 2 (body), 12–16 is 3 (head), 17–21 is 4 (hands) and 22–26
        // is 1 (weapon). Non-weapon bonuses are scaled by 10, so item 14 with a roll of 3 is
        // stored as type 3 with bonus 30, while item 24 with a roll of 3 stays at 3.
        int type = 1;
        if (item < 22) { type = 4; }
        if (item < 17) { type = 3; }
        if (item < 12) { type = 2; }
        if (type > 1) { bonus *= 10; }

        SaveScore2("cell" + n + "a", item);
        SaveScore2("cell" + n + "b", 1);
        SaveScore2("cell" + n + "c", rarity1);
        SaveScore2("cell" + n + "d", rarity2);
        SaveScore2("cell" + n + "e", rarity3);
        SaveScore2("cell" + n + "f", type);
        SaveScore2("cell" + n + "g", bonus);
        StartCoroutine(inventoryA());

        // Plays the pickup animation on the filled cell, with the new item's sprite. Setting
        // useCheck back to 0 lets use() open another box without a new selection.
        pickA.transform.parent = newMain.transform;
        GameObject pick = newMain.transform.Find("pick").gameObject;
        GameObject pickC = newMain.transform.Find("pick/pick anim").gameObject;
        pickC.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/item" + item);
        pick.transform.position = inventory.transform.Find(n + "/cell").gameObject.transform.position;
        pickC.SetActive(true);
        pickC.GetComponent<Animator>().Play("pick anim", 0, 0f);
        useCheck = 0;
    }
}
