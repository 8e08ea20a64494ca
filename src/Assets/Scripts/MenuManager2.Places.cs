/*
 * Handles a player taking one of six seats in a Photon room and keeps per-seat state in step
 * across clients. A PlaceChoiceN button handler claims seat N only while no seat is held, the seat
 * is free and coin is 0, then starts placecC, which sends name, legs, facing, position and HP to
 * every client through RPCs, and placecCx, which sets coin to 1 and clears the seat's buff. The
 * [PunRPC] handlers write incoming values into numbered per-seat fields. Other coroutines reset
 * mobs after a delay through room custom properties, refresh the skill bar and show the rage
 * score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using System.Linq;
using Photon.Chat;

public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Ten seconds after being started, puts mob 1 back at its spawn point and republishes its
    /// state as room custom properties: HP 200, the X position of the spawnPoint1 child of newMain,
    /// and the idle animation name. Each property goes out in its own SetCustomProperties call.
    /// respCheck1 returns to 0 and the first loot box animator is set to its off state.
    /// </summary>
    IEnumerator mob1respawnC()
    {
        yield return new WaitForSeconds(10);
        mob1.transform.position = spawnPoint1.transform.position;
        mobPosX1 = newMain.transform.Find("spawnPoint1").gameObject.transform.position.x;
        ExitGames.Client.Photon.Hashtable mobHP = new ExitGames.Client.Photon.Hashtable();
        mobHP["mobHP01"] = 200;
        PhotonNetwork.CurrentRoom.SetCustomProperties(mobHP);
        ExitGames.Client.Photon.Hashtable mobPos = new ExitGames.Client.Photon.Hashtable();
        mobPos["mobPosX1"] = mobPosX1;
        PhotonNetwork.CurrentRoom.SetCustomProperties(mobPos);
        ExitGames.Client.Photon.Hashtable mobDeath = new ExitGames.Client.Photon.Hashtable();
        mobDeath["mobA1"] = "m1Idle";
        PhotonNetwork.CurrentRoom.SetCustomProperties(mobDeath);
        respCheck1 = 0;
        newMain.transform.Find("lootBox1").gameObject.GetComponent<Animator>().Play("lootBoxOff");
    }

    /// <summary>
    /// Same reset as mob1respawnC but for mob 2, and it also publishes the Y position of
    /// spawnPoint2, so mob 2 gets the keys mobHP02, mobPosX2 and mobPosY2 plus its animation key
    /// mobA2.
    /// </summary>
    IEnumerator mob2respawnC()
    {
        yield return new WaitForSeconds(10);
        mob2.transform.position = spawnPoint2.transform.position;
        Vector3 position = newMain.transform.Find("spawnPoint2").gameObject.transform.position;
        Debug.Log("rrrrrrrrrrrrrrr ");
        mobPosX2 = position.x;
        mobPosY2 = position.y;
        ExitGames.Client.Photon.Hashtable mobHP = new ExitGames.Client.Photon.Hashtable();
        mobHP["mobHP02"] = 200;
        PhotonNetwork.CurrentRoom.SetCustomProperties(mobHP);
        ExitGames.Client.Photon.Hashtable mobPosX = new ExitGames.Client.Photon.Hashtable();
        mobPosX["mobPosX2"] = mobPosX2;
        PhotonNetwork.CurrentRoom.SetCustomProperties(mobPosX);
        ExitGames.Client.Photon.Hashtable mobPosY = new ExitGames.Client.Photon.Hashtable();
        mobPosY["mobPosY2"] = mobPosY2;
        PhotonNetwork.CurrentRoom.SetCustomProperties(mobPosY);
        ExitGames.Client.Photon.Hashtable mobDeath = new ExitGames.Client.Photon.Hashtable();
        mobDeath["mobA2"] = "m1Idle";
        PhotonNetwork.CurrentRoom.SetCustomProperties(mobDeath);
        respCheck2 = 0;
        newMain.transform.Find("lootBox2").gameObject.GetComponent<Animator>().Play("lootBoxOff");
    }

    /// <summary>
    /// Hides the useLine marker on the HP bar numbered by myPlace half a second after being
    /// started; placecC is where that marker is turned on.
    /// </summary>
    IEnumerator useLineOff()
    {
        yield return new WaitForSeconds(0.5f);
        ui.transform.Find("hpBar" + myPlace).gameObject.transform.Find("useLine").gameObject.SetActive(false);
    }

    /// <summary>
    /// Public entry point that only starts the Ldescs coroutine, the same one each seat handler
    /// starts after claiming a seat.
    /// </summary>
    public void iconsChanger()
    {
        StartCoroutine(Ldescs());
    }

    /// <summary>
    /// Claims seat 1 for the local player. The guard passes only while no seat is held (myPlace 0),
    /// no character has been announced for seat 1 (char1 is 0; the names RPC sets it and exitrpc
    /// clears it) and coin is still 0; placecCx sets coin to 1, so a later click is refused. Seats
    /// 1 to 3 are team 1 and seats 4 to 6 are team 2. PlaceChoice2 to PlaceChoice6 follow the same
    /// steps with their own seat number, team and hp field.
    /// </summary>
    public void PlaceChoice1()
    {
        if (myPlace == 0 && char1 == 0 && coin == 0)
        {
            // Hides every seat button, the lose screen and the seat arrows once a seat has been
            // taken.
            masageCheck = 0;
            StartCoroutine(TypeText());
            place1.SetActive(false);
            place2.SetActive(false);
            place3.SetActive(false);
            place4.SetActive(false);
            place5.SetActive(false);
            place6.SetActive(false);
            LoseScreen.SetActive(false);
            placeArrows.SetActive(false);
            // myPlace has to be set before the lines below, since the front sight path, the room
            // property keys and myColl are all built from it.
            myPlace = 1;
            team = 1;
            string front = "char" + myPlace + "/front sight";
            newMain.transform.Find(front).gameObject.SetActive(true);
            // Equipment choices are read back through LoadScore2 each time a seat is taken.
            myWeapon = LoadScore2("myWeapon");
            myBody = LoadScore2("myBody");
            myHead = LoadScore2("myHead");
            myHands = LoadScore2("myHands");
            StartCoroutine(useX());
            // Publishes the idle and legs animation values as room custom properties under keys
            // numbered by seat, e.g. A1 and move1 for seat 1.
            ExitGames.Client.Photon.Hashtable idleAx = new ExitGames.Client.Photon.Hashtable();
            idleAx["A" + myPlace] = idleA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(idleAx);
            ExitGames.Client.Photon.Hashtable legsAx = new ExitGames.Client.Photon.Hashtable();
            legsAx["move" + myPlace] = legsxA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(legsAx);
            StartCoroutine(Ldescs());
            GameObject character = newMain.transform.Find("char" + myPlace).gameObject;
            myColl = character.GetComponent<CapsuleCollider2D>();
            // Local HP for the seat starts at initialHP; placecC then sends myMaxHP and myHP to
            // all clients through HPreg.
            hp1 = initialHP;


            // placecC does the network announcement and placecCx sets coin and clears the seat's
            // buff; both yield once before their first step.
            StartCoroutine(placecC());
            StartCoroutine(placecCx());
        }
    }

    /// <summary>
    /// Claims seat 2 for team 1 under the same guard and steps as PlaceChoice1, setting hp2.
    /// </summary>
    public void PlaceChoice2()
    {
        if (myPlace == 0 && char2 == 0 && coin == 0)
        {
            masageCheck = 0;
            StartCoroutine(TypeText());
            place1.SetActive(false);
            place2.SetActive(false);
            place3.SetActive(false);
            place4.SetActive(false);
            place5.SetActive(false);
            place6.SetActive(false);
            LoseScreen.SetActive(false);
            placeArrows.SetActive(false);
            myPlace = 2;
            team = 1;
            string front = "char" + myPlace + "/front sight";
            newMain.transform.Find(front).gameObject.SetActive(true);
            myWeapon = LoadScore2("myWeapon");
            myBody = LoadScore2("myBody");
            myHead = LoadScore2("myHead");
            myHands = LoadScore2("myHands");
            StartCoroutine(useX());
            ExitGames.Client.Photon.Hashtable idleAx = new ExitGames.Client.Photon.Hashtable();
            idleAx["A" + myPlace] = idleA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(idleAx);
            ExitGames.Client.Photon.Hashtable legsAx = new ExitGames.Client.Photon.Hashtable();
            legsAx["move" + myPlace] = legsxA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(legsAx);
            StartCoroutine(Ldescs());
            GameObject character = newMain.transform.Find("char" + myPlace).gameObject;
            myColl = character.GetComponent<CapsuleCollider2D>();
            hp2 = initialHP;


            StartCoroutine(placecC());
            StartCoroutine(placecCx());
        }
    }

    /// <summary>
    /// Claims seat 3, the last team 1 seat, under the same guard and steps as PlaceChoice1, setting
    /// hp3.
    /// </summary>
    public void PlaceChoice3()
    {
        if (myPlace == 0 && char3 == 0 && coin == 0)
        {
            masageCheck = 0;
            StartCoroutine(TypeText());
            place1.SetActive(false);
            place2.SetActive(false);
            place3.SetActive(false);
            place4.SetActive(false);
            place5.SetActive(false);
            place6.SetActive(false);
            LoseScreen.SetActive(false);
            placeArrows.SetActive(false);
            myPlace = 3;
            team = 1;
            string front = "char" + myPlace + "/front sight";
            newMain.transform.Find(front).gameObject.SetActive(true);
            myWeapon = LoadScore2("myWeapon");
            myBody = LoadScore2("myBody");
            myHead = LoadScore2("myHead");
            myHands = LoadScore2("myHands");
            StartCoroutine(useX());
            ExitGames.Client.Photon.Hashtable idleAx = new ExitGames.Client.Photon.Hashtable();
            idleAx["A" + myPlace] = idleA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(idleAx);
            ExitGames.Client.Photon.Hashtable legsAx = new ExitGames.Client.Photon.Hashtable();
            legsAx["move" + myPlace] = legsxA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(legsAx);
            StartCoroutine(Ldescs());
            GameObject character = newMain.transform.Find("char" + myPlace).gameObject;
            myColl = character.GetComponent<CapsuleCollider2D>();
            hp3 = initialHP;

            StartCoroutine(placecC());
            StartCoroutine(placecCx());
        }
    }

    /// <summary>
    /// Claims seat 4, the first team 2 seat. Besides the steps of PlaceChoice1 it moves dialogue
    /// frame 1 to the position of dialogue frame 2, which the handlers for seats 5 and 6 do as
    /// well.
    /// </summary>
    public void PlaceChoice4()
    {
        if (myPlace == 0 && char4 == 0 && coin == 0)
        {
            masageCheck = 0;
            StartCoroutine(TypeText());
            place1.SetActive(false);
            place2.SetActive(false);
            place3.SetActive(false);
            place4.SetActive(false);
            place5.SetActive(false);
            place6.SetActive(false);
            LoseScreen.SetActive(false);
            placeArrows.SetActive(false);
            myPlace = 4;
            team = 2;
            string front = "char" + myPlace + "/front sight";
            newMain.transform.Find(front).gameObject.SetActive(true);
            myWeapon = LoadScore2("myWeapon");
            myBody = LoadScore2("myBody");
            myHead = LoadScore2("myHead");
            myHands = LoadScore2("myHands");
            StartCoroutine(useX());
            ExitGames.Client.Photon.Hashtable idleAx = new ExitGames.Client.Photon.Hashtable();
            idleAx["A" + myPlace] = idleA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(idleAx);
            ExitGames.Client.Photon.Hashtable legsAx = new ExitGames.Client.Photon.Hashtable();
            legsAx["move" + myPlace] = legsxA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(legsAx);
            StartCoroutine(Ldescs());
            GameObject character = newMain.transform.Find("char" + myPlace).gameObject;
            myColl = character.GetComponent<CapsuleCollider2D>();
            // Only the team 2 handlers make this move: dialogue frame 1 takes the position of
            // dialogue frame 2.
            GameObject dialogueFrame1 = newMain.transform.Find("dialogue frame 1").gameObject;
            GameObject dialogueFrame2 = newMain.transform.Find("dialogue frame 2").gameObject;
            dialogueFrame1.transform.position = dialogueFrame2.transform.position;
            hp4 = initialHP;

            StartCoroutine(placecC());
            StartCoroutine(placecCx());
        }
    }

    /// <summary>
    /// Claims seat 5 for team 2 with the same steps as PlaceChoice4, setting hp5.
    /// </summary>
    public void PlaceChoice5()
    {
        if (myPlace == 0 && char5 == 0 && coin == 0)
        {
            masageCheck = 0;
            StartCoroutine(TypeText());
            place1.SetActive(false);
            place2.SetActive(false);
            place3.SetActive(false);
            place4.SetActive(false);
            place5.SetActive(false);
            place6.SetActive(false);
            LoseScreen.SetActive(false);
            placeArrows.SetActive(false);
            myPlace = 5;
            team = 2;
            string front = "char" + myPlace + "/front sight";
            newMain.transform.Find(front).gameObject.SetActive(true);
            myWeapon = LoadScore2("myWeapon");
            myBody = LoadScore2("myBody");
            myHead = LoadScore2("myHead");
            myHands = LoadScore2("myHands");
            StartCoroutine(useX());
            ExitGames.Client.Photon.Hashtable idleAx = new ExitGames.Client.Photon.Hashtable();
            idleAx["A" + myPlace] = idleA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(idleAx);
            ExitGames.Client.Photon.Hashtable legsAx = new ExitGames.Client.Photon.Hashtable();
            legsAx["move" + myPlace] = legsxA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(legsAx);
            StartCoroutine(Ldescs());
            GameObject character = newMain.transform.Find("char" + myPlace).gameObject;
            myColl = character.GetComponent<CapsuleCollider2D>();
            GameObject dialogueFrame1 = newMain.transform.Find("dialogue frame 1").gameObject;
            GameObject dialogueFrame2 = newMain.transform.Find("dialogue frame 2").gameObject;
            dialogueFrame1.transform.position = dialogueFrame2.transform.position;
            hp5 = initialHP;

            StartCoroutine(placecC());
            StartCoroutine(placecCx());
        }
    }

    /// <summary>
    /// Claims seat 6 for team 2 with the same steps as PlaceChoice4, setting hp6.
    /// </summary>
    public void PlaceChoice6()
    {
        if (myPlace == 0 && char6 == 0 && coin == 0)
        {
            masageCheck = 0;
            StartCoroutine(TypeText());
            place1.SetActive(false);
            place2.SetActive(false);
            place3.SetActive(false);
            place4.SetActive(false);
            place5.SetActive(false);
            place6.SetActive(false);
            LoseScreen.SetActive(false);
            placeArrows.SetActive(false);
            myPlace = 6;
            team = 2;
            string front = "char" + myPlace + "/front sight";
            newMain.transform.Find(front).gameObject.SetActive(true);
            myWeapon = LoadScore2("myWeapon");
            myBody = LoadScore2("myBody");
            myHead = LoadScore2("myHead");
            myHands = LoadScore2("myHands");
            StartCoroutine(useX());
            ExitGames.Client.Photon.Hashtable idleAx = new ExitGames.Client.Photon.Hashtable();
            idleAx["A" + myPlace] = idleA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(idleAx);
            ExitGames.Client.Photon.Hashtable legsAx = new ExitGames.Client.Photon.Hashtable();
            legsAx["move" + myPlace] = legsxA;
            PhotonNetwork.CurrentRoom.SetCustomProperties(legsAx);
            StartCoroutine(Ldescs());
            GameObject character = newMain.transform.Find("char" + myPlace).gameObject;
            myColl = character.GetComponent<CapsuleCollider2D>();
            GameObject dialogueFrame1 = newMain.transform.Find("dialogue frame 1").gameObject;
            GameObject dialogueFrame2 = newMain.transform.Find("dialogue frame 2").gameObject;
            dialogueFrame1.transform.position = dialogueFrame2.transform.position;
            hp6 = initialHP;

            StartCoroutine(placecC());
            StartCoroutine(placecCx());
        }
    }

    /// <summary>
    /// Announces the newly taken seat to every client. The scratch fields tempN, tempMe,
    /// tempParameter, tValue, tempHPreg and tempMaxHP are overwritten just before each RPC, so each
    /// call sends the values set on the lines above it. The order is names and legs, a one-second
    /// wait, the vBox state, host data if this client is master, position and facing, max HP then
    /// HP, names and legs again, and on the master the two mob animation names.
    /// </summary>
    IEnumerator placecC()
    {
        // WaitForSeconds(0) still yields, so the rest runs on a later frame rather than inside the
        // button click.
        yield return new WaitForSeconds(0);

        // limX is a 0 or 1 flag sent with the name: any positive limites gives 1, zero or negative
        // gives 0. Each receiver stores it as limitesN for the sender's seat.
        if (limites > 0)
        {
            limX = 1;
        }
        else
        {
            limX = 0;
        }

        Nickname = LoadScore("ScoreNick");
        tempN = Nickname;
        tempMe = myPlace;
        tempParameter = myChar;
        // names updates the nickname labels on all clients and records myChar in charN, which the
        // PlaceChoiceN guards read as the seat being taken.
        photonView.RPC("names", RpcTarget.All, tempN, tempMe, tempParameter, limX);
        tempMe = myPlace;
        tempParameter = 0;
        tempN = legsxA;
        photonView.RPC("legs", RpcTarget.All, tempMe, tempParameter, tempN);
        yield return new WaitForSeconds(1);

        if (vBoxCheckX != 2)
        {
            tempMe = myPlace;
            // Reads by reflection the public static field named vBoxCheck plus the seat number,
            // e.g. vBoxCheck3 for seat 3, and casts it to int; GetValue(null) reads a static
            // field. This step is skipped when vBoxCheckX is 2.
            tempParameter = (int)typeof(MenuManager2).GetField("vBoxCheck" + myPlace).GetValue(null);
            photonView.RPC("MyVbox", RpcTarget.All, tempMe, tempParameter);
        }

        if (PhotonNetwork.IsMasterClient)
        {
            yield return new WaitForSeconds(0.1f);
            tempMe = myPlace;
            // Only the master client sends iHost with its seat, then MyVbox with seat number 7
            // carrying vBoxCheckX instead of a player's value, then vBox with vBoxCheckT.
            photonView.RPC("iHost", RpcTarget.All, tempMe);
            yield return new WaitForSeconds(0.1f);
            tempMe = 7;
            tempParameter = vBoxCheckX;
            photonView.RPC("MyVbox", RpcTarget.All, tempMe, tempParameter);
            yield return new WaitForSeconds(0.1f);
            tempMe = vBoxCheckT;
            photonView.RPC("vBox", RpcTarget.All, tempMe);
        }

        // Shows the useLine marker on the local seat's HP bar; useLineOff hides it again half a
        // second after it is started.
        ui.transform.Find("hpBar" + myPlace + "/useLine").gameObject.SetActive(true);
        // Reads the static field X plus the seat number by reflection and sends it through an RPC
        // whose name is also built from the seat, position1 for seat 1 and so on, taking one
        // float.
        tempX = (float)typeof(MenuManager2).GetField("X" + myPlace).GetValue(null);
        photonView.RPC("position" + myPlace, RpcTarget.All, tempX);

        // Facing is sent as a code rather than an angle: a D field of exactly 0 gives 1 and any
        // other value gives 2, and the parameters RPC with code 5 turns 1 into 0 degrees and 2
        // into 180 degrees. So D2 = 180 goes out as 2 and arrives as 180 on every client, and any
        // nonzero angle other than 180 also arrives as 180.
        if ((float)typeof(MenuManager2).GetField("D" + myPlace).GetValue(null) == 0)
        {
            tValue = 1;
        }
        else
        {
            tValue = 2;
        }

        tempParameter = 5;
        tempMe = myPlace;
        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
        yield return new WaitForSeconds(0.1f);
        tempMe = myPlace;
        tempHPreg = 0;
        tempMaxHP = myMaxHP;
        // HPreg treats 0 as leave unchanged, so max HP and current HP go out in two calls, each
        // with the other value zeroed: first (seat, 0, myMaxHP), then (seat, myHP, 0).
        photonView.RPC("HPreg", RpcTarget.All, tempMe, tempHPreg, tempMaxHP);
        yield return new WaitForSeconds(0.1f);
        tempMe = myPlace;
        tempMaxHP = 0;
        tempHPreg = myHP;
        photonView.RPC("HPreg", RpcTarget.All, tempMe, tempHPreg, tempMaxHP);
        yield return new WaitForSeconds(0.1f);
        tempN = Nickname;
        tempMe = myPlace;
        tempParameter = myChar;
        photonView.RPC("names", RpcTarget.All, tempN, tempMe, tempParameter, limX);
        tempMe = myPlace;
        tempParameter = 0;
        tempN = legsxA;
        photonView.RPC("legs", RpcTarget.All, tempMe, tempParameter, tempN);

        // The master sends the current animation names of mob 1 and mob 2, tagged 1 and 2, to all
        // clients through the mobs RPC.
        if (PhotonNetwork.IsMasterClient)
        {
            tValue = 1;
            tempN = mobA1;
            photonView.RPC("mobs", RpcTarget.All, tValue, tempN);
            tValue = 2;
            tempN = mobA2;
            photonView.RPC("mobs", RpcTarget.All, tValue, tempN);
        }
    }

    /// <summary>
    /// Runs alongside placecC: sets coin to 1, which closes the PlaceChoiceN guard, and sends
    /// parameters code 6 with value 0 so every client sets this seat's buff field to 0.
    /// </summary>
    IEnumerator placecCx()
    {
        yield return new WaitForSeconds(0);
        coin = 1;
        tempParameter = 6;
        tempMe = myPlace;
        tValue = 0;
        photonView.RPC("parameters", RpcTarget.All, tempParameter, tValue, tempMe);
    }

    /// <summary>
    /// Rebuilds the skill bar with skills 1 to 3 shown and 4 and 5 hidden. The skill1 shadow is
    /// updated only when the current target is not on the player's own team (seats 1 to 3 for team
    /// 1, 4 to 6 for team 2); then it is shown while cooldown1 is 1 or more and hidden below 1, and
    /// otherwise it keeps its state. Skill 2 always gets the mainAttackB sprite; skills 1 and 3 get
    /// sprites by myChar 1, 2 or 3, and any other myChar leaves them unchanged.
    /// </summary>
    IEnumerator skillsRefresh()
    {
        yield return new WaitForSeconds(0);
        GameObject skill1x = skills.transform.Find("skill1").gameObject;
        skill1x.SetActive(true);
        GameObject skill2x = skills.transform.Find("skill2").gameObject;
        skill2x.SetActive(true);
        GameObject skill3x = skills.transform.Find("skill3").gameObject;
        skill3x.SetActive(true);
        skills.transform.Find("skill4").gameObject.SetActive(false);
        skills.transform.Find("skill5").gameObject.SetActive(false);
        skills.SetActive(true);

        if (team == 1)
        {
            if (target != 1 && target != 2 && target != 3)
            {
                if (cooldown1 < 1)
                {
                    skills.transform.Find("skill1/shadow").gameObject.SetActive(false);
                }
                else
                {
                    skills.transform.Find("skill1/shadow").gameObject.SetActive(true);
                }
            }
        }

        if (team == 2)
        {
            if (target != 4 && target != 5 && target != 6)
            {
                if (cooldown1 < 1)
                {
                    skills.transform.Find("skill1/shadow").gameObject.SetActive(false);
                }
                else
                {
                    skills.transform.Find("skill1/shadow").gameObject.SetActive(true);
                }
            }
        }

        skill2x.GetComponent<Image>().sprite = Resources.Load<Sprite>("mainAttackB");

        if (myChar == 1)
        {
            skill1x.GetComponent<Image>().sprite = Resources.Load<Sprite>("shootB");
            skill3x.GetComponent<Image>().sprite = Resources.Load<Sprite>("bounB");
        }

        if (myChar == 2)
        {
            skill1x.GetComponent<Image>().sprite = Resources.Load<Sprite>("sawB");
            skill3x.GetComponent<Image>().sprite = Resources.Load<Sprite>("saw2B");
        }

        if (myChar == 3)
        {
            skill1x.GetComponent<Image>().sprite = Resources.Load<Sprite>("dropB");
            skill3x.GetComponent<Image>().sprite = Resources.Load<Sprite>("debuffB");
        }
    }

    /// <summary>
    /// Ten seconds after being started, writes the stationA1 room property back to the string
    /// station.
    /// </summary>
    IEnumerator station1C()
    {
        yield return new WaitForSeconds(10);
        ExitGames.Client.Photon.Hashtable stationAx = new ExitGames.Client.Photon.Hashtable();
        stationAx["stationA1"] = "station";
        PhotonNetwork.CurrentRoom.SetCustomProperties(stationAx);
    }

    /// <summary>
    /// Shows skill1B again half a second after being started.
    /// </summary>
    IEnumerator skill1V()
    {
        yield return new WaitForSeconds(0.5f);
        skill1B.SetActive(true);
    }

    /// <summary>
    /// Plays sound s1 through addSoundxC, then after 0.3 seconds shows the rage label for the local
    /// seat, rageS1 to rageS6, with rageTemp as its text. With myPlace outside 1 to 6 no label is
    /// shown.
    /// </summary>
    IEnumerator rageScore()
    {
        soundX = "s" + 1;
        StartCoroutine(addSoundxC());
        yield return new WaitForSeconds(0.3f);

        if (myPlace == 1)
        {
            rageS1.SetActive(true);
            rageS1.GetComponentInChildren<Text>().text = rageTemp + "";
        }

        if (myPlace == 2)
        {
            rageS2.SetActive(true);
            rageS2.GetComponentInChildren<Text>().text = rageTemp + "";
        }

        if (myPlace == 3)
        {
            rageS3.SetActive(true);
            rageS3.GetComponentInChildren<Text>().text = rageTemp + "";
        }

        if (myPlace == 4)
        {
            rageS4.SetActive(true);
            rageS4.GetComponentInChildren<Text>().text = rageTemp + "";
        }

        if (myPlace == 5)
        {
            rageS5.SetActive(true);
            rageS5.GetComponentInChildren<Text>().text = rageTemp + "";
        }

        if (myPlace == 6)
        {
            rageS6.SetActive(true);
            rageS6.GetComponentInChildren<Text>().text = rageTemp + "";
        }
    }

    /// <summary>
    /// Stores a seat's HP and max HP on every client. A zero argument means leave that field alone,
    /// which lets one call set only HP or only max HP; e.g. HPreg(4, 0, 300) sets maxHp4 to 300 and
    /// leaves hp4 as it was. Seats outside 1 to 6 change nothing.
    /// </summary>
    [PunRPC]
    void HPreg(int tempMe, int tempHPreg, int tempMaxHP)
    {
        if (tempHPreg != 0)
        {
            if (tempMe == 1)
            {
                hp1 = tempHPreg;
            }

            if (tempMe == 2)
            {
                hp2 = tempHPreg;
            }

            if (tempMe == 3)
            {
                hp3 = tempHPreg;
            }

            if (tempMe == 4)
            {
                hp4 = tempHPreg;
            }

            if (tempMe == 5)
            {
                hp5 = tempHPreg;
            }

            if (tempMe == 6)
            {
                hp6 = tempHPreg;
            }
        }

        if (tempMaxHP != 0)
        {
            if (tempMe == 1)
            {
                maxHp1 = tempMaxHP;
            }

            if (tempMe == 2)
            {
                maxHp2 = tempMaxHP;
            }

            if (tempMe == 3)
            {
                maxHp3 = tempMaxHP;
            }

            if (tempMe == 4)
            {
                maxHp4 = tempMaxHP;
            }

            if (tempMe == 5)
            {
                maxHp5 = tempMaxHP;
            }

            if (tempMe == 6)
            {
                maxHp6 = tempMaxHP;
            }
        }
    }

    /// <summary>
    /// Sets one value chosen by a code: 3 and 4 store tValue in m1t and m2t; 5 turns facing code 1
    /// or 2 into 0 or 180 degrees and stores it in D1 to D6 by seat; 6 stores tValue as the seat's
    /// buff; 77 and 88 map values 1 to 4 to the idle, death, move and attack animation names of mob
    /// 1 and mob 2. Other codes change nothing.
    /// </summary>
    [PunRPC]
    void parameters(int tempParameter, int tValue, int tempMe)
    {
        if (tempParameter == 3)
        {
            m1t = tValue;
        }

        if (tempParameter == 4)
        {
            m2t = tValue;
        }

        // fValue is a field, so a tValue other than 1 or 2 writes whatever angle was last stored
        // there into the seat's D field.
        if (tempParameter == 5)
        {
            if (tValue == 1)
            {
                fValue = 0.00f;
            }

            if (tValue == 2)
            {
                fValue = 180.00f;
            }

            if (tempMe == 1)
            {
                D1 = fValue;
            }

            if (tempMe == 2)
            {
                D2 = fValue;
            }

            if (tempMe == 3)
            {
                D3 = fValue;
            }

            if (tempMe == 4)
            {
                D4 = fValue;
            }

            if (tempMe == 5)
            {
                D5 = fValue;
            }

            if (tempMe == 6)
            {
                D6 = fValue;
            }
        }

        if (tempParameter == 6)
        {
            if (tempMe == 1)
            {
                buff1 = tValue;
            }

            if (tempMe == 2)
            {
                buff2 = tValue;
            }

            if (tempMe == 3)
            {
                buff3 = tValue;
            }

            if (tempMe == 4)
            {
                buff4 = tValue;
            }

            if (tempMe == 5)
            {
                buff5 = tValue;
            }

            if (tempMe == 6)
            {
                buff6 = tValue;
            }
        }

        // The seat argument is not used for codes 77 and 88; a tValue outside 1 to 4 leaves the
        // mob animation name unchanged.
        if (tempParameter == 77)
        {
            if (tValue == 1)
            {
                mobA1 = "m1Idle";
            }

            if (tValue == 2)
            {
                mobA1 = "m1Death";
            }

            if (tValue == 3)
            {
                mobA1 = "m1Move";
            }

            if (tValue == 4)
            {
                mobA1 = "m1Attack";
            }
        }

        if (tempParameter == 88)
        {
            if (tValue == 1)
            {
                mobA2 = "m1Idle";
            }

            if (tValue == 2)
            {
                mobA2 = "m1Death";
            }

            if (tValue == 3)
            {
                mobA2 = "m1Move";
            }

            if (tValue == 4)
            {
                mobA2 = "m1Attack";
            }
        }
    }

    /// <summary>
    /// Moves the child of newMain named point plus tValue to the given x and y, with z set to 0.
    /// </summary>
    [PunRPC]
    void toxicB(float toxicBx, float toxicBy, int tValue)
    {
        Vector3 position = new Vector3(toxicBx, toxicBy, 0);
        newMain.transform.Find("point" + tValue).gameObject.transform.position = position;
    }

    /// <summary>
    /// Runs on every client when a seat is announced. Labels the seat's name on both its form and
    /// its HP bar: one color when the seat is the local player's own, another for seats 1 to 3 and
    /// a third for seats 4 to 6. It then stores the character number in charN, which the
    /// PlaceChoiceN guards treat as taken when nonzero, and the limit flag in limitesN.
    /// </summary>
    [PunRPC]
    void names(string tempN, int tempMe, int tempParameter, int limX)
    {
        GameObject nick1 = ui.transform.Find("form" + tempMe + "/Name").gameObject;
        GameObject nick2 = ui.transform.Find("hpBar" + tempMe + "/Name").gameObject;
        Text nickName1 = nick1.GetComponentInChildren<Text>();
        Text nickName2 = nick2.GetComponentInChildren<Text>();

        if (myPlace == tempMe)
        {
            nickName2.text = "<color=#FAF7FC>" + tempN + "</color>";
            nickName1.text = "<color=#FAF7FC>" + tempN + "</color>";
        }
        else
        {
            if (tempMe < 4)
            {
                nickName2.text = "<color=#6EFFCF>" + tempN + "</color>";
                nickName1.text = "<color=#6EFFCF>" + tempN + "</color>";
            }
            else
            {
                nickName2.text = "<color=#B073FF>" + tempN + "</color>";
                nickName1.text = "<color=#B073FF>" + tempN + "</color>";
            }
        }

        if (tempMe == 1)
        {
            char1 = tempParameter;
            limites1 = limX;
        }

        if (tempMe == 2)
        {
            char2 = tempParameter;
            limites2 = limX;
        }

        if (tempMe == 3)
        {
            char3 = tempParameter;
            limites3 = limX;
        }

        if (tempMe == 4)
        {
            char4 = tempParameter;
            limites4 = limX;
        }

        if (tempMe == 5)
        {
            char5 = tempParameter;
            limites5 = limX;
        }

        if (tempMe == 6)
        {
            char6 = tempParameter;
            limites6 = limX;
        }

        // A client that has not taken a seat yet also moves both mobs to the synced X values
        // mobPosX1 and mobPosX2, keeping their current Y.
        if (myPlace == 0)
        {
            Vector3 position1 = new Vector3(mobPosX1, mob1.transform.position.y, 0);
            mob1.transform.position = position1;
            Vector3 position2 = new Vector3(mobPosX2, mob2.transform.position.y, 0);
            mob2.transform.position = position2;
        }
    }

    /// <summary>
    /// Sets charN back to 0 for the given seat on every client, so that seat passes the
    /// PlaceChoiceN guard again.
    /// </summary>
    [PunRPC]
    void exitrpc(int tempMe, int tempParameter)
    {
        if (tempMe == 1)
        {
            char1 = 0;
        }

        if (tempMe == 2)
        {
            char2 = 0;
        }

        if (tempMe == 3)
        {
            char3 = 0;
        }

        if (tempMe == 4)
        {
            char4 = 0;
        }

        if (tempMe == 5)
        {
            char5 = 0;
        }

        if (tempMe == 6)
        {
            char6 = 0;
        }
    }

    /// <summary>
    /// Copies the given value into both discN and discNx for the seat; seats outside 1 to 6 change
    /// nothing.
    /// </summary>
    [PunRPC]
    void disc(int tempMe, int tempParameter)
    {
        if (tempMe == 1)
        {
            disc1 = tempParameter;
            disc1x = tempParameter;
        }

        if (tempMe == 2)
        {
            disc2 = tempParameter;
            disc2x = tempParameter;
        }

        if (tempMe == 3)
        {
            disc3 = tempParameter;
            disc3x = tempParameter;
        }

        if (tempMe == 4)
        {
            disc4 = tempParameter;
            disc4x = tempParameter;
        }

        if (tempMe == 5)
        {
            disc5 = tempParameter;
            disc5x = tempParameter;
        }

        if (tempMe == 6)
        {
            disc6 = tempParameter;
            disc6x = tempParameter;
        }
    }
}
