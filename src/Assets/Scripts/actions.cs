/*
 * Runs per-object game logic for a networked Photon PUN match. The same component sits on
 * characters, mobs, timers, loot and buff objects, and most public methods first work out which
 * object they are on, either by comparing gameObject with children of newMain or by checking its
 * name, and then act for that slot. State is shared through static fields of MenuManager2 and of
 * this class, and through Photon room custom properties keyed by slot number, such as "X1", "Y1",
 * "D1" and "A1". Movement and animation changes are written to room properties rather than to
 * transforms. The parameter and damage RPCs are sent only from the master client, and they go to
 * all clients.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;
using Firebase.Auth;
using ExitGames.Client.Photon;
using System;

public partial class actions : MonoBehaviourPunCallbacks
{
    public GameObject MainChar;
    public GameObject PlayerHP;
    public GameObject PlayerSprite;
    public GameObject Boss;

    public GameObject Tcol;
    public GameObject playerDamage;
    public GameObject bullet;
    public GameObject bomb;
    public GameObject needle;

    public GameObject damagePrefab;
    public GameObject destroyEffect;

    public GameObject dinamicBlock0;
    public GameObject dinamicBlock1;
    public GameObject dinamicBlock2;
    public GameObject skillsB;
    public GameObject trap;
    public GameObject deathEffect;
    public GameObject MainBlock;
    public static int rev1;

    public GameObject gm2;
    public GameObject TeleportEffect;

    public GameObject info;
    public GameObject iLVL;
    int number;
    int numberP;

    public static int trapCheck;

    public GameObject point01a;
    public GameObject point01b;
    public GameObject arrows;
    public GameObject use1;
    public GameObject use2;
    
    
    BoxCollider2D db1;
    public GameObject iTarget;
    public GameObject refreshCheck;
    Transform targetTransform;
    

    bool blockCheck;
    bool blockCheck2;
    
    public static int fbDir;

   public GameObject dmg01;
    public GameObject dmg02;



    public GameObject UI;
    public GameObject newMain;

    public static int actionX;
    public static int tempDMG;
    public Text Name;
    public Text Desc;
    public string itemD;
    public static int infoCheck;

    /// <summary>
    /// Maps the names "itemD1" to "itemD12" and "itemD88" to coroutine factories; it is filled in
    /// Start. Invoking an entry returns a fresh IEnumerator, so the same entry can be passed to
    /// StartCoroutine again.
    /// </summary>
    Dictionary<string, Func<IEnumerator>> coroutines;


    public GameObject sound1;
    public GameObject sound2;
    public GameObject tempHpBar;
    public GameObject rushObject;
    public GameObject rushTarget;
    public GameObject tempHPbar;

    
    public GameObject inventory;

    public GameObject joystick;

    public GameObject chosenC;

    /// <summary>
    /// Cached item level for each player slot from 1 to 6. ilvlRefresh0 reads it from the room
    /// properties "iLVL1x" to "iLVL6x", and ilvlRefresh shows it, displaying "?" while it is still
    /// 0.
    /// </summary>
    int tempHP;
    int iLVL1;
    int iLVL2;
    int iLVL3;
    int iLVL4;
    int iLVL5;
    int iLVL6;
    int rushCheck;
    int mobDMG;

    
    public float mobPosX1;
    public float mobPosY1;

    int tempNumber;
    int mobNumber;
    int tempSdmg;

    /// <summary>
    /// Scratch fields that are packed into RPC arguments. As ids, 1 to 6 stand for char1 to char6,
    /// while 77 and 88 stand for mob1 and mob2, as charDeath, mob1anim and timerOff set them.
    /// </summary>
    int tempTarget;
    int tempDamager;
    int tempParameter;
    int tempMe;
    int tValue;
    

    public static int killed;
    public static int killedx;
    int vHeal;
    float tempIR;
    Rigidbody2D rb;
    float pointX;
    float pointY;
    public static int viewN;
    public GameObject tempChel;
    

    /// <summary>
    /// Marks shield1 as a Photon RPC that can run on this object's PhotonView on every client; the
    /// attribute applies to the method below despite the blank lines. shield1 toggles the
    /// animation: an object named "shield" plays "shield2", and any other name plays "shield".
    /// </summary>
    [PunRPC]

   
    public void shield1()
    {
        if (gameObject.name == "shield")
        {
            gameObject.GetComponent<Animator>().Play("shield2");
        }

        else
        {
            gameObject.GetComponent<Animator>().Play("shield");
        }
    }

    /// <summary>
    /// A fresh tenthsecond coroutine starts here. The static killed count is reset only when
    /// LootMaker.menuXgame is 0; with any other value it keeps whatever earlier objects left in it.
    /// </summary>
    void Start()
    {
        StartCoroutine(tenthsecond());
       if(LootMaker.menuXgame == 0)
        {
            killed = 0;
        }
        actionX = 0;

        // Storing method groups creates delegates and does not start anything. A coroutine only
        // runs once a caller invokes the Func and hands the result to StartCoroutine.
        coroutines = new Dictionary<string, Func<IEnumerator>>();
       
        coroutines["itemD1"] = itemD1;
        coroutines["itemD2"] = itemD2;
        coroutines["itemD3"] = itemD3;
        coroutines["itemD4"] = itemD4;
        coroutines["itemD5"] = itemD5;
        coroutines["itemD6"] = itemD6;
        coroutines["itemD7"] = itemD7;
        coroutines["itemD8"] = itemD8;
        coroutines["itemD9"] = itemD9;
        coroutines["itemD10"] = itemD10;
        coroutines["itemD11"] = itemD11;
        coroutines["itemD12"] = itemD12;
        coroutines["itemD88"] = itemD88;
               
    }

    /// <summary>
    /// Runs only on the master client. It finds which slot from char1 to char6 this object is, then
    /// broadcasts parameters(slot, 0) to every client. If the object matches no slot, tempNumber
    /// keeps its previous value (0 on a fresh component), and that value is sent. Every Find here
    /// must succeed, because calling .gameObject on a missing child throws.
    /// </summary>
    public void charDeath()
    {
        if ((PhotonNetwork.IsMasterClient))
        {
            

            var char1 = newMain.transform.Find("char1").gameObject;

            var char2 = newMain.transform.Find("char2").gameObject;
            var char3 = newMain.transform.Find("char3").gameObject;
            var char4 = newMain.transform.Find("char4").gameObject;
            var char5 = newMain.transform.Find("char5").gameObject;
            var char6 = newMain.transform.Find("char6").gameObject;
            if ((gameObject == char1))
            {
                tempNumber = 1;
            }
            if ((gameObject == char2))
            {
                tempNumber = 2;
            }
            if ((gameObject == char3))
            {
                tempNumber = 3;
            }
            if ((gameObject == char4))
            {
                tempNumber = 4;
            }
            if ((gameObject == char5))
            {
                tempNumber = 5;
            }
            if ((gameObject == char6))
            {
                tempNumber = 6;
            }

            tempParameter = tempNumber;
            tValue = 0;
            photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue);
        }

    }

    /// <summary>
    /// Spawns a copy of newMain's "boopD" child at this object's position and activates the copy,
    /// so the template itself can stay inactive.
    /// </summary>
    public void deathAudio()
    {
        GameObject go5 = Instantiate(newMain.transform.Find("boopD").gameObject, gameObject.transform.position, Quaternion.identity);
        go5.transform.position = gameObject.transform.position;
        go5.SetActive(true);
    }

    /// <summary>
    /// Finds which player slot this component displays by comparing iLVL with each frame's "lvl"
    /// object under MainBlock, then caches that slot's level from the room property iLVLnx. Nothing
    /// is read until MenuManager2.started is 1. The unboxing cast throws if the property is missing
    /// or is not an int.
    /// </summary>
    public void ilvlRefresh0()
    {
        var chel1 = MainBlock.transform.Find("xPlayer1/Top/pic/frame/lvl").gameObject;
        var chel2 = MainBlock.transform.Find("xPlayer2/Top/pic/frame/lvl").gameObject;
        var chel3 = MainBlock.transform.Find("xPlayer3/Top/pic/frame/lvl").gameObject;
        var chel4 = MainBlock.transform.Find("xPlayer4/Top/pic/frame/lvl").gameObject;
        var chel5 = MainBlock.transform.Find("xPlayer5/Top/pic/frame/lvl").gameObject;
        var chel6 = MainBlock.transform.Find("xPlayer6/Top/pic/frame/lvl").gameObject;
        if ((chel1 == iLVL) && (MenuManager2.started == 1))
        {

            iLVL1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["iLVL1x"];

        }
        if ((chel2 == iLVL) && (MenuManager2.started == 1))
        {

            iLVL2 = (int)PhotonNetwork.CurrentRoom.CustomProperties["iLVL2x"];

        }
        if ((chel3 == iLVL) && (MenuManager2.started == 1))
        {

            iLVL3 = (int)PhotonNetwork.CurrentRoom.CustomProperties["iLVL3x"];

        }
        if ((chel4 == iLVL) && (MenuManager2.started == 1))
        {

            iLVL4 = (int)PhotonNetwork.CurrentRoom.CustomProperties["iLVL4x"];

        }
        if ((chel5 == iLVL) && (MenuManager2.started == 1))
        {

            iLVL5 = (int)PhotonNetwork.CurrentRoom.CustomProperties["iLVL5x"];

        }
        if ((chel6 == iLVL) && (MenuManager2.started == 1))
        {

            iLVL6 = (int)PhotonNetwork.CurrentRoom.CustomProperties["iLVL6x"];

        }
    }


    /// <summary>
    /// Uses the same slot match as ilvlRefresh0, then writes the cached level into the first Text
    /// under iLVL. ilvlRefresh0 has to run first; otherwise the field is still 0 and "?" appears.
    /// For example, slot 3 with iLVL3 = 12 shows "12". When MenuManager2.started is not 1, nothing
    /// changes.
    /// </summary>
    public void ilvlRefresh()
    {
        var chel1 = MainBlock.transform.Find("xPlayer1/Top/pic/frame/lvl").gameObject;
        var chel2 = MainBlock.transform.Find("xPlayer2/Top/pic/frame/lvl").gameObject;
        var chel3 = MainBlock.transform.Find("xPlayer3/Top/pic/frame/lvl").gameObject;
        var chel4 = MainBlock.transform.Find("xPlayer4/Top/pic/frame/lvl").gameObject;
        var chel5 = MainBlock.transform.Find("xPlayer5/Top/pic/frame/lvl").gameObject;
        var chel6 = MainBlock.transform.Find("xPlayer6/Top/pic/frame/lvl").gameObject;
        if ((chel1 == iLVL) && (MenuManager2.started == 1))
        {
            Text lvl = iLVL.GetComponentInChildren<Text>();

            if (iLVL1 != 0)
            {
                lvl.text = "" + iLVL1;
            }
            else
            {
                lvl.text = "?";
            }
        }
        if ((chel2 == iLVL) && (MenuManager2.started == 1))
        {
            Text lvl = iLVL.GetComponentInChildren<Text>();

            if (iLVL2 != 0)
            {
                lvl.text = "" + iLVL2;
            }
            else
            {
                lvl.text = "?";
            }
        }
        if ((chel3 == iLVL) && (MenuManager2.started == 1))
        {
            Text lvl = iLVL.GetComponentInChildren<Text>();

            if (iLVL3 != 0)
            {
                lvl.text = "" + iLVL3;
            }
            else
            {
                lvl.text = "?";
            }
        }
        if ((chel4 == iLVL) && (MenuManager2.started == 1))
        {
            Text lvl = iLVL.GetComponentInChildren<Text>();

            if (iLVL4 != 0)
            {
                lvl.text = "" + iLVL4;
            }
            else
            {
                lvl.text = "?";
            }
        }
        if ((chel5 == iLVL) && (MenuManager2.started == 1))
        {
            Text lvl = iLVL.GetComponentInChildren<Text>();

            if (iLVL5 != 0)
            {
                lvl.text = "" + iLVL5;
            }
            else
            {
                lvl.text = "?";
            }
        }
        if ((chel6 == iLVL) && (MenuManager2.started == 1))
        {
            Text lvl = iLVL.GetComponentInChildren<Text>();

            if (iLVL6 != 0)
            {
                lvl.text = "" + iLVL6;
            }
            else
            {
                lvl.text = "?";
            }
        }
    }

    /// <summary>
    /// When this object is mob1 or mob2, plays "hpDestr" on the matching UI health frame, hpMob1 or
    /// hpMob2. The master client also sets MenuManager2.m1t or m2t to 60. Other objects do nothing
    /// here, but both mob children must exist for the lookups to succeed.
    /// </summary>
    public void hpDeath()
    {
        var ms1 = newMain.transform.Find("mob1").gameObject;
        var ms2 = newMain.transform.Find("mob2").gameObject;

        if ((gameObject == ms1))
        {
            
            var frame1D = UI.transform.Find("hpMob1").gameObject;
            frame1D.GetComponent<Animator>().Play("hpDestr");
            if ((PhotonNetwork.IsMasterClient))
            {
                MenuManager2.m1t = 60;
            }

        }

        if ((gameObject == ms2))
        {
            
            var frame2D = UI.transform.Find("hpMob2").gameObject;
            frame2D.GetComponent<Animator>().Play("hpDestr");
            if ((PhotonNetwork.IsMasterClient))
            {
                MenuManager2.m2t = 60;
            }

        }
    }

    /// <summary>
    /// Does something only when MenuManager2.myPlace equals 111. It then logs the distance from
    /// this object to the child "char111".
    /// </summary>
    public void voiceChecker()
    {
        if (MenuManager2.myPlace == 111)
        {
            var charTarget = newMain.transform.Find("char" + MenuManager2.myPlace).gameObject;
            float distY = Vector3.Distance(gameObject.transform.position, charTarget.transform.position);
            Debug.Log("xxx                    d             xxxxxxx: " + distY);
        }
    }

    /// <summary>
    /// Moves the local player's slot by 0.2 units per call, in the direction held in
    /// MenuManager2.buttonName. It writes the new X or Y value and the facing D into room
    /// properties instead of moving the transform. For example, slot 2 with Y2 = 1.0 and "up"
    /// pressed sets Y2 to 1.2 and D2 to 180. Down uses 0, "&gt;" uses 90 and "&lt;" uses -90. X and
    /// Y must already exist as floats, or the casts throw.
    /// </summary>
    public void move()
    {
        float powSpeed = 0.2f;
        string Y = "Y" + MenuManager2.myPlace;
        string X = "X" + MenuManager2.myPlace;
        string D = "D" + MenuManager2.myPlace;
        float posY = (float)PhotonNetwork.CurrentRoom.CustomProperties[Y];
        float posX = (float)PhotonNetwork.CurrentRoom.CustomProperties[X];
        if (MenuManager2.buttonName == "up")
        {
            var posChange = new ExitGames.Client.Photon.Hashtable { { Y, posY + powSpeed } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(posChange);
            var posChange1 = new ExitGames.Client.Photon.Hashtable { { D, 180f } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(posChange1);
        }
        if (MenuManager2.buttonName == "down")
        {
            var posChange = new ExitGames.Client.Photon.Hashtable { { Y, posY - powSpeed } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(posChange);
            var posChange1 = new ExitGames.Client.Photon.Hashtable { { D, 0f } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(posChange1);
        }
        if (MenuManager2.buttonName == ">")
        {
            var posChange = new ExitGames.Client.Photon.Hashtable { { X, posX + powSpeed } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(posChange);
            var posChange1 = new ExitGames.Client.Photon.Hashtable { { D, 90f } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(posChange1);
        }
        if (MenuManager2.buttonName == "<")
        {
            var posChange = new ExitGames.Client.Photon.Hashtable { { X, posX - powSpeed } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(posChange);
            var posChange1 = new ExitGames.Client.Photon.Hashtable { { D, -90f } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(posChange1);
        }
    }

    public void TTT()
    {
        
    }
   
    /// <summary>
    /// Sets number to 1 for mob1 and to 2 for mob2. Any other object keeps the previous value.
    /// </summary>
    public void numberGen()
    {
        var mob1 = newMain.transform.Find("mob1").gameObject;
        if ((gameObject == mob1))
        {
            number = 1;
        }

        var mob2 = newMain.transform.Find("mob2").gameObject;
        if ((gameObject == mob2))
        {
            number = 2;
        }
    }

    /// <summary>
    /// Sets number to 1 when this object is char1 and to 2 when it is mob2. Otherwise number is
    /// left unchanged.
    /// </summary>
    public void numberGenP()
    {
       
        var char1 = newMain.transform.Find("char1").gameObject;
        if ((gameObject == char1))
        {
            number = 1;
        }

        var mob2 = newMain.transform.Find("mob2").gameObject;
        if ((gameObject == mob2))
        {
            number = 2;
        }
    }

    /// <summary>
    /// Works out the mob number. On the master client it stores timerM&lt;n&gt; = 40 in the room,
    /// and it shows lootBox&lt;n&gt; at this mob's position. For an object that is neither mob,
    /// mobNumber keeps its value from an earlier call.
    /// </summary>
    public void loot()
    {

        int counter5 = 40;

        var mob1 = newMain.transform.Find("mob1").gameObject;
        if ((gameObject == mob1))
        {
            mobNumber = 1;
        }

        var mob2 = newMain.transform.Find("mob2").gameObject;
        if ((gameObject == mob2))
        {
            mobNumber = 2;
        }
        if ((PhotonNetwork.IsMasterClient))
        {
            PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { { "timerM" + mobNumber, counter5 } });
        }
        var mob = "mob" + mobNumber;
        var loot = "lootBox" + mobNumber;

        var mobs = newMain.transform.Find(mob).gameObject;
        var lootBox = newMain.transform.Find(loot).gameObject;




        // Checking identity again means that a stale mobNumber cannot make this object place and
        // activate another mob's loot box.
        if ((gameObject == mobs))
        {

            lootBox.transform.position = gameObject.transform.position;
            lootBox.SetActive(true);

            if ((PhotonNetwork.IsMasterClient))

            {
                // Only the master writes loot<n> = 3, so clients do not each send the same room
                // update.
                PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { { "loot" + mobNumber, 3 } });
            }
        }
    }

    /// <summary>
    /// Runs on the timerM1 or timerM2 object. It reopens the matching MenuManager2 loot limit by
    /// setting it to 1, and it moves the mob back to spawnPoint&lt;n&gt;. mobNumber is cleared
    /// first, so a value left by loot or mob1anim is not reused here. On the master client, rDMG is
    /// sent to all clients with hp 200, damage 0, target 77 or 88 and damager 0.
    /// </summary>
    public void timerOff()
    {
        mobNumber = 0;
        var timer1 = newMain.transform.Find("timerM1").gameObject;
        var timer2 = newMain.transform.Find("timerM2").gameObject;
        if ((gameObject == timer1))
        {
            mobNumber = 1;
        }
        if ((gameObject == timer2))
        {
            mobNumber = 2;
        }
        if(mobNumber == 1)
        {
            MenuManager2.lootLimit1 = 1;
        }
        if (mobNumber == 2)
        {
            MenuManager2.lootLimit2 = 1;
        }

        var mobPoint = "spawnPoint" + mobNumber;
        var mobPointIt = newMain.transform.Find(mobPoint).gameObject;
        var mob = "mob" + mobNumber;
        var mobIt = newMain.transform.Find(mob).gameObject;
        mobIt.transform.position = mobPointIt.transform.position;
        Vector3 mobP = mobPointIt.transform.position;
        if ((PhotonNetwork.IsMasterClient))
        {
            if ((mobNumber == 1))
            {
                tempHP = 200;

                tempTarget = 77;
                tempDMG = 0;
                tempDamager = 0;
                photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
            }
            if ((mobNumber == 2))
            {
                tempHP = 200;
                tempTarget = 88;
                tempDMG = 0;
                tempDamager = 0;
                photonView.RPC("rDMG", RpcTarget.All, tempHP, tempDMG, tempTarget, tempDamager);
            }
        }
    }

    /// <summary>
    /// Sets the local slot's animation property "A&lt;slot&gt;" to "idle". For example, slot 4
    /// writes A4 = "idle".
    /// </summary>
    public void getLoot()
    {
      
        var animGo5 = "A" + MenuManager2.myPlace;
        var posChange5 = new ExitGames.Client.Photon.Hashtable { { animGo5, "idle" } };
        PhotonNetwork.CurrentRoom.SetCustomProperties(posChange5);
    }

    /// <summary>
    /// Works as a pair with pookX2. On a "usable" object whose "useGlow" child is inactive, the
    /// Button component is disabled. On any other object, MenuManager2.pookCheck is reset to 0, and
    /// pookX2 reads that value to decide whether to hide the object.
    /// </summary>
    public void pookX()
    {
        if (gameObject.tag == "usable")
        {
            var glow1 = gameObject.transform.Find("useGlow").gameObject;

            if (!glow1.activeSelf)
            {
                var button11 = gameObject.GetComponent<Button>();
                button11.enabled = false;
            }
        }
        else
        {
            MenuManager2.pookCheck = 0;
        }
    }

    /// <summary>
    /// Only objects that are not tagged "usable" are affected. Such an object deactivates itself
    /// while MenuManager2.pookCheck is 0, which is the value pookX leaves behind.
    /// </summary>
    public void pookX2()
    {
        if (gameObject.tag == "usable")
        {
           
        }
        else
        {
            var sound1x = gameObject.GetComponent<AudioSource>();
            if (MenuManager2.pookCheck == 0)
            {
                gameObject.SetActive(false);
                
            }
        }
    }

    /// <summary>
    /// Clears MenuManager2.m1c or m2c depending on the object's name; mob1animX sets it back to 1.
    /// The master client then sends parameters(77 or 88, 1) to all clients. If the name matches
    /// neither mob, the mobNumber left by an earlier call decides what is sent.
    /// </summary>
    public void mob1anim()
    {
        if (gameObject.name == "mob1")
        {
            mobNumber = 1;
            MenuManager2.m1c = 0;
        }
        else
        {
            if (gameObject.name == "mob2")
            {
                mobNumber = 2;
                MenuManager2.m2c = 0;
            }
        }
        if ((PhotonNetwork.IsMasterClient))
        {
            if ((mobNumber == 1))
            {



                tempParameter = 77;
                tValue = 1;
                photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue);
            }
            if ((mobNumber == 2))
            {
                tempParameter = 88;
                tValue = 1;
                photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue);
            }

        }
    }

    public void mob1animX()
    {
        if (gameObject.name == "mob1")
        {
            MenuManager2.m1c = 1;
        }
        else
        {
            if (gameObject.name == "mob2")
            {
                MenuManager2.m2c = 1;
            }
        }
    }

   
    /// <summary>
    /// Each call starts another tenthsecond instance next to the one from Start, because
    /// StartCoroutine does not deduplicate. An object named "666" never triggers the parameters
    /// broadcast. For mob1 and mob2, the broadcast matches mob1anim.
    /// </summary>
    public void mob1born()
    {
        StartCoroutine(tenthsecond());

        if (gameObject.name == "mob1" )

        {
            mobNumber = 1;
        }
        else
        {
            if (gameObject.name == "mob2")
            {
                mobNumber = 2;
            }
        }

        if ((PhotonNetwork.IsMasterClient) && (gameObject.name != "666"))
        {
            if ((mobNumber == 1))
            {



                tempParameter = 77;
                tValue = 1;
                photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue);
            }
            if ((mobNumber == 2))
            {
                tempParameter = 88;
                tValue = 1;
                photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue);
            }

        }
    }

    /// <summary>
    /// Only the master client schedules the respawn, so the room properties are written once per
    /// respawn and not once by every client.
    /// </summary>
    public void mob1respawn()
    {
        if ((PhotonNetwork.IsMasterClient))
        {
            StartCoroutine(mob1respawnC());
        }
    
    }

    /// <summary>
    /// Waits 10 seconds, then writes mobHP01 = 200, the spawnPoint1 position as mobPosX1 and
    /// mobPosY1, and mobA1 = "m1Idle" as four separate room updates. If this object is deactivated
    /// or destroyed during the wait, Unity stops the coroutine and nothing is written.
    /// </summary>
    IEnumerator mob1respawnC()
    {
        yield return new WaitForSeconds(10);
        Vector3 sPoint = newMain.transform.Find("spawnPoint1").gameObject.transform.position;
        mobPosX1 = sPoint.x;
        mobPosY1 = sPoint.y;
        
        var posChange5 = new ExitGames.Client.Photon.Hashtable { { "mobHP01", 200 } };
        PhotonNetwork.CurrentRoom.SetCustomProperties(posChange5);
        var posChange15 = new ExitGames.Client.Photon.Hashtable { { "mobPosX1", mobPosX1 } };
        PhotonNetwork.CurrentRoom.SetCustomProperties(posChange15);
        var posChange25 = new ExitGames.Client.Photon.Hashtable { { "mobPosY1", mobPosY1 } };
        PhotonNetwork.CurrentRoom.SetCustomProperties(posChange25);
        var posChange45 = new ExitGames.Client.Photon.Hashtable { { "mobA1", "m1Idle" } };
        PhotonNetwork.CurrentRoom.SetCustomProperties(posChange45);

    }

    /// <summary>
    /// Tags the child "p1" as "usable", which is the tag that pookX and pookX2 branch on.
    /// </summary>
    public void usageTag()
    {
        var p1 = gameObject.transform.Find("p1").gameObject;
        p1.tag = "usable";
    }

    /// <summary>
    /// Undoes usageTag: the child "p1" is tagged "Untagged" and its "useGlow" child is switched
    /// off.
    /// </summary>
    public void usageTagX()
    {
        var p1 = gameObject.transform.Find("p1").gameObject;
        p1.tag = "Untagged";
        var glow1 = p1.transform.Find("useGlow").gameObject;
        glow1.SetActive(false);
    }

    public void animChange()
    {
        
        // The hashtable is built for every team1 or team2 object, but it is sent only from the
        // object named after the local slot.
        if (gameObject.CompareTag("team1") || (gameObject.CompareTag("team2")))
        {
            string animGo3 = "A" + MenuManager2.myPlace;
            var posChange3 = new ExitGames.Client.Photon.Hashtable { { animGo3, MenuManager2.idleA }};
            if (gameObject.name == "char" + MenuManager2.myPlace) PhotonNetwork.CurrentRoom.SetCustomProperties(posChange3); // the own robot's state only
            
        }
        if (gameObject.name == "buff2")
        {
            gameObject.GetComponent<Animator>().Play("shield");

        }
        if (gameObject.name == "buff2")
        {
            gameObject.GetComponent<Animator>().Play("shield");
        }
    }

    /// <summary>
    /// Dashes the local player's own character 2.5 units in its current facing. The facing is read
    /// by reflection from the static MenuManager2 field D&lt;slot&gt;, and GetValue throws if that
    /// field does not exist. Only the exact values 180, 0, 90 and -90 move the character. For
    /// example, slot 1 facing 90 with X1 = 3.0 sets X1 to 5.5.
    /// </summary>
    public void rush()
    {
        String charX = "char" + MenuManager2.myPlace;
        var chelTarget1 = newMain.transform.Find(charX).gameObject;
        if (gameObject == chelTarget1)
        {
            float powSpeedX = 2.5f;
            string Y = "Y" + MenuManager2.myPlace;
            string X = "X" + MenuManager2.myPlace;
            float posY = (float)PhotonNetwork.CurrentRoom.CustomProperties[Y];
            float posX = (float)PhotonNetwork.CurrentRoom.CustomProperties[X];
            string D = "D" + MenuManager2.myPlace;
            float currentRotation = (float)typeof(MenuManager2).GetField(D).GetValue(null);

            string colCheck = "char" + MenuManager2.myPlace + "/col" + MenuManager2.myPlace;
            // The collider child "char<n>/col<n>" must exist, because .gameObject on a failed Find
            // throws before any movement happens.
            var col1 = newMain.transform.Find(colCheck).gameObject;
            if (currentRotation == 180f)
            {
                var posChange1 = new ExitGames.Client.Photon.Hashtable { { Y, posY + powSpeedX } };
                PhotonNetwork.CurrentRoom.SetCustomProperties(posChange1);
            }
            if (currentRotation == 0f)
            {
                var posChange1 = new ExitGames.Client.Photon.Hashtable { { Y, posY - powSpeedX } };
                PhotonNetwork.CurrentRoom.SetCustomProperties(posChange1);
            }
            if (currentRotation == 90f)
            {
                var posChange1 = new ExitGames.Client.Photon.Hashtable { { X, posX + powSpeedX } };
                PhotonNetwork.CurrentRoom.SetCustomProperties(posChange1);
            }
            if (currentRotation == -90f)
            {
                var posChange1 = new ExitGames.Client.Photon.Hashtable { { X, posX - powSpeedX } };
                PhotonNetwork.CurrentRoom.SetCustomProperties(posChange1);
            }
        }

    }

    /// <summary>
    /// Ends the dash, but only on the local player's own character. It restores the slot's idle
    /// animation from MenuManager2.idleA, clears skillStop and targetCheck, and calls an RPC whose
    /// name is built from the slot, for example "rushOff3" for slot 3, on all clients.
    /// </summary>
    public void rushX()
    {
        var ownChar = newMain.transform.Find("char"+ MenuManager2.myPlace).gameObject;

        if (gameObject == ownChar)

        {
            

            var animGo22 = "A" + MenuManager2.myPlace;
            var posChange22 = new ExitGames.Client.Photon.Hashtable { { animGo22, MenuManager2.idleA } };
            PhotonNetwork.CurrentRoom.SetCustomProperties(posChange22);
            MenuManager2.skillStop = 0;
            photonView.RPC("rushOff" + MenuManager2.myPlace, RpcTarget.All);
            MenuManager2.targetCheck = 0;
            var front1 = newMain.transform.Find("char" + MenuManager2.myPlace).gameObject;
            var front2 = front1.transform.Find("front sight").gameObject;
            var myTarget = MenuManager2.myChar;
            

        }
    }

}
