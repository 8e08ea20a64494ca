/*
 * Spawns and positions projectiles and markers, syncs per-player room state over Photon, and
 * drives an item info panel for a character, mob or UI object, through parameterless public
 * methods that an animation clip or button can call. needles, toxicBomb and iReturn match this
 * object against char1 to char6 under newMain to set the slot number tempNumber. That number picks
 * the matching point marker and the string tag given to spawned objects. Marker moves reach every
 * client through the points RPC, and state strings go into room custom properties keyed "A" plus
 * the player's place. infoOn writes itemD and then starts itemDesc, which reads it a frame later;
 * the actionX latch keeps infoOn from running again until infoOff clears it.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine.UI;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public partial class actions : MonoBehaviourPunCallbacks
{
    public void needles() // ігла механік 1 герою
    {
        // Each Find().gameObject throws if that child is absent under newMain. If this object is
        // none of the six, tempNumber keeps whatever value an earlier call left.
        GameObject char1 = newMain.transform.Find("char1").gameObject;
        GameObject char2 = newMain.transform.Find("char2").gameObject;
        GameObject char3 = newMain.transform.Find("char3").gameObject;
        GameObject char4 = newMain.transform.Find("char4").gameObject;
        GameObject char5 = newMain.transform.Find("char5").gameObject;
        GameObject char6 = newMain.transform.Find("char6").gameObject;
        if (gameObject == char1) tempNumber = 1;
        if (gameObject == char2) tempNumber = 2;
        if (gameObject == char3) tempNumber = 3;
        if (gameObject == char4) tempNumber = 4;
        if (gameObject == char5) tempNumber = 5;
        if (gameObject == char6) tempNumber = 6;

        // Moves this slot's point marker onto the character, so a later toxicBomb from the same
        // slot lands here unless targetMove has moved the marker since.
        var pointE = newMain.transform.Find("point" + tempNumber).gameObject;
        pointE.transform.position = gameObject.transform.position;

        GameObject prefabNeed = newMain.transform.Find("needle").gameObject;
        // The needle spawns on a circle of radius 9 around the character, at angleX degrees.
        // angleX then grows by 30, so repeated calls step around the circle: 0° gives an offset of
        // (9, 0), and the next call at 30° gives (7.79, 4.5).
        float radius = 9;
        float angle = angleX * Mathf.Deg2Rad;
        angleX = angleX + 30;
        Vector2 spawnPosition = (Vector2)gameObject.transform.position + new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * radius;
        GameObject instantiatedNeedle = Instantiate(prefabNeed, spawnPosition, Quaternion.identity);
        // The needle is turned to face away from the character along the spawn radius. Atan2
        // returns the same angle in the range -180 to 180, so 210° comes out as -150°.
        Vector3 direction = instantiatedNeedle.transform.position - gameObject.transform.position;
        float rotationZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        instantiatedNeedle.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, rotationZ));

        // The tag is the slot number as text. Unity throws if the tags "1" to "6" are not defined
        // in the project's tag list.
        instantiatedNeedle.tag = "" + tempNumber;

        // The clone copies the template's active state, so it is scaled, parented under newMain
        // and then switched on explicitly.
        instantiatedNeedle.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
        instantiatedNeedle.transform.parent = newMain.transform;
        instantiatedNeedle.SetActive(true);
    }
    public void blast()
    {
        // Only objects named mob1 or mob2 fire. Their muzzle offsets mirror each other at ±0.23 on
        // x, both 2.5 units up.
        if (gameObject.name == "mob1")
        {
            GameObject instantiatedBlast = Instantiate(newMain.transform.Find("blast").gameObject, gameObject.transform.position + Vector3.right * 0.23f + Vector3.up * 2.5f, Quaternion.identity);
            instantiatedBlast.transform.rotation = gameObject.transform.rotation;
            instantiatedBlast.transform.parent = newMain.transform;
            instantiatedBlast.SetActive(true);
            // Overwrites the shared rb field with the new blast's body. The impulses of 45 and 13
            // use this object's up and right axes, which the blast shares because its rotation was
            // copied just before.
            rb = instantiatedBlast.GetComponent<Rigidbody2D>();
            rb.AddForce(transform.up * 45, ForceMode2D.Impulse);
            rb.AddForce(transform.right * 13, ForceMode2D.Impulse);
        }
        if (gameObject.name == "mob2")
        {
            GameObject instantiatedBlast = Instantiate(newMain.transform.Find("blast").gameObject, gameObject.transform.position + Vector3.right * -0.23f + Vector3.up * 2.5f, Quaternion.identity);
            instantiatedBlast.transform.rotation = gameObject.transform.rotation;
            instantiatedBlast.transform.parent = newMain.transform;
            instantiatedBlast.SetActive(true);
            rb = instantiatedBlast.GetComponent<Rigidbody2D>();
            rb.AddForce(transform.up * 45, ForceMode2D.Impulse);
            rb.AddForce(transform.right * 13, ForceMode2D.Impulse);
        }
    }
    /// <summary>
    /// Resolves the slot the same way as needles, then places a toxic bomb at that slot's point
    /// marker rather than at the character, at 0.8 scale.
    /// </summary>
    public void toxicBomb() // бомба механік 1 герою
    {
        GameObject char1 = newMain.transform.Find("char1").gameObject;
        GameObject char2 = newMain.transform.Find("char2").gameObject;
        GameObject char3 = newMain.transform.Find("char3").gameObject;
        GameObject char4 = newMain.transform.Find("char4").gameObject;
        GameObject char5 = newMain.transform.Find("char5").gameObject;
        GameObject char6 = newMain.transform.Find("char6").gameObject;
        if (gameObject == char1) tempNumber = 1;
        if (gameObject == char2) tempNumber = 2;
        if (gameObject == char3) tempNumber = 3;
        if (gameObject == char4) tempNumber = 4;
        if (gameObject == char5) tempNumber = 5;
        if (gameObject == char6) tempNumber = 6;
        GameObject prefabToPlace = newMain.transform.Find("toxic bomb").gameObject;
        GameObject point = newMain.transform.Find("point" + tempNumber).gameObject;
        GameObject placeObject = Instantiate(prefabToPlace, point.transform.position, Quaternion.identity);

        placeObject.tag = "" + tempNumber;
        placeObject.transform.rotation = gameObject.transform.rotation;
        placeObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        placeObject.transform.parent = newMain.transform;
        placeObject.SetActive(true);
    }
    /// <summary>
    /// Reads the position of the "next" child and broadcasts it with this player's place. Every
    /// client, the sender included, then moves point&lt;place&gt; there through the points RPC.
    /// </summary>
    public void targetMove()
    {
        MenuManager2.targetCheck = 1;

        var pointNext = gameObject.transform.Find("next").gameObject;
        pointX = pointNext.transform.position.x;
        pointY = pointNext.transform.position.y;

        tempMe = MenuManager2.myPlace;
        photonView.RPC("points", RpcTarget.All, tempMe, pointX, pointY);

        // Only when myChar is 120, writes "BossShootNext1" into this player's "A" room property.
        // Room properties reach every client in the room.
        if(MenuManager2.myChar == 120)
        {
            Hashtable setVal = new Hashtable();
            setVal["A" + MenuManager2.myPlace] = "BossShootNext1";
            PhotonNetwork.CurrentRoom.SetCustomProperties(setVal);
        }
    }
    /// <summary>
    /// Runs on every client. The Vector3 built from x and y passes through a Vector2 and ends with
    /// z set to 0.
    /// </summary>
    [PunRPC]
    void points(int tempMe, float pointX, float pointY)
    {
        var pointE = newMain.transform.Find("point" + tempMe).gameObject;
        Vector2 newPoint = new Vector3(pointX, pointY);
        pointE.transform.position = newPoint;
    }
    /// <summary>
    /// Stops this object's own Rigidbody2D from taking part in physics, so it no longer moves or
    /// collides.
    /// </summary>
    public void blastX()
    {
        gameObject.GetComponent<Rigidbody2D>().simulated = false;
    }
    public void jump()
    {
        PolygonCollider2D char2A = gameObject.GetComponent<PolygonCollider2D>();
    }
    public void jump2()
    {
        PolygonCollider2D char2A = gameObject.GetComponent<PolygonCollider2D>();
    }
    /// <summary>
    /// Does anything only while LootMaker.menuXgame is 1.
    /// </summary>
    public void iReturn()
    {
        if (LootMaker.menuXgame == 1)
        {
            GameObject char1 = newMain.transform.Find("char1").gameObject;
            GameObject char2 = newMain.transform.Find("char2").gameObject;
            GameObject char3 = newMain.transform.Find("char3").gameObject;
            GameObject char4 = newMain.transform.Find("char4").gameObject;
            GameObject char5 = newMain.transform.Find("char5").gameObject;
            GameObject char6 = newMain.transform.Find("char6").gameObject;
            if (gameObject == char1) tempNumber = 1;
            if (gameObject == char2) tempNumber = 2;
            if (gameObject == char3) tempNumber = 3;
            if (gameObject == char4) tempNumber = 4;
            if (gameObject == char5) tempNumber = 5;
            if (gameObject == char6) tempNumber = 6;

            // Reads the public static field jumpCheck<slot> of MenuManager2 through reflection.
            // GetField returns null when no field has that name, and the GetValue call then
            // throws.
            var jumpCheck = (int)typeof(MenuManager2).GetField("jumpCheck" + tempNumber).GetValue(null);

            // Only the client whose own character this is (myPlace not 0 and matching) sends its y
            // position and place to all clients, so each character's return is broadcast by one
            // client.
            if (MenuManager2.myPlace != 0 && newMain.transform.Find("char" + MenuManager2.myPlace).gameObject == gameObject)
            {
                tempIR = gameObject.transform.position.y;
                tempDamager = MenuManager2.myPlace;
                photonView.RPC("IR", RpcTarget.All, tempIR, tempDamager);
            }
        }
    }
    /// <summary>
    /// On the owning client's character, puts idleA back into this player's "A" room property and
    /// clears skillStop.
    /// </summary>
    public void animRefresh() // анімація реседів
    {
        GameObject charTemp = newMain.transform.Find("char" + MenuManager2.myPlace).gameObject;
        if (gameObject == charTemp)
        {
            string setProp = "A" + MenuManager2.myPlace;
            Hashtable setVal = new Hashtable();
            setVal[setProp] = MenuManager2.idleA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(setVal);
            MenuManager2.skillStop = 0;
        }
        // An object named buff2 restarts its shield animation instead.
        if (gameObject.name == "buff2")
        {
            Animator charA = gameObject.GetComponent<Animator>();
            charA.Play("shield");
        }
    }
    public void destroy() // дестрой
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Unlike destroy, this removes the object on every client through Photon, which needs the
    /// object to be network-instantiated and controllable by this client.
    /// </summary>
    public void destroyP() // фотон дестрой
    {
        PhotonNetwork.Destroy(gameObject);
    }
    /// <summary>
    /// Removes the shield only while MenuManager2.shieldX is 1.
    /// </summary>
    public void ShielDestroy() // щит дестрой
    {
        if (MenuManager2.shieldX == 1)
        {
            Destroy(gameObject);
        }
    }
    public void off() // off
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides this object when it is more than 0.5 units from the local player's "front sight"
    /// child, and leaves it on when it is within that distance.
    /// </summary>
    public void offUse() // off
    {
        if (Vector3.Distance(newMain.transform.Find("char" + MenuManager2.myPlace + "/front sight").gameObject.transform.position, gameObject.transform.position) > 0.5f)
        {
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Loads the sprite "armL0" from a Resources folder. A missing asset returns null and leaves
    /// the renderer with no sprite.
    /// </summary>
    public void PicOff()
    {
        gameObject.transform.Find("pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
    }
    public void targetB()
    {
        iTarget.transform.position = gameObject.transform.position;
    }
    /// <summary>
    /// animOff1, animOff2, animOff3 and itemNext each jump the Animator straight to a fixed idle
    /// state by name.
    /// </summary>
    public void animOff1()
    {
        Animator charL = gameObject.GetComponent<Animator>();
        charL.Play("char2idle");
    }
    public void animOff2()
    {
        Animator charL = gameObject.GetComponent<Animator>();
        charL.Play("BossIdle");
    }
    public void animOff3()
    {
        Animator charL = gameObject.GetComponent<Animator>();
        charL.Play("MageIdle");
    }
    public void itemNext()
    {
        Animator charL = gameObject.GetComponent<Animator>();
        charL.Play("char2idle");
    }
    /// <summary>
    /// Parents the damage object to this transform so it follows this object's movement.
    /// </summary>
    public void create()
    {
        GameObject attackPointObject = Instantiate(damagePrefab, transform.position, Quaternion.identity);
        attackPointObject.transform.parent = transform;
    }
    public void arrowsMove()
    {
        arrows.SetActive(true);
        // Shows the arrows 1.2 units to the left of this object.
        arrows.transform.position = gameObject.transform.position - Vector3.right * 1.2f;
    }
    public void tentaclesA0()
    {
        Animator tentA = gameObject.GetComponent<Animator>();
        tentA.Play("tentaclesA1");
    }
    public void warning1()
    {
        // Shows the info panel with its name cleared. Language 1 gets English text and language 2
        // Ukrainian; any other value leaves the description text unchanged.
        if (MenuManager2.warning == 1)
        {
            info.SetActive(true);
            var infoName = info.transform.Find("Name").gameObject;
            var infoDesc = info.transform.Find("Desc").gameObject;
            var infoOff = info.transform.Find("off").gameObject;
            infoName.GetComponentInChildren<Text>().text = "";
            UnityEngine.UI.Text descInfo = infoDesc.GetComponentInChildren<UnityEngine.UI.Text>();
            if (MenuManager2.language == 1) descInfo.text = "<color=#EC5B81>You have been disqualified for running in the background.</color>";
            if (MenuManager2.language == 2) descInfo.text = "<color=#EC5B81>Вас було дискваліфіковано за фоновий режим.</color>";
            infoOff.SetActive(true);
        }
    }
    public void skillsxP()
    {
        MenuManager2.skillx = 0;
    }
    public void skillsxM()
    {
        MenuManager2.skillx = 1;
    }
    /// <summary>
    /// actionX works as a latch. Only the first call after infoOff runs the body, and the panel
    /// opens only while no skill is active, timerR is positive and the match has started.
    /// </summary>
    public void infoOn()
    {
        if (actionX == 0)
        {
            actionX = 1;
            if (MenuManager2.skill == 0 && MenuManager2.timerR > 0 && MenuManager2.started != 0)
            {
                info.SetActive(true);
                info.transform.position = gameObject.transform.position + Vector3.up * 0.8f;
                Name.text = "";
                Desc.text = "";
                // For team 1, slots 1 to 3 set infoCheck to 1 and slots 4 to 6 set it to 2; team 2
                // has the reverse. Target 0 always uses itemD66 with infoCheck 2. Example: team 2,
                // target 5, char5 of 0 and item5 of 7 give "itemD7" with infoCheck 1.
                if (MenuManager2.team == 1)
                {
                    if (MenuManager2.target == 1 && MenuManager2.char1 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item1;
                        infoCheck = 1;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 2 && MenuManager2.char2 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item2;
                        infoCheck = 1;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 3 && MenuManager2.char3 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item3;
                        infoCheck = 1;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 4 && MenuManager2.char4 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item4;
                        infoCheck = 2;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 5 && MenuManager2.char5 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item5;
                        infoCheck = 2;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 6 && MenuManager2.char6 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item6;
                        infoCheck = 2;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 0)
                    {
                        itemD = "itemD66";
                        infoCheck = 2;
                        StartCoroutine(itemDesc());
                    }
                }

                if (MenuManager2.team == 2)
                {
                    if (MenuManager2.target == 1 && MenuManager2.char1 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item1;
                        infoCheck = 2;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 2 && MenuManager2.char2 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item2;
                        infoCheck = 2;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 3 && MenuManager2.char3 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item3;
                        infoCheck = 2;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 4 && MenuManager2.char4 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item4;
                        infoCheck = 1;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 5 && MenuManager2.char5 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item5;
                        infoCheck = 1;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 6 && MenuManager2.char6 == 0)
                    {
                        itemD = "itemD" + MenuManager2.item6;
                        infoCheck = 1;
                        StartCoroutine(itemDesc());
                    }
                    if (MenuManager2.target == 0)
                    {
                        itemD = "itemD66";
                        infoCheck = 2;
                        StartCoroutine(itemDesc());
                    }
                }
            }
            // These checks run whether or not the timing test above passed. They hide the panel
            // for target 0 or for a target whose char flag is nonzero.
            if (MenuManager2.target == 1 && MenuManager2.char1 != 0) info.SetActive(false);
            if (MenuManager2.target == 2 && MenuManager2.char2 != 0) info.SetActive(false);
            if (MenuManager2.target == 3 && MenuManager2.char3 != 0) info.SetActive(false);
            if (MenuManager2.target == 4 && MenuManager2.char4 != 0) info.SetActive(false);
            if (MenuManager2.target == 5 && MenuManager2.char5 != 0) info.SetActive(false);
            if (MenuManager2.target == 6 && MenuManager2.char6 != 0) info.SetActive(false);
            if (MenuManager2.target == 0) info.SetActive(false);
        }
    }
    /// <summary>
    /// WaitForSeconds(0) still yields until a later frame. itemD is read only after that wait, so
    /// the description chosen is the value itemD holds at that moment.
    /// </summary>
    IEnumerator itemDesc()
    {
        yield return new WaitForSeconds(0.0f);
        Desc.fontSize = 35;
        // Starts the coroutine stored under itemD in coroutines. A key that is not in the
        // dictionary shows no description.
        if (coroutines.ContainsKey(itemD))
        {
            StartCoroutine(coroutines[itemD]());
        }
    }
    /// <summary>
    /// Clears the latch so the next infoOn can run, and empties both text fields.
    /// </summary>
    public void infoOff()
    {
        actionX = 0;
        Name.text = "";
        Desc.text = "";
        // The "off" child is hidden only when LootMaker.menuXgame is 0.
        if (LootMaker.menuXgame == 0)
        {
            var infoOff = info.transform.Find("off").gameObject;
            infoOff.SetActive(false);
        }
        info.SetActive(false);
    }
    public void buble0()
    {
        Animator charL = gameObject.GetComponent<Animator>();
        // Layer 0 with normalized time 0 restarts "buble" from its first frame, even if it is
        // already playing.
        charL.Play("buble", 0, 0);
    }
    public void buble00()
    {
        gameObject.SetActive(false);
    }
    public void bHeal()
    {
        // Hides the object once BossHP passes 100 × AnimChoice − 1, for example above 199 when
        // AnimChoice is 2. It also hides whenever repairCheck is 0.
        if (HealthBarRed.BossHP > 100 * BossMoves.AnimChoice - 1) gameObject.SetActive(false);
        if (BossMoves.repairCheck == 0) gameObject.SetActive(false);
    }
    public void bubleShake()
    {
        Animator charL = gameObject.GetComponent<Animator>();
        charL.Play("MCbase");
    }
    public void needleA()
    {
        // Switching to Dynamic lets gravity and forces move the needle from this point on.
        gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }
    public void droneGune0()
    {
        Animator charL = gameObject.GetComponent<Animator>();
        charL.Play("gunShoot0");
    }
    public void fbDestr()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// After 3 seconds, shows the HP display again, moves MainChar to point01a and resets
    /// cameraCheck. If MainBlock has a PolygonCollider2D, that collider becomes solid again.
    /// </summary>
    IEnumerator PlayerFall()
    {
        yield return new WaitForSeconds(3);
        PlayerHP.SetActive(true);
        MainChar.transform.position = point01a.transform.position;
        controller.cameraCheck = 0;
        PolygonCollider2D block1CM = MainBlock.GetComponent<PolygonCollider2D>();
        if (block1CM != null)
        {
            block1CM.isTrigger = false;
        }
        // The teleport effect goes 0.7 units to the left when dirM is 1 and to the right when it
        // is 0. Any other value spawns no effect.
        if (controller.dirM == 1)
        {
            GameObject TELeft = Instantiate(TeleportEffect, MainChar.transform.position + Vector3.right * -0.7f, Quaternion.identity);
            TELeft.transform.parent = MainChar.transform;
        }
        if (controller.dirM == 0)
        {
            GameObject TERight = Instantiate(TeleportEffect, MainChar.transform.position + Vector3.right * 0.7f, Quaternion.identity);
            TERight.transform.parent = MainChar.transform;
        }
        // The player loses 30 HP after the effect is spawned.
        HealthBarBlue.PlayerHP -= 30;
    }
}
