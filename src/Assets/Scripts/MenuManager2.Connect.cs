/*
 * Handles the matchmaking side of the menu. NickC reads the opponent's name, avatar and robot
 * variant from the Photon room's custom properties, fills both name labels, and then swaps
 * SpriteRenderer sprites part by part, first on the opponent's figure and then on the local one.
 * PlayerCheck decides which side is local: 1 puts the local player on Player1, 2 on Player2.
 * Nickname entry stores the confirmed name under "ScoreNick", and NickC later reads it back from
 * there. Connect is gated on a version match and starts the play animations. GameStart creates or
 * joins a room after fixed delays, depending on player0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Firebase;
using Firebase.Auth;
using Firebase.Database;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Runs the match intro. After 0.3 s, and only while LootMaker.menuXgame is 66, it reads the
    /// opponent's data and redraws both robots. Every body part is followed by a 0.1 s wait, so the
    /// sprites change one after another. For PlayerCheck 1, the whole run takes about 0.3 + 0.3 +
    /// 0.7 + 0.7 = 2.0 s.
    /// </summary>
    private IEnumerator NickC()
    {
        yield return new WaitForSeconds(0.3f);
        // Any other menuXgame value ends the coroutine after the first wait, with nothing changed.
        if (LootMaker.menuXgame == 66)
        {
            Debug.Log("nani??");
            // Local is Player1, so the opponent's data comes from the p2 keys and is drawn on
            // Player2.
            if (PlayerCheck == 1)
            {
                // The casts unbox the stored values, so the room must already hold p2Name as a
                // string and p2ava and p2RobotV as ints. A missing key yields null, the int unbox
                // throws, and the coroutine stops there.
                EnemyNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p2Name"];
                ava02 = (int)PhotonNetwork.CurrentRoom.CustomProperties["p2ava"];
                int enemyRobot = (int)PhotonNetwork.CurrentRoom.CustomProperties["p2RobotV"];
                _ = Player2.transform.Find("Char/body").gameObject;
                // The local name comes from the "ScoreNick" entry that NicknameOk saves, not from
                // inputField. A name that was typed but not confirmed is not shown.
                Nickname = LoadScore("ScoreNick");
                NameP1.text = Nickname;
                NameP2.text = EnemyNick;
                yield return new WaitForSeconds(0.3f);
                // A variant of 0 starts a fresh NickC, which reads the properties again 0.3 s
                // later. This run still continues: it matches no variant below, leaves the
                // opponent's sprites as they are and stores 0 in p2RobotV. Only this branch has
                // the retry.
                if (enemyRobot == 0)
                {
                    StartCoroutine(NickC());
                }
                // Variants 1 to 3 each pick a sprite set loaded by name from Resources. Any other
                // value skips every if and keeps the sprite already on the part. For example,
                // variant 2 gives body2, head2, handR2, armR2, handL2 and legs2.
                GameObject body = Player2.transform.Find("Char/body").gameObject;
                if (enemyRobot == 1)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                }
                if (enemyRobot == 2)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                }
                if (enemyRobot == 3)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject head = Player2.transform.Find("Char/head").gameObject;
                if (enemyRobot == 1)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
                }
                if (enemyRobot == 2)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");
                }
                if (enemyRobot == 3)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                }
                yield return new WaitForSeconds(0.1f);
                // The shoulder child holds a hand sprite for variants 2 and 3 but "shoulder-R" for
                // variant 1. The arm is a child of this shoulder.
                GameObject shoulderR = Player2.transform.Find("Char/shoulder R").gameObject;
                if (enemyRobot == 1)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-R");
                }
                if (enemyRobot == 2)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR2");
                }
                if (enemyRobot == 3)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject armR = Player2.transform.Find("Char/shoulder R/arm R").gameObject;
                if (enemyRobot == 1)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2x");
                }
                if (enemyRobot == 2)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2");
                }
                if (enemyRobot == 3)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2xx");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject shoulderL = Player2.transform.Find("Char/shoulder L").gameObject;
                if (enemyRobot == 1)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                }
                if (enemyRobot == 2)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL2");
                }
                if (enemyRobot == 3)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL1");
                }
                yield return new WaitForSeconds(0.1f);
                _ = Player2.transform.Find("Char/shoulder L/arm L").gameObject;
                yield return new WaitForSeconds(0.1f);
                // legs is a direct child of the player object, not of Char like the other parts.
                // Variants 2 and 3 both use legs2.
                GameObject legs = Player2.transform.Find("legs").gameObject;
                if (enemyRobot == 1)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs1");
                }
                if (enemyRobot == 2)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
                }
                if (enemyRobot == 3)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
                }
                yield return new WaitForSeconds(0.1f);
                // p2RobotV keeps the opponent's variant exactly as read, including 0 when the
                // retry above fired.
                p2RobotV = enemyRobot;
                // The local player's own avatar goes on ava1, the Player1 slot. A choice of 1, or
                // any value other than 2 and 3, keeps whatever sprite ava1 already shows.
                if (LootMaker.AvaChoice == 2)
                {
                    ava1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava2");
                }
                if (LootMaker.AvaChoice == 3)
                {
                    ava1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava3");
                }
            }
            // Guest side, the mirror of the branch above. The opponent's data comes from the p1
            // keys and is drawn on Player1, and the names go to the opposite labels. Here the 0.3
            // s wait comes before the labels are set, and a variant of 0 starts no retry.
            if (PlayerCheck == 2)
            {
                EnemyNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p1Name"];
                ava02 = (int)PhotonNetwork.CurrentRoom.CustomProperties["p1ava"];
                int enemyRobot = (int)PhotonNetwork.CurrentRoom.CustomProperties["p1RobotV"];
                _ = Player1.transform.Find("Char/body").gameObject;
                yield return new WaitForSeconds(0.3f);
                Nickname = LoadScore("ScoreNick");
                NameP2.text = Nickname;
                NameP1.text = EnemyNick;
                GameObject body = Player1.transform.Find("Char/body").gameObject;
                if (enemyRobot == 1)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                }
                if (enemyRobot == 2)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                }
                if (enemyRobot == 3)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject head = Player1.transform.Find("Char/head").gameObject;
                if (enemyRobot == 1)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
                }
                if (enemyRobot == 2)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");
                }
                if (enemyRobot == 3)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject shoulderR = Player1.transform.Find("Char/shoulder R").gameObject;
                if (enemyRobot == 1)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-R");
                }
                if (enemyRobot == 2)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR2");
                }
                if (enemyRobot == 3)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject armR = Player1.transform.Find("Char/shoulder R/arm R").gameObject;
                if (enemyRobot == 1)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2x");
                }
                if (enemyRobot == 2)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2");
                }
                if (enemyRobot == 3)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2xx");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject shoulderL = Player1.transform.Find("Char/shoulder L").gameObject;
                if (enemyRobot == 1)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                }
                if (enemyRobot == 2)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL2");
                }
                if (enemyRobot == 3)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL1");
                }
                yield return new WaitForSeconds(0.1f);
                _ = Player1.transform.Find("Char/shoulder L/arm L").gameObject;
                yield return new WaitForSeconds(0.1f);
                GameObject legs = Player1.transform.Find("legs").gameObject;
                if (enemyRobot == 1)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs1");
                }
                if (enemyRobot == 2)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
                }
                if (enemyRobot == 3)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
                }
                yield return new WaitForSeconds(0.1f);
                // On this side p1RobotV holds the opponent's variant, because Player1 is the
                // opponent.
                p1RobotV = enemyRobot;
            }
            // The second pass draws the local robot from LootMaker.chosenRobot0. It runs in the
            // same coroutine, so it starts only after every wait of the opponent pass has elapsed.
            if (PlayerCheck == 1)
            {
                _ = Player1.transform.Find("Char/body").gameObject;
                // The chained assignment stores the choice in both p1RobotV and ownRobot, so
                // p1RobotV now holds the local variant. For example, chosenRobot0 = 3 gives body3,
                // head3, handR3, armR2xx, handL1 and legs2.
                int ownRobot = (p1RobotV = LootMaker.chosenRobot0);
                GameObject body = Player1.transform.Find("Char/body").gameObject;
                if (ownRobot == 1)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                }
                if (ownRobot == 2)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                }
                if (ownRobot == 3)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject head = Player1.transform.Find("Char/head").gameObject;
                if (ownRobot == 1)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
                }
                if (ownRobot == 2)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");
                }
                if (ownRobot == 3)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject shoulderR = Player1.transform.Find("Char/shoulder R").gameObject;
                if (ownRobot == 1)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-R");
                }
                if (ownRobot == 2)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR2");
                }
                if (ownRobot == 3)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject armR = Player1.transform.Find("Char/shoulder R/arm R").gameObject;
                if (ownRobot == 1)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2x");
                }
                if (ownRobot == 2)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2");
                }
                if (ownRobot == 3)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2xx");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject shoulderL = Player1.transform.Find("Char/shoulder L").gameObject;
                if (ownRobot == 1)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                }
                if (ownRobot == 2)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL2");
                }
                if (ownRobot == 3)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL1");
                }
                yield return new WaitForSeconds(0.1f);
                _ = Player1.transform.Find("Char/shoulder L/arm L").gameObject;
                yield return new WaitForSeconds(0.1f);

                GameObject legs = Player1.transform.Find("legs").gameObject;
                if (ownRobot == 1)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs1");
                }
                if (ownRobot == 2)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
                }
                if (ownRobot == 3)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
                }
                yield return new WaitForSeconds(0.1f);
                // ava02 is the opponent's avatar read at the top. On the host side the opponent
                // sits in slot 2, so it goes on ava2. Values outside 1 to 3 leave ava2 unchanged.
                if (ava02 == 1)
                {
                    ava2.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava1");
                }
                if (ava02 == 2)
                {
                    ava2.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava2");
                }
                if (ava02 == 3)
                {
                    ava2.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava3");
                }
            }
            if (PlayerCheck == 2)
            {
                // The guest moves serverCheck from 0 to 1, both here and in LootMaker. Any other
                // current value is left as it is.
                if (serverCheck == 0)
                {
                    LootMaker.serverCheck = 1;
                    serverCheck = 1;
                }
                _ = Player2.transform.Find("Char/body").gameObject;
                // This is the same chained store as on the host side, but into p2RobotV, because
                // the guest's own figure is Player2.
                int ownRobot = (p2RobotV = LootMaker.chosenRobot0);
                GameObject body = Player2.transform.Find("Char/body").gameObject;
                if (ownRobot == 1)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                }
                if (ownRobot == 2)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                }
                if (ownRobot == 3)
                {
                    body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject head = Player2.transform.Find("Char/head").gameObject;
                if (ownRobot == 1)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
                }
                if (ownRobot == 2)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");
                }
                if (ownRobot == 3)
                {
                    head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject shoulderR = Player2.transform.Find("Char/shoulder R").gameObject;
                if (ownRobot == 1)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-R");
                }
                if (ownRobot == 2)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR2");
                }
                if (ownRobot == 3)
                {
                    shoulderR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR3");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject armR = Player2.transform.Find("Char/shoulder R/arm R").gameObject;
                if (ownRobot == 1)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2x");
                }
                if (ownRobot == 2)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2");
                }
                if (ownRobot == 3)
                {
                    armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2xx");
                }
                yield return new WaitForSeconds(0.1f);
                GameObject shoulderL = Player2.transform.Find("Char/shoulder L").gameObject;
                if (ownRobot == 1)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                }
                if (ownRobot == 2)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL2");
                }
                if (ownRobot == 3)
                {
                    shoulderL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL1");
                }
                yield return new WaitForSeconds(0.1f);
                _ = Player2.transform.Find("Char/shoulder L/arm L").gameObject;
                yield return new WaitForSeconds(0.1f);
                GameObject legs = Player2.transform.Find("legs").gameObject;
                if (ownRobot == 1)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs1");
                }
                if (ownRobot == 2)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
                }
                if (ownRobot == 3)
                {
                    legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
                }
                yield return new WaitForSeconds(0.1f);
                // On the guest side the opponent's avatar belongs in the Player1 slot, so ava02
                // goes on ava1.
                if (ava02 == 1)
                {
                    ava1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava1");
                }
                if (ava02 == 2)
                {
                    ava1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava2");
                }
                if (ava02 == 3)
                {
                    ava1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava3");
                }

            }
        }
    }

    /// <summary>
    /// Waits 1.5 s, then logs PlayerCheck. It changes no state.
    /// </summary>
    private IEnumerator ServerUp()
    {
        yield return new WaitForSeconds(1.5f);
        Debug.Log("n: " + PlayerCheck);
    }

    /// <summary>
    /// Copies the input into Nickname and the Name label. It does not save, and it has no fallback
    /// for an empty name. Nname is switched on only while the label is written and is always left
    /// inactive afterwards.
    /// </summary>
    public void NicknameOk0()
    {
        Nickname = inputField.text;
        Nname.SetActive(true);
        Name.text = Nickname;
        Nname.SetActive(false);
    }

    /// <summary>
    /// Confirms the nickname. Nname is switched on and stays on. The saved name is what NickC later
    /// shows via LoadScore("ScoreNick").
    /// </summary>
    public void NicknameOk()
    {
        Nname.SetActive(true);
        Nickname = inputField.text;
        // Null or empty input becomes "xxx", so the stored and shown name is never empty.
        if (!string.IsNullOrEmpty(Nickname))
        {
            Name.text = Nickname;
        }
        else
        {
            Nickname = "xxx";
            Name.text = "xxx";
        }
        // The input object is hidden only after Nickname has been settled, so the saved value
        // matches the label.
        IFobj.SetActive(value: false);
        SaveScore("ScoreNick", Nickname);
    }

    /// <summary>
    /// StartCoroutine runs CreateRoom up to its first yield before returning. That first part
    /// therefore still sees the old LobbyV, and LobbyV is set to 0 only afterwards.
    /// </summary>
    public void Create()
    {
        StartCoroutine(CreateRoom());
        LobbyV = 0;
    }

    /// <summary>
    /// Handler for the play action. It proceeds only when the stored version matches the running
    /// build. On a mismatch it plays sound s4 and shows the version message. Sound s1 is queued in
    /// every case.
    /// </summary>
    public void Connect()
    {
        Debug.Log("version: " + version);
        // The version must equal Application.version exactly; any difference takes the else path.
        if (version == Application.version)
        {
            // roomConnect works as a one-shot latch. It is set to 1 below and never reset in this
            // file, so later calls only play the sound.
            if (roomConnect == 0)
            {
                serverCheck = 2;
                roomConnect = 1;
                playAnimCheck = 1;
                LobbyV = 0;
                // The "play" animation starts now, and playAnimC follows it 0.7 s later with the
                // platform animation.
                play.GetComponent<Animator>().Play("play");
                StartCoroutine(playAnimC());
                _ = sound0.transform.Find("s1").gameObject.GetComponent<Animator>();
            }
        }
        else
        {
            // "s" + 4 builds "s4". After addSoundxC starts with it, soundX is set to "s1" below,
            // on every path.
            soundX = "s" + 4;
            StartCoroutine(addSoundxC());
            StartCoroutine(verIssue());
        }
        soundX = "s" + 1;
        StartCoroutine(addSoundxC());
    }

    /// <summary>
    /// Shows the version-problem panel 0.5 s after Connect fails its check. The panel's title is
    /// emptied, its "off" child is enabled, and the Desc text is set for language 1 (English) or 2
    /// (Ukrainian). Any other language value leaves Desc as it was.
    /// </summary>
    private IEnumerator verIssue()
    {
        yield return new WaitForSeconds(0.5f);
        info.SetActive(value: true);
        GameObject nameObject = info.transform.Find("Name").gameObject;
        GameObject descObject = info.transform.Find("Desc").gameObject;
        info.transform.Find("off").gameObject.SetActive(value: true);
        // The Name and Desc children must exist, because Find returning null would make the
        // .gameObject access throw.
        nameObject.GetComponentInChildren<Text>().text = "";
        Text descText = descObject.GetComponentInChildren<Text>();
        if (language == 1)
        {
            descText.text = "<color=#EC5B81>No internet access, or the game version is outdated.</color>";
        }
        if (language == 2)
        {
            descText.text = "<color=#EC5B81>Немає доступу до інтернету, або версія гри застаріла.</color>";
        }
    }

    /// <summary>
    /// Plays "platform play" on charFrame's platform child 0.7 s after the call, which lines it up
    /// after the play animation started in Connect.
    /// </summary>
    private IEnumerator playAnimC()
    {
        yield return new WaitForSeconds(0.7f);
        charFrame.transform.Find("platform").gameObject.GetComponent<Animator>().Play("platform play");
    }

    /// <summary>
    /// After 1 s, player0 decides the step. A value of 1 creates a room and 2 joins one, and both
    /// reset player0 and LobbyV first. The first branch sets player0 to 0 before the second test,
    /// so at most one branch runs. Timings: with 1, CreateRoom starts at 2.0 s; with 2, JoinRoom
    /// starts at 2.5 s.
    /// </summary>
    private IEnumerator GameStart()
    {
        yield return new WaitForSeconds(1f);
        if (player0 == 1)
        {
            yield return new WaitForSeconds(0.5f);
            player0 = 0;
            LobbyV = 0;
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(CreateRoom());
        }
        // player0 is cleared before the 1.5 s wait, so a second GameStart started during that wait
        // finds 0 and only counts down to clearing gameStart.
        if (player0 == 2)
        {
            player0 = 0;
            LobbyV = 0;
            yield return new WaitForSeconds(1.5f);
            StartCoroutine(JoinRoom());
        }
        // gameStart returns to 0 at 6.0 s for player0 1, 6.5 s for 2, and 5 s otherwise. If this
        // object is disabled first, the coroutine stops and gameStart keeps its value.
        yield return new WaitForSeconds(4f);
        gameStart = 0;
    }
}
