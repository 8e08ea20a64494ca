/*
 * Runs the main menu and the two-player Photon lobby: robot part selection, level pages, nickname
 * entry, and starting a match. A robot loadout is an integer whose decimal digits each pick a
 * sprite variant for one body slot. The head, right-hand, left-hand and body buttons select a
 * slot, rRight and rLeft step through that slot's list, and calculationB writes the pick back into
 * LootMaker.cryptogram. In the lobby, the onesecond poll reads the cell1 and cell2 room
 * properties, and once both are taken GameStart loads scene 1 and swaps loadouts and names through
 * p1 and p2 room keys. Start branches on LootMaker.menuXgame, either running that exchange again
 * through pvpStart or starting the 0.1-second positionSync loop.
 */
using UnityEngine;
using UnityEngine.SceneManagement; 
using UnityEngine.UI;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using TMPro;
using System.Collections;
using System.Collections.Generic;


public class MenuManager : MonoBehaviourPunCallbacks
{
    public GameObject Pcell1;
    public GameObject Pcell2;
    public GameObject LoginButtons;
    public GameObject Avatar;
    public GameObject Char1;
    public GameObject Char2;
    public GameObject Char1p2;
    public GameObject Char2p1;
    public GameObject RaundStartUI;

    public GameObject controlsUI;
    public GameObject HUDUI;
    public Sprite newSprite;

    public GameObject BOSSES;
    public GameObject Character;

    public GameObject hp1;
    public GameObject hp2;
    public GameObject timer001;    

    public static int characterOK = 0;
    public static int character1xOK = 0;
    public static int character2xOK = 0;



    public GameObject CharacterFrame;
    public GameObject RobotRoom;
    public GameObject Lobby;
    public GameObject x;

    public GameObject Aitem1;
    public GameObject Aitem2;
    public GameObject Aitem3;
    public GameObject Aitem4;
    public GameObject Aitem5;

    public GameObject Bitem1;
    public GameObject Bitem2;
    public GameObject Bitem3;
    public GameObject Bitem4;
    public GameObject Bitem5;

    public GameObject SkillButton1;
    public GameObject SkillButton2;
    public GameObject SkillButton3;

    public GameObject SkillButton1x;
    public GameObject SkillButton2x;
    public GameObject SkillButton3x;
    public GameObject SkillButtonult;

    public GameObject dollshadow1;
    public GameObject dollshadow2;


    public static int spray0 = 0;
    public static int Ybuff1 = 0;
    public static int Ybuff2 = 0;
    public static int tune1 = 0;
    public static int tune2 = 0;
    public GameObject spray1;
    public GameObject spray2;
    public GameObject emp1;
    public GameObject emp2;

    public GameObject boss1;
    public GameObject boss2;
    public GameObject boss3;
    public GameObject boss4;

    public static int character = 0;
    public static int char1 = 0;
    public static int char2 = 0;
    public static int ite01 = 0;
    public static int ite02 = 0;

    /// <summary>
    /// Working copy of a loadout integer. Index i of its decimal string is the variant digit for
    /// slot i, read by rHeadLoad, rRight, rLeft and the calculation coroutines. rHead and its
    /// siblings swap it for a slot list from LootMaker, and pvpStart swaps it for the enemy
    /// loadout.
    /// </summary>
    private int parts = 11111111;
    /// <summary>
    /// Opponent loadout read from the p1Crypto or p2Crypto room property by pvpStart or GameStart.
    /// Its starting value equals the defaults that CreateRoom seeds for both keys.
    /// </summary>
    public static int enemyCrypto = 11111111;

    public Text nick1txt;
    public Text nick2txt;

    public static int hostCheck = 0;
    public static int joinCheck = 0;
    public static int leaveCheck = 0;
    public static int leaveCheckx = 0;
    public static int endCheck = 0;

    public GameObject ok2;
    public GameObject ok3;

    public GameObject sayyes;
    public GameObject WFenemy;

    public GameObject sayyes2;
    public GameObject WFenemy2;

    public GameObject OKtexts;

    /// <summary>
    /// 1 on the client whose CreateRoom succeeded (OnCreatedRoom) and 2 on a client that ran
    /// JoinRoom. positionSync publishes when it is 1 and applies remote values when it is 2.
    /// </summary>
    public static int PlayerCheck = 0;

    /// <summary>
    /// Last player-one position applied by positionSync on the joining client, in truncated integer
    /// units.
    /// </summary>
    public static int timeX = 0;
    public static int timeY = 0;

    public static int lvlchecker = 0;

    /// <summary>
    /// Level page, kept between 1 and 2 by NextLVL and PrevLVL and reset to 1 by Leave. Play1,
    /// Play3 and Play4 branch on it.
    /// </summary>
    public static int lvlChoice = 1;

    public static int prokladka = 0;
    public static int prokladka0 = 0;
    public static int prokladka00 = 0;

    /// <summary>
    /// Set to 1 by OnJoinedRoom. cell1Choice, cell2Choice and onesecond only touch room properties
    /// while it is 1, and pvpStart, LeaveC and reloadroom set it back to 0.
    /// </summary>
    public static int LobbyV;

    public GameObject Player;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;


    public TMP_InputField inputField;
    public string Nickname;
    public string RNickname;
    public string EnemyNick;
    public string EnemyRNick;
    public Text Name;
    public GameObject Nname;
    public Text RobotName;
    public GameObject RobotNname;
    public GameObject IFobj;



    public GameObject Robot;
    /// <summary>
    /// Scratch index shared by the part methods. It holds a digit position in parts in some places
    /// and a variant number from 0 to 3 in others, so each method assigns it before reading it.
    /// </summary>
    int chosen = 0;
    int chosen1 = 0;
    /// <summary>
    /// Save slots for parts and chosen while calculationB borrows those fields to write into
    /// LootMaker.cryptogram.
    /// </summary>
    int tChosen = 0;
    int tParts = 0;

    /// <summary>
    /// Digit last read from parts. A value of 2 ends the rRight and rLeft scans and triggers
    /// calculationB.
    /// </summary>
    int partC = 0;
    /// <summary>
    /// Slot number from 1 to 4, handed to calculationP, calculationPx and calculationPp through
    /// this field. The caller sets it and then starts the coroutine, which reads it only after its
    /// first yield.
    /// </summary>
    int partX = 0;
    /// <summary>
    /// The slot buttons reload only while this is 0, and they set it back to 0 on every call.
    /// </summary>
    int buttonOff = 0;
    /// <summary>
    /// Slot picked by the last slot button: 1 for rHead, 2 for rHandR, 3 for rHandL, 4 for rBody.
    /// calculationB uses it to choose both the sprites and the cryptogram digit to overwrite.
    /// </summary>
    int partCheck = 0;
    int RPcheck = 0;
    int chosenPart1 = 0;
    int PartType = 0;

    /// <summary>
    /// server holds the lobby number this client took, and inServer is 1 once it holds a cell,
    /// which blocks a second claim.
    /// </summary>
    public static int server = 0;
    public static int player = 0;
    public static int inServer = 0;
    /// <summary>
    /// 1 on the client that claimed a cell while the other cell was empty. It decides whether this
    /// client writes the p1 or the p2 keys and which set it reads back, and only this side answers
    /// presence checks in onesecond.
    /// </summary>
    public static int ServerKing = 0;
    /// <summary>
    /// Keeps GameStart from starting twice. onesecond clears it whenever either cell is free.
    /// </summary>
    public static int StartGameCheck = 0;

    /// <summary>
    /// inCheck is this client's snapshot of the room's incheck1 counter. inCheck0 is 1 while a
    /// presence check by inCheckC is pending, which stops a second check from starting.
    /// </summary>
    public static int inCheck = 0;
    public static int inCheck0 = 0;

  
    public void Start()
    {

        // Flips Pcell1 horizontally by forcing its x scale negative, whatever its sign was before.
        if (Pcell1 != null)
        {
            Pcell1.transform.localScale = new Vector3(Mathf.Abs(Pcell1.transform.localScale.x) * -1, Pcell1.transform.localScale.y, Pcell1.transform.localScale.z);
        }
        buttonOff = 0;

        // Starts the lobby poll. It reschedules itself every 0.5 seconds, so it is started only
        // once here.
        StartCoroutine(onesecond());
        Debug.Log("pvp: " + LootMaker.menuXgame);

        // menuXgame 4 starts position syncing and sets LootMaker.targetCheck, which the loop keeps
        // setting on every tick.
        if (LootMaker.menuXgame == 4)
        {
            StartCoroutine(positionSync());
            LootMaker.targetCheck = 1;
        }
        // menuXgame 3 is set by OnCreatedRoom, OnJoinedRoom and GameStart. In that case this
        // client publishes its loadout and names here, and pvpStart reads the opponent's values
        // 0.3 seconds later.
        if (LootMaker.menuXgame == 3)
        {
            StartCoroutine(pvpStart());
            Nickname = LoadScore("ScoreNick");




            // The host side (ServerKing 1) writes the p1 keys and the other side writes the p2
            // keys. pvpStart reads the opposite set, so the two clients must hold different
            // ServerKing values for each to see the other.
            if (ServerKing == 1)
            {
                ExitGames.Client.Photon.Hashtable p1Crypto = new ExitGames.Client.Photon.Hashtable();
                p1Crypto["p1Crypto"] = LootMaker.cryptogram;
                PhotonNetwork.CurrentRoom.SetCustomProperties(p1Crypto);
                ExitGames.Client.Photon.Hashtable p1Nick = new ExitGames.Client.Photon.Hashtable();
                p1Nick["p1Nick"] = Nickname;
                PhotonNetwork.CurrentRoom.SetCustomProperties(p1Nick);
                ExitGames.Client.Photon.Hashtable p1RNick = new ExitGames.Client.Photon.Hashtable();
                p1RNick["p1RNick"] = RNickname;
                PhotonNetwork.CurrentRoom.SetCustomProperties(p1RNick);

            }
            if (ServerKing != 1)
            {

                ExitGames.Client.Photon.Hashtable p2Crypto = new ExitGames.Client.Photon.Hashtable();
                p2Crypto["p2Crypto"] = LootMaker.cryptogram;
                PhotonNetwork.CurrentRoom.SetCustomProperties(p2Crypto);
                ExitGames.Client.Photon.Hashtable p2Nick = new ExitGames.Client.Photon.Hashtable();
                p2Nick["p2Nick"] = Nickname;
                PhotonNetwork.CurrentRoom.SetCustomProperties(p2Nick);
                ExitGames.Client.Photon.Hashtable p2RNick = new ExitGames.Client.Photon.Hashtable();
                p2RNick["p2RNick"] = RNickname;
                PhotonNetwork.CurrentRoom.SetCustomProperties(p2RNick);

            }

            Debug.Log("pvp: " + LootMaker.menuXgame);
        }

        // Reloads the saved nickname on every Start. LoadScore falls back to "xxx" when nothing
        // was saved, so Name is never left blank here.
        Nickname = LoadScore("ScoreNick");
        Name.text = Nickname;

    }

    /// <summary>
    /// Runs every 0.1 seconds. Player one publishes its move state and truncated position as room
    /// properties, and player two reads them back to drive and correct its own copy of that player.
    /// </summary>
    IEnumerator positionSync()
    {
        yield return new WaitForSeconds(0.1f);
        // Restarts itself before doing any work, so the next tick is already scheduled even if the
        // body below throws.
        StartCoroutine(positionSync());
        LootMaker.targetCheck = 1;
        if (PlayerCheck == 1)
        {

            // BossMoves2.P1dir and P1mover are published unchanged. The receiving side treats dir
            // 1 and 2 as facing and any nonzero mover as moving.
            int buttonP1 = BossMoves2.P1dir;
            int moverP1 = BossMoves2.P1mover;
            ExitGames.Client.Photon.Hashtable p1Move = new ExitGames.Client.Photon.Hashtable();
            p1Move["p1Move"] = moverP1;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p1Move);
            ExitGames.Client.Photon.Hashtable p1Dir = new ExitGames.Client.Photon.Hashtable();
            p1Dir["p1Dir"] = buttonP1;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p1Dir);
            

            // The float position is cast to int, which truncates toward zero, so movement within
            // one unit is not sent. For example, x = 3.7 is sent as 3 and x = -0.5 as 0.
            int p1X = (int)Player.transform.position.x;
            int p1Y = (int)Player.transform.position.y;
            ExitGames.Client.Photon.Hashtable p1PosX = new ExitGames.Client.Photon.Hashtable();
            p1PosX["p1PosX"] = p1X;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p1PosX);
            ExitGames.Client.Photon.Hashtable p1PosY = new ExitGames.Client.Photon.Hashtable();
            p1PosY["p1PosY"] = p1Y;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p1PosY);


        }
        if (PlayerCheck == 2)
        {
            // These casts need every key to be present with the matching type. CreateRoom seeds
            // all of them, including p1Jump, with 0.
            int receivedX = (int)PhotonNetwork.CurrentRoom.CustomProperties["p1PosX"];
            int receivedY = (int)PhotonNetwork.CurrentRoom.CustomProperties["p1PosY"];
            int p1X = (int)Player.transform.position.x;
            int p1Y = (int)Player.transform.position.y;

            int receivedMove = (int)PhotonNetwork.CurrentRoom.CustomProperties["p1Move"];
            int receivedDir = (int)PhotonNetwork.CurrentRoom.CustomProperties["p1Dir"];
            // A local jumpcheck of 2 is kept as it is. Any other local value is replaced by the
            // published p1Jump.
            if (BossMoves2.jumpcheck != 2)
            {
                BossMoves2.jumpcheck = (int)PhotonNetwork.CurrentRoom.CustomProperties["p1Jump"];
            }


            // dX and dY are the absolute differences between the published position and the local
            // truncated position.
            int dX = 0;
            int dY = 0;

            if (receivedX > p1X) { dX = receivedX - p1X; }
            else { dX = p1X - receivedX; }
            if (receivedY > p1Y) { dY = receivedY - p1Y; }
            else { dY = p1Y - receivedY; }

            // Snaps only when the gap is two units or more on either axis. With received (10, 0):
            // local x 8.9 truncates to 8, giving dX 2 and a teleport; local x 9.5 truncates to 9,
            // giving dX 1, and the player is left in place.
            if (dX >= 2 || dY >= 2)
            {
                Vector3 newPosition = new Vector3(receivedX, receivedY, 0);
                Player.transform.position = newPosition;
                Debug.Log("teleport");
            }

            // Dir 1 forces a positive x scale and dir 2 a negative one. Any other value, such as
            // the seeded 0, leaves the facing unchanged.
            if (receivedDir == 1)
            {
                Player.transform.localScale = new Vector3(Mathf.Abs(Player.transform.localScale.x), Player.transform.localScale.y, Player.transform.localScale.z);
            }
            if (receivedDir == 2)
            {
                Player.transform.localScale = new Vector3(Mathf.Abs(Player.transform.localScale.x) * -1, Player.transform.localScale.y, Player.transform.localScale.z);
            }

            // Any nonzero published mover becomes local mover 3, and zero becomes 0, so only a
            // moving or idle state crosses over.
            if (receivedMove != 0)
            {
                BossMoves2.mover = 3;
            }
            else
            {
                BossMoves2.mover = 0;
            }

            timeX = receivedX;
            timeY = receivedY;
        }

    }



    /// <summary>
    /// Reads the opponent loadout and names after a 0.3-second delay, then draws the opponent on
    /// the Box figure one slot every 0.1 seconds.
    /// </summary>
    IEnumerator pvpStart()
    {
        // Clearing LobbyV stops onesecond and the cell methods from reading lobby properties while
        // the match runs.
        LobbyV = 0;

        // The delay gives both clients' property writes from Start time to arrive. Reading earlier
        // would return whatever the room held before, such as CreateRoom's defaults.
        yield return new WaitForSeconds(0.3f);

        if (ServerKing == 1)
        {
            enemyCrypto = (int)PhotonNetwork.CurrentRoom.CustomProperties["p2Crypto"];
            EnemyNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p2Nick"];
            EnemyRNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p2RNick"];
        }
        if (ServerKing != 1)
        {
            enemyCrypto = (int)PhotonNetwork.CurrentRoom.CustomProperties["p1Crypto"];
            EnemyNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p1Nick"];
            EnemyRNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p1RNick"];
        }

        // calculationPx reads parts, so loading the enemy loadout into it is what makes the Box
        // figure show the opponent.
        parts = enemyCrypto;

        Debug.Log("enemyCrypto: " + enemyCrypto);
        Debug.Log("ServerKing : " + ServerKing);


        // Each 0.1-second wait lets the coroutine just started pass its own yield and read partX
        // before the next assignment changes it.
        partX = 1;
        StartCoroutine(calculationPx());
        yield return new WaitForSeconds(0.1f);
        partX = 2;
        StartCoroutine(calculationPx());
        yield return new WaitForSeconds(0.1f);
        partX = 3;
        StartCoroutine(calculationPx());
        yield return new WaitForSeconds(0.1f);
        partX = 4;
        StartCoroutine(calculationPx());
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Swaps the visible panel from Character to BOSSES.
    /// </summary>
    public void BOSSESbutton()
    {
        BOSSES.SetActive(true);
        Character.SetActive(false);

    }

    /// <summary>
    /// Writes the digit 2 at index chosen of parts by editing its decimal string. For example,
    /// parts 11111111 with chosen 2 becomes 11211111. chosen must lie inside the string and parts
    /// must be nonnegative for the edit and int.Parse to work.
    /// </summary>
    public void rHeadSave()
    {
        string pX = parts.ToString();
        int iX = chosen;
        char[] cX = pX.ToCharArray();
        cX[iX] = '2';
        pX = new string(cX);
        parts = int.Parse(pX);
        Debug.Log("Відстань між xxx: " + parts);

    }

    /// <summary>
    /// Reads digit 1 and then digit 3 of parts (indices 0 and 2) into chosen1, so chosen1 ends with
    /// the second one. For example, parts 12341111 leaves chosen1 = 3 and chosen = 2.
    /// </summary>
    public void rHeadLoad()
    {

        chosen = 1;
        chosen = chosen - 1;
        string pX = parts.ToString();
        if (chosen >= 0 && chosen < pX.Length)
        {
            char charValue = pX[chosen];
            int intValue = int.Parse(charValue.ToString());
            chosen1 = intValue;
            Debug.Log("Відстань між xxx: " + chosen1);
        }
        chosen = 3;
        chosen = chosen - 1;
        pX = parts.ToString();
        if (chosen >= 0 && chosen < pX.Length)
        {
            char charValue = pX[chosen];
            int intValue = int.Parse(charValue.ToString());
            chosen1 = intValue;
            Debug.Log("Відстань між xxx: " + chosen1);
        }

    }

    /// <summary>
    /// Selects the head slot. It reads digit 0 of LootMaker.cryptogram, turns it into a 0-based
    /// variant in chosen, then loads LootMaker.headP into parts for rRight and rLeft to browse. For
    /// example, cryptogram 31111111 gives partC 3 and chosen 2.
    /// </summary>
    public void rHead()
    {
        if (buttonOff == 0)
        {
            parts = LootMaker.cryptogram;
            chosen = 0;
            partCheck = 1;
            string pX = parts.ToString();
            if (chosen >= 0 && chosen < pX.Length)
            {
                char charValue = pX[chosen];
                int intValue = int.Parse(charValue.ToString());
                partC = intValue;
            }
            chosen = partC - 1;
            parts = LootMaker.headP;

        }
        // Cleared whether or not the reload ran, so buttonOff only ever suppresses a single call.
        buttonOff = 0;


        Debug.Log("ч1: " + chosen);
        Debug.Log("чч1: " + parts);

    }

    /// <summary>
    /// Same as rHead for the right hand: digit index 1 of the cryptogram, partCheck 2, and
    /// LootMaker.handRP as the list to browse.
    /// </summary>
    public void rHandR()
    {
        if (buttonOff == 0)
        {
            parts = LootMaker.cryptogram;
            chosen = 1;
            partCheck = 2;
            string pX = parts.ToString();
            if (chosen >= 0 && chosen < pX.Length)
            {
                char charValue = pX[chosen];
                int intValue = int.Parse(charValue.ToString());
                partC = intValue;
            }
            chosen = partC - 1;
            parts = LootMaker.handRP;
        }
        buttonOff = 0;


        Debug.Log("ч1: " + chosen);
        Debug.Log("чч1: " + parts);

    }

    /// <summary>
    /// Same as rHead for the left hand: digit index 2 of the cryptogram, partCheck 3, and
    /// LootMaker.handLP as the list.
    /// </summary>
    public void rHandL()
    {
        if (buttonOff == 0)
        {
            parts = LootMaker.cryptogram;
            chosen = 2;
            partCheck = 3;
            string pX = parts.ToString();
            if (chosen >= 0 && chosen < pX.Length)
            {
                char charValue = pX[chosen];
                int intValue = int.Parse(charValue.ToString());
                partC = intValue;
            }
            chosen = partC - 1;
            parts = LootMaker.handLP;
        }

        buttonOff = 0;


        Debug.Log("ч1: " + chosen);
        Debug.Log("чч1: " + parts);


    }

    /// <summary>
    /// Same as rHead for the body: digit index 3 of the cryptogram, partCheck 4, and
    /// LootMaker.bodyP as the list.
    /// </summary>
    public void rBody()
    {
        if (buttonOff == 0)
        {
            parts = LootMaker.cryptogram;
            chosen = 3;
            partCheck = 4;
            string pX = parts.ToString();
            if (chosen >= 0 && chosen < pX.Length)
            {
                char charValue = pX[chosen];
                int intValue = int.Parse(charValue.ToString());
                partC = intValue;
            }
            chosen = partC - 1;
            parts = LootMaker.bodyP;
        }

        buttonOff = 0;

        Debug.Log("ч1: " + chosen);
        Debug.Log("чч1: " + parts);
    }

    /// <summary>
    /// Moves one step right, capped at index 3, and reads that digit of the slot list in parts. A
    /// digit of 2 is applied through calculationB; any other digit keeps the scan going in cRight
    /// while chosen is below 3, so entries that are not 2 are skipped. For example, list 1122
    /// starting at 0 reads 1 at index 1, then cRight reads 2 at index 2 and applies variant 2.
    /// </summary>
    public void rRight()
    {

        if (chosen < 3)
        {
            chosen = chosen + 1;
        }


        string pX = parts.ToString();
        // If chosen falls outside the string, partC keeps the value from the previous read, and
        // that stale value drives the tests below.
        if (chosen >= 0 && chosen < pX.Length)
        {
            char charValue = pX[chosen];
            int intValue = int.Parse(charValue.ToString());
            partC = intValue;

        }
        Debug.Log(" rRightXXX: " + partC);

        // Once chosen reaches 3, no further scan starts, so a final digit other than 2 ends the
        // search without applying anything.
        if (partC != 2 && chosen > -1 && chosen < 3)
        {

            StartCoroutine(cRight());

        }
        if (partC == 2)
        {
            StartCoroutine(calculationB());
        }

        Debug.Log("ч1: " + chosen);

    }

    /// <summary>
    /// Mirror of rRight: moves one step left, stopping at index 0. The scan continues in cLeft only
    /// while chosen is above 0, so index 0 is applied only when its own digit is 2.
    /// </summary>
    public void rLeft()
    {

        if (chosen > 0 && chosen < 7)
        {
            chosen = chosen - 1;
        }


        string pX = parts.ToString();
        if (chosen >= 0 && chosen < pX.Length)
        {
            char charValue = pX[chosen];
            int intValue = int.Parse(charValue.ToString());
            partC = intValue;
        }
        if (partC != 2 && chosen > 0 && chosen < 7)
        {
            StartCoroutine(cLeft());

        }

        if (partC == 2)
        {
            StartCoroutine(calculationB());
        }
        Debug.Log(" rLeft: " + chosen);


    }


    /// <summary>
    /// One step of the rightward scan after a 0.1-second wait. It uses the same tests as rRight and
    /// restarts itself until it finds a 2 or reaches index 3.
    /// </summary>
    IEnumerator cRight()
    {
        yield return new WaitForSeconds(0.1f);
        if (chosen < 3)
        {
            chosen = chosen + 1;
        }


        Debug.Log("  partszzz: " + parts);

        string pX = parts.ToString();
        if (chosen >= 0 && chosen < pX.Length)
        {
            char charValue = pX[chosen];
            int intValue = int.Parse(charValue.ToString());
            partC = intValue;

        }
        Debug.Log(" rRight000: " + partC);

        if (partC != 2 && chosen > -1 && chosen < 3)
        {

            StartCoroutine(cRight());

        }
        if (partC == 2)
        {
            StartCoroutine(calculationB());
        }


    }

    /// <summary>
    /// One step of the leftward scan. Its zero-second wait moves the scan forward frame by frame
    /// rather than every 0.1 seconds, and it stops at a 2 or at index 0.
    /// </summary>
    IEnumerator cLeft()
    {
        yield return new WaitForSeconds(0f);
        if (chosen > 0 && chosen < 7)
        {
            chosen = chosen - 1;
        }
        string pX = parts.ToString();
        if (chosen >= 0 && chosen < pX.Length)
        {
            char charValue = pX[chosen];
            int intValue = int.Parse(charValue.ToString());
            partC = intValue;
        }
        if (partC != 2 && chosen > 0 && chosen < 7)
        {
            StartCoroutine(cLeft());

        }

        if (partC == 2)
        {
            StartCoroutine(calculationB());
        }

    }

    /// <summary>
    /// Applies variant chosen (0 to 3) of slot partCheck to both the slot button picture (headB,
    /// handRB, handLB or bodyB) and the Robot/Char preview. It then records the pick in
    /// LootMaker.cryptogram.
    /// </summary>
    IEnumerator calculationB()
    {
        yield return new WaitForSeconds(0f);

        if (partCheck == 1)
        {
            if (chosen == 0)
            {
                RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
                RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
            }

            if (chosen == 1)
            {
                RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");
                RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");

            }
            if (chosen == 2)
            {
                RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
            }
            if (chosen == 3)
            {
                RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head4");
                RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head4");
            }
        }


        if (partCheck == 2)
        {
            if (chosen == 0)
            {
                RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-Rn");
                RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-R");
                RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-R");
                RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                // For the right hand, variant 0 plays BossIdle on the Robot animator and variants
                // 1 to 3 play BossIdle2.
                Robot.GetComponent<Animator>().Play("BossIdle");
            }
            if (chosen == 1)
            {
                RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2n");
                RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR2");
                RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2");
                RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                Robot.GetComponent<Animator>().Play("BossIdle2");
            }
            if (chosen == 2)
            {
                RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3n");
                RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR3");
                RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3");
                RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3b");
                Robot.GetComponent<Animator>().Play("BossIdle2");
            }
            if (chosen == 3)
            {
                RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR4n");
                RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR4");
                RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR4");
                RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                Robot.GetComponent<Animator>().Play("BossIdle2");
            }

        }

        if (partCheck == 3)
        {
            if (chosen == 0)
            {
                RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");

            }
            if (chosen == 1)
            {
                RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-L");
                RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-L");
                RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-L");
            }
            if (chosen == 2)
            {
                RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL3");
                RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL3");
                RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL3");
            }
            if (chosen == 3)
            {
                RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL4");
                RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL4");
                RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL4");
            }
        }


        if (partCheck == 4)
        {
            if (chosen == 0)
            {
                RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
            }
            if (chosen == 1)
            {
                RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
            }
            if (chosen == 2)
            {
                RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
            }
            if (chosen == 3)
            {
                RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body4");
                RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body4");
                // Body variant 3 is the only branch that also changes BossMoves.AnimChoice.
                BossMoves.AnimChoice = 4;
            }
        }

        // The write below reuses parts and chosen as scratch, so the browsing state is saved here
        // and restored at the end.
        tParts = parts;
        tChosen = chosen;
        parts = LootMaker.cryptogram;
        // Adding '1' turns variant 0 to 3 into the character '1' to '4', matching the digits that
        // calculationP expects. For example, partCheck 2 with chosen 2 on 11111111 writes '3' at
        // index 1, giving 13111111.
        char charValue1 = (char)(chosen + '1');
        chosen = partCheck - 1;
        string pX = parts.ToString();
        int ix = chosen;
        char[] cx = pX.ToCharArray();
        cx[ix] = charValue1;
        pX = new string(cx);
        LootMaker.cryptogram = int.Parse(pX);
        LootMaker.pChoiceSave = 1;
        parts = tParts;
        chosen = tChosen;


    }
    /// <summary>
    /// Draws one slot of the player's own loadout. partX picks the slot, and its digit in parts (1
    /// to 4) picks the variant for both the slot button and the Robot/Char preview. Digit d here
    /// shows the same sprites as variant d-1 in calculationB, and digits outside 1 to 4 leave the
    /// sprites as they were.
    /// </summary>
    IEnumerator calculationP()
    {
        yield return new WaitForSeconds(0f);
        // This overwrites the shared chosen field with the slot index, so it must not run while an
        // rRight or rLeft scan relies on chosen.
        chosen = partX - 1;
        string pX = parts.ToString();
        if (chosen >= 0 && chosen < pX.Length)
        {
            char charValue = pX[chosen];
            int intValue = int.Parse(charValue.ToString());
            partC = intValue;
            if (partX == 1)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
                    RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
                }

                if (partC == 2)
                {
                    RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");
                    RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");

                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                    RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head4");
                    RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head4");
                }
            }
            if (partX == 2)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-Rn");
                    RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-R");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-R");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                    Robot.GetComponent<Animator>().Play("BossIdle");
                }
                if (partC == 2)
                {
                    RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2n");
                    RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR2");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                    Robot.GetComponent<Animator>().Play("BossIdle2");
                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3n");
                    RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR3");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3b");
                    Robot.GetComponent<Animator>().Play("BossIdle2");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR4n");
                    RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR4");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR4");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                    Robot.GetComponent<Animator>().Play("BossIdle2");
                }
            }

            if (partX == 3)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                    RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                    RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");

                }
                if (partC == 2)
                {
                    RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-L");
                    RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-L");
                    RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-L");
                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL3");
                    RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL3");
                    RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL3");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL4");
                    RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL4");
                    RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL4");
                }
            }

            if (partX == 4)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                    RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                }
                if (partC == 2)
                {
                    RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                    RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                    RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body4");
                    RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body4");
                }
            }
        }
    }





    /// <summary>
    /// Same digit lookup as calculationP, but it paints only the Box/Char figure. The right-hand
    /// branch still plays its idle clip on the Robot animator.
    /// </summary>
    IEnumerator calculationPx()
    {
        yield return new WaitForSeconds(0f);
        chosen = partX - 1;
        string pX = parts.ToString();
        if (chosen >= 0 && chosen < pX.Length)
        {
            char charValue = pX[chosen];
            int intValue = int.Parse(charValue.ToString());
            partC = intValue;
            if (partX == 1)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("Box/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
                }

                if (partC == 2)
                {
                    RobotRoom.transform.Find("Box/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");

                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("Box/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("Box/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head4");
                }
            }
            if (partX == 2)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("Box/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-R");
                    RobotRoom.transform.Find("Box/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-R");
                    RobotRoom.transform.Find("Box/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                    Robot.GetComponent<Animator>().Play("BossIdle");
                }
                if (partC == 2)
                {
                    RobotRoom.transform.Find("Box/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR2");
                    RobotRoom.transform.Find("Box/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2");
                    RobotRoom.transform.Find("Box/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                    Robot.GetComponent<Animator>().Play("BossIdle2");
                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("Box/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR3");
                    RobotRoom.transform.Find("Box/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3");
                    RobotRoom.transform.Find("Box/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3b");
                    Robot.GetComponent<Animator>().Play("BossIdle2");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("Box/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR4");
                    RobotRoom.transform.Find("Box/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR4");
                    RobotRoom.transform.Find("Box/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                    Robot.GetComponent<Animator>().Play("BossIdle2");
                }
            }

            if (partX == 3)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("Box/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                    RobotRoom.transform.Find("Box/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");

                }
                if (partC == 2)
                {
                    RobotRoom.transform.Find("Box/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-L");
                    RobotRoom.transform.Find("Box/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-L");
                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("Box/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL3");
                    RobotRoom.transform.Find("Box/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL3");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("Box/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL4");
                    RobotRoom.transform.Find("Box/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL4");
                }
            }

            if (partX == 4)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("Box/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                }
                if (partC == 2)
                {
                    RobotRoom.transform.Find("Box/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("Box/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("Box/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body4");
                }
            }
        }
    }

    /// <summary>
    /// Like calculationP, except that head digit 1 updates only Robot/Char/head and leaves
    /// headB/pic unchanged.
    /// </summary>
    IEnumerator calculationPp()
    {
        yield return new WaitForSeconds(0f);
        chosen = partX - 1;
        string pX = parts.ToString();
        if (chosen >= 0 && chosen < pX.Length)
        {
            char charValue = pX[chosen];
            int intValue = int.Parse(charValue.ToString());
            partC = intValue;
            if (partX == 1)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head");
                }

                if (partC == 2)
                {
                    RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");
                    RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");

                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                    RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("headB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head4");
                    RobotRoom.transform.Find("Robot/Char/head").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head4");
                }
            }
            if (partX == 2)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-Rn");
                    RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-R");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-R");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                    Robot.GetComponent<Animator>().Play("BossIdle");
                }
                if (partC == 2)
                {
                    RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2n");
                    RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR2");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                    Robot.GetComponent<Animator>().Play("BossIdle2");
                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3n");
                    RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR3");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3b");
                    Robot.GetComponent<Animator>().Play("BossIdle2");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("handRB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR4n");
                    RobotRoom.transform.Find("Robot/Char/shoulder R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR4");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR4");
                    RobotRoom.transform.Find("Robot/Char/shoulder R/arm R/arm Rb").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");
                    Robot.GetComponent<Animator>().Play("BossIdle2");
                }
            }

            if (partX == 3)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                    RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL0");
                    RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL0");

                }
                if (partC == 2)
                {
                    RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-L");
                    RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("shoulder-L");
                    RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("arm-L");
                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL3");
                    RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL3");
                    RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL3");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("handLB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL4");
                    RobotRoom.transform.Find("Robot/Char/shoulder L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL4");
                    RobotRoom.transform.Find("Robot/Char/shoulder L/arm L").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL4");
                }
            }

            if (partX == 4)
            {
                if (partC == 1)
                {
                    RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                    RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body");
                }
                if (partC == 2)
                {
                    RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                    RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
                }
                if (partC == 3)
                {
                    RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                    RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
                }
                if (partC == 4)
                {
                    RobotRoom.transform.Find("bodyB/pic").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body4");
                    RobotRoom.transform.Find("Robot/Char/body").gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body4");
                }
            }
        }
    }




    /// <summary>
    /// Loads scene 1 with AnimChoice 1. On page 2 with lvlDone above 8 the same load is issued
    /// again with AnimChoice 4, replacing the first value. LoadScene finishes in a later frame, so
    /// statics set after the call are seen by the new scene.
    /// </summary>
    void Play1()
    {
        SceneManager.LoadScene(1);
        BossMoves.AnimChoice = 1;
        LootMaker.menuXgame = 1;

        if(lvlChoice == 2 && LootMaker.lvlDone > 8)
        {
            SceneManager.LoadScene(1);
            BossMoves.AnimChoice = 4;
            LootMaker.menuXgame = 1;
        }

    }

    /// <summary>
    /// Requires lvlDone above 2 and ignores the level page.
    /// </summary>
    void Play2()
    {
        if (LootMaker.lvlDone > 2)
        {
            SceneManager.LoadScene(1);
            BossMoves.AnimChoice = 2;
            LootMaker.menuXgame = 1;
        }

    }
    /// <summary>
    /// Available only on page 1 and only once lvlDone is above 5.
    /// </summary>
    void Play3()
    {

        if (lvlChoice == 1)
        {
            if (LootMaker.lvlDone > 5)
            {
                SceneManager.LoadScene(1);
                BossMoves.AnimChoice = 3;
                LootMaker.menuXgame = 1;
            }

        }

    }

    /// <summary>
    /// Available only on page 1 and only once lvlDone is above 8. On page 2, Play1 covers
    /// AnimChoice 4 instead.
    /// </summary>
    void Play4()
    {

        if (lvlChoice == 1)
        {
            if (LootMaker.lvlDone > 8)
            {
                SceneManager.LoadScene(1);
                BossMoves.AnimChoice = 4;
                LootMaker.menuXgame = 1;
            }

        }

    }




    public void RobotRoomButton()// передзапуск кімнати з роботом
    {

        StartCoroutine(RobotRoomC());
    }

    /// <summary>
    /// Shows the editor panels, copies the saved loadout into parts, then draws the four slots with
    /// calculationP. The 0.1-second gaps let each run read its own partX before the next
    /// assignment.
    /// </summary>
    IEnumerator RobotRoomC()
    {
        yield return new WaitForSeconds(0.3f);
        x.SetActive(true);
        CharacterFrame.SetActive(false);
        RobotRoom.SetActive(true);

        parts = LootMaker.cryptogram;
        Debug.Log("cryptogram: " + LootMaker.cryptogram);

        partX = 1;
        StartCoroutine(calculationP());
        yield return new WaitForSeconds(0.1f);
        partX = 2;
        StartCoroutine(calculationP());
        yield return new WaitForSeconds(0.1f);
        partX = 3;
        StartCoroutine(calculationP());
        yield return new WaitForSeconds(0.1f);
        partX = 4;
        StartCoroutine(calculationP());
        yield return new WaitForSeconds(0.1f);
    }




    /// <summary>
    /// Copies the input text into Name without the empty check and without saving it. Nname is
    /// switched on around the write and off again.
    /// </summary>
    public void NicknameOk0()// отримати нікнейм
    {
        Nickname = inputField.text;
        Nname.SetActive(true);
        Name.text = Nickname;
        Nname.SetActive(false);

    }

    /// <summary>
    /// Stores the typed nickname, or "xxx" when the field is empty, in Name and in PlayerPrefs
    /// under ScoreNick. It then hides the input object and leaves Nname active.
    /// </summary>
    public void NicknameOk()// отримати нікнейм
    {
        
        Nname.SetActive(true);
        Nickname = inputField.text;
        if (!string.IsNullOrEmpty(Nickname))
        {
            Name.text = Nickname;
        }
        else
        {
             Nickname = "xxx";
             Name.text = "xxx";
        }
        IFobj.SetActive(false);
        SaveScore("ScoreNick", Nickname);

    }

    /// <summary>
    /// Loads scene 2 with AnimChoice 0 and menuXgame 2.
    /// </summary>
    public void PlayNPC()
    {
        SceneManager.LoadScene(2);
        BossMoves.AnimChoice = 0;
        LootMaker.menuXgame = 2;
    }
    /// <summary>
    /// Only moves from page 1 to page 2. On page 2 the first boss card shows lvl4 once lvlDone
    /// exceeds 8; otherwise all four cards get the Q sprites. For example, lvlDone 9 changes only
    /// boss1, while lvlDone 8 sets Q1 to Q4.
    /// </summary>
    public void NextLVL()
    {
        if(lvlChoice < 2 && lvlChoice > 0) { lvlChoice++; }
        if(lvlChoice == 2 )
        {
            if(LootMaker.lvlDone > 8)
            {
                boss1.GetComponent<Image>().sprite = Resources.Load<Sprite>("lvl4");
            }
           if (LootMaker.lvlDone < 9)
            {
                boss1.GetComponent<Image>().sprite = Resources.Load<Sprite>("Q1");
                boss2.GetComponent<Image>().sprite = Resources.Load<Sprite>("Q2");
                boss3.GetComponent<Image>().sprite = Resources.Load<Sprite>("Q3");
                boss4.GetComponent<Image>().sprite = Resources.Load<Sprite>("Q4");
            }

        }

    }

    /// <summary>
    /// Returning to page 1 restores only boss1's sprite, so boss2 to boss4 keep whatever NextLVL
    /// set.
    /// </summary>
    public void PrevLVL()
    {
        if (lvlChoice > 1) { lvlChoice--; }
        if (lvlChoice == 1)
        {
            boss1.GetComponent<Image>().sprite = Resources.Load<Sprite>("lvl1");
        }
    }



    /// <summary>
    /// Clears the lobby role at once, so a new cell claim starts fresh, and leaves the room 0.6
    /// seconds later through LeaveC.
    /// </summary>
    public void Leave()
    {
        inServer = 0;
        ServerKing = 0;
        StartCoroutine(LeaveC());
        LootMaker.menuXgame = 0;
        lvlChoice = 1;
    }

    /// <summary>
    /// Leaves the Photon room, loads scene 0, and also asks PhotonNetwork.LoadLevel for the scene
    /// named 0DT.
    /// </summary>
    IEnumerator LeaveC()
    {
        yield return new WaitForSeconds(0.6f);
        PhotonNetwork.LeaveRoom();
        SceneManager.LoadScene(0);
        PhotonNetwork.LoadLevel("0DT");
        LobbyV = 0;
    }

    /// <summary>
    /// Claims lobby cell 1 when the room shows it free, this client holds no cell, and the room's
    /// server counter is below 6. Claiming while cell 2 is empty makes this client the host, which
    /// raises the counter and mirrors it into server0; a second claimant copies server0 instead.
    /// </summary>
    public void cell1Choice()
    {
        if (LobbyV == 1)
        {
            // The int casts need these keys to exist, and CreateRoom seeds all of them with 0.
            int cell1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell1"];
            int cell2 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell2"];
            int server00 = (int)PhotonNetwork.CurrentRoom.CustomProperties["server"];

            if (cell1 == 0 && inServer == 0 && server00 < 6)
            {
                ExitGames.Client.Photon.Hashtable myHashtable = new ExitGames.Client.Photon.Hashtable();
                myHashtable["cell1"] = 1;
                PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable);

                inServer = 1;

                // cell2 was read before this claim, so if it was 0 this client is the first one in
                // and takes the host role.
                if (cell2 == 0)

                {
                    ServerKing = 1;
                    int serverX = (int)PhotonNetwork.CurrentRoom.CustomProperties["server"];
                    serverX++;

                    // The counter is stored only while the raised value stays below 6. At 6 the
                    // cell claim still holds, but server and the room counter are not updated.
                    if (serverX < 6)
                    {
                        server = serverX;
                        ExitGames.Client.Photon.Hashtable myHashtable00 = new ExitGames.Client.Photon.Hashtable();
                        myHashtable00["server"] = serverX;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable00);

                        ExitGames.Client.Photon.Hashtable myHashtable01 = new ExitGames.Client.Photon.Hashtable();
                        myHashtable01["server0"] = serverX;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable01);
                    }

                }
                else
                {
                    // The second player takes the lobby number the host stored in server0.
                    server = (int)PhotonNetwork.CurrentRoom.CustomProperties["server0"];

                }

            }


            // Runs when no cell was claimed, because the cell was taken or the counter had reached
            // 6. It snapshots incheck1 and raises incheck0, so the host's onesecond poll bumps
            // incheck1; five seconds later inCheckC compares the counter with the snapshot.
            if (inCheck0 == 0 && inServer == 0)
            {
                inCheck0 = 1;
                inCheck = (int)PhotonNetwork.CurrentRoom.CustomProperties["incheck1"];

                ExitGames.Client.Photon.Hashtable myHashtable02 = new ExitGames.Client.Photon.Hashtable();
                myHashtable02["incheck0"] = 1;
                PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable02);

                StartCoroutine(inCheckC());
            }
        }
        
    }

    /// <summary>
    /// Same as cell1Choice for cell 2, and it can also start the match.
    /// </summary>
    public void cell2Choice()
    {
        if (LobbyV == 1)
        {
            int cell2 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell2"];
            int cell1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell1"];
            int server01 = (int)PhotonNetwork.CurrentRoom.CustomProperties["server"];
            if (cell2 == 0 && inServer == 0 && server01 < 6)
            {
                ExitGames.Client.Photon.Hashtable myHashtable = new ExitGames.Client.Photon.Hashtable();
                myHashtable["cell2"] = 1;
                PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable);

                inServer = 1;
                if (cell1 == 0)
                {
                    ServerKing = 1;
                    int serverX = (int)PhotonNetwork.CurrentRoom.CustomProperties["server"];
                    serverX++;
                    if (serverX < 6)
                    {
                        server = serverX;
                        ExitGames.Client.Photon.Hashtable myHashtable00 = new ExitGames.Client.Photon.Hashtable();
                        myHashtable00["server"] = serverX;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable00);

                        ExitGames.Client.Photon.Hashtable myHashtable01 = new ExitGames.Client.Photon.Hashtable();
                        myHashtable01["server0"] = serverX;
                        PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable01);
                    }
                }
                else
                {
                    server = (int)PhotonNetwork.CurrentRoom.CustomProperties["server0"];
                }

            }

            if (inCheck0 == 0 && inServer == 0)
            {
                inCheck0 = 1;
                inCheck = (int)PhotonNetwork.CurrentRoom.CustomProperties["incheck1"];

                ExitGames.Client.Photon.Hashtable myHashtable02 = new ExitGames.Client.Photon.Hashtable();
                myHashtable02["incheck0"] = 1;
                PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable02);

                StartCoroutine(inCheckC());
            }

            // cell1 and cell2 are the values read on entry. A client that has just claimed cell 2
            // therefore does not start here, and onesecond starts the match on its next poll
            // instead.
            if (cell2 != 0 && cell1 != 0 && inServer == 1 && StartGameCheck == 0)
            {
                StartCoroutine(GameStart());
                StartGameCheck = 1;
            }
        }
    }

    /// <summary>
    /// Waits 3 seconds, then loads scene 1 as a match (AnimChoice 4, menuXgame 3). It publishes
    /// this client's loadout and names under the p1 or p2 keys and reads the opponent's set 2
    /// seconds later, so the other client's writes have time to arrive.
    /// </summary>
    IEnumerator GameStart()
    {
        
        yield return new WaitForSeconds(1f);

        int cell1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell1"];

        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(1);
        BossMoves.AnimChoice = 4;
        LootMaker.menuXgame = 3;

        if (ServerKing == 1)
        {

            ExitGames.Client.Photon.Hashtable p1Crypto = new ExitGames.Client.Photon.Hashtable();
            p1Crypto["p1Crypto"] = LootMaker.cryptogram;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p1Crypto);

            ExitGames.Client.Photon.Hashtable p1Nick = new ExitGames.Client.Photon.Hashtable();
            p1Nick["p1Nick"] = Nickname;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p1Nick);

            ExitGames.Client.Photon.Hashtable p1RNick = new ExitGames.Client.Photon.Hashtable();
            p1RNick["p1RNick"] = RNickname;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p1RNick);

        }
        if (ServerKing != 1)
        {

            ExitGames.Client.Photon.Hashtable p2Crypto = new ExitGames.Client.Photon.Hashtable();
            p2Crypto["p2Crypto"] = LootMaker.cryptogram;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p2Crypto);

            ExitGames.Client.Photon.Hashtable p2Nick = new ExitGames.Client.Photon.Hashtable();
            p2Nick["p2Nick"] = Nickname;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p2Nick);

            ExitGames.Client.Photon.Hashtable p2RNick = new ExitGames.Client.Photon.Hashtable();
            p2RNick["p2RNick"] = RNickname;
            PhotonNetwork.CurrentRoom.SetCustomProperties(p2RNick);
            
        }


        yield return new WaitForSeconds(2f);
        if (ServerKing == 1)
        {

            enemyCrypto = (int)PhotonNetwork.CurrentRoom.CustomProperties["p2Crypto"];
            EnemyNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p2Nick"];
            EnemyRNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p2RNick"];
        }
        if (ServerKing != 1)
        {

            enemyCrypto = (int)PhotonNetwork.CurrentRoom.CustomProperties["p1Crypto"];
            EnemyNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p1Nick"];
            EnemyRNick = (string)PhotonNetwork.CurrentRoom.CustomProperties["p1RNick"];
        }
    }

    /// <summary>
    /// Five seconds after a presence check starts, clears the pending flag and compares the room's
    /// incheck1 with the snapshot. If the host's poll did not raise it, both cells are reset to 0
    /// so they can be claimed again. For example, snapshot 4 with the room at 5 keeps the cells,
    /// while the room still at 4 clears them.
    /// </summary>
    IEnumerator inCheckC()
    {
        yield return new WaitForSeconds(5.0f);
        inCheck0 = 0;
        // Отримуємо значення властивості з кімнати
        int inCheck01 = (int)PhotonNetwork.CurrentRoom.CustomProperties["incheck1"];

        // Перевіряємо, чи відповідає значення очікуваному
        if (inCheck01 <= inCheck)
        {
            ExitGames.Client.Photon.Hashtable myHashtable00 = new ExitGames.Client.Photon.Hashtable();
            myHashtable00["cell1"] = 0;
            PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable00);

            ExitGames.Client.Photon.Hashtable myHashtable01 = new ExitGames.Client.Photon.Hashtable();
            myHashtable01["cell2"] = 0;
            PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable01);
        }


    }


    /// <summary>
    /// Lobby poll that reschedules itself every 0.5 seconds and acts only while LobbyV is 1.
    /// </summary>
    IEnumerator onesecond()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(onesecond());


        if (LobbyV == 1)
        {
            int cell1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell1"];
            int cell2 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell2"];
            

            // The host answers a pending presence check by adding one to incheck1 and clearing
            // incheck0. That increment is what inCheckC on the other client looks for.
            if (ServerKing == 1 && (int)PhotonNetwork.CurrentRoom.CustomProperties["incheck0"] == 1)
            {

                int inCheck01 = (int)PhotonNetwork.CurrentRoom.CustomProperties["incheck1"];
                inCheck01++;

                ExitGames.Client.Photon.Hashtable myHashtable00 = new ExitGames.Client.Photon.Hashtable();
                myHashtable00["incheck1"] = inCheck01;
                PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable00);
                ExitGames.Client.Photon.Hashtable myHashtable01 = new ExitGames.Client.Photon.Hashtable();
                myHashtable01["incheck0"] = 0;
                PhotonNetwork.CurrentRoom.SetCustomProperties(myHashtable01);
            }

            // Once both cells are taken and this client holds one, it starts the match once,
            // guarded by StartGameCheck.
            if (cell1 == 1 && cell2 == 1 && inServer == 1 && StartGameCheck == 0)
            {
                StartCoroutine(GameStart());
                StartGameCheck = 1;

            }

            // Occupied cells show the lvl1 or lvl2 picture. A free cell shows item-frame and
            // clears StartGameCheck, so the lobby can start again after someone leaves a cell.
            if (cell1 == 1)
            {
                Pcell1.GetComponent<Image>().sprite = Resources.Load<Sprite>("lvl1");
            }
            if (cell2 == 1)
            {
                Pcell2.GetComponent<Image>().sprite = Resources.Load<Sprite>("lvl2");
            }


            if (cell1 == 0)
            {
                Pcell1.GetComponent<Image>().sprite = Resources.Load<Sprite>("item-frame");
                StartGameCheck = 0;
            }
            if (cell2 == 0)
            {
                Pcell2.GetComponent<Image>().sprite = Resources.Load<Sprite>("item-frame");
                StartGameCheck = 0;
            }
        }

    }

    IEnumerator ChChOff()
    {
        yield return new WaitForSeconds(2f);

    }


    public void Create()
    {          
        StartCoroutine(CreateRoom());               
    }
    public void Connect()
    {        
        StartCoroutine(JoinRoom());        
    }

    /// <summary>
    /// After one second, creates Room01 with a default for every custom property that the lobby and
    /// match code later cast. Without these seeds the (int) and (string) casts elsewhere would fail
    /// on missing keys. The loadout defaults match enemyCrypto's starting value, and the names
    /// match LoadScore's fallback.
    /// </summary>
    IEnumerator CreateRoom()
    {
        yield return new WaitForSeconds(1f);


        ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable();
        roomProperties["p1PosX"] = 0;
        roomProperties["p1PosY"] = 0;
        roomProperties["p1Dir"] = 0;
        roomProperties["p1Move"] = 0;
        roomProperties["p1Jump"] = 0;

        roomProperties["cell1"] = 0;
        roomProperties["cell2"] = 0;
        roomProperties["server"] = 0;
        roomProperties["server0"] = 0;

        roomProperties["incheck0"] = 0;
        roomProperties["incheck1"] = 0;


        roomProperties["test0"] = "test";


        roomProperties["p1Crypto"] = 11111111;
        roomProperties["p2Crypto"] = 11111111;

        roomProperties["p1Nick"] = "xxx";
        roomProperties["p2Nick"] = "xxx";

        roomProperties["p1RNick"] = "xxx";
        roomProperties["p2RNick"] = "xxx";


        RoomOptions ro = new RoomOptions();

        Dictionary<string, int> myDictionary = new Dictionary<string, int>();
        myDictionary.Add("C0", 1);

        ro.CustomRoomProperties = roomProperties;
        // Only Authority, HPblue and HPred are exposed to lobby listings, and none of them is
        // among the seeded keys.
        ro.CustomRoomPropertiesForLobby = new string[] { "Authority", "HPblue", "HPred" };
        ro.MaxPlayers = 5;

        // The room name is fixed, and JoinRoom requests the same name.
        PhotonNetwork.CreateRoom("Room01", ro);
        Debug.Log("lobby created");
        CharacterFrame.SetActive(false);


    }


    /// <summary>
    /// Marks this client as player 2, connects, requests Room01, then polls each frame for up to 3
    /// seconds, adding Time.deltaTime per frame. It stops early once it is in a room with at most 2
    /// players.
    /// </summary>
    IEnumerator JoinRoom()
    {
        yield return new WaitForSeconds(0.1f);
        PlayerCheck = 2;

        PhotonNetwork.ConnectUsingSettings();
        PhotonNetwork.JoinRoom("Room01");

        // Максимальний час очікування (3 секунди)
        float maxWaitTime = 3.0f;
        float timer = 0.0f;


        // Чекати 3 секунди або поки не відбудеться підключення до кімнати
        while (timer < maxWaitTime)
        {
            timer += Time.deltaTime;
            if (PhotonNetwork.InRoom)
            {
                Room currentRoom = PhotonNetwork.CurrentRoom;
                Debug.Log("joined in");
                // A room with more than 2 players is only logged. The loop keeps polling until the
                // 3 seconds run out and does not leave the room.
                if (currentRoom.PlayerCount > 2)
                {
                    Debug.Log("кімната переповнена.");
                }
                else
                {
                    Debug.Log("кімната не переповнена.");
                    break; // Вийти з циклу після того, як знайдено вільну кімнату
                }
            }

            yield return null;
        }

    }

    public void startOk()
    {

    }


    /// <summary>
    /// Runs on the client whose CreateRoom succeeded. It makes that client player 1 for
    /// positionSync and sets menuXgame 3.
    /// </summary>
    public override void OnCreatedRoom()
    {
        PlayerCheck = 1;
        LootMaker.menuXgame = 3;
        PhotonView[] allPhotonObjects = FindObjectsOfType<PhotonView>();

    }


    /// <summary>
    /// Photon also calls this on the creator, since creating a room joins it. So both clients open
    /// the Lobby panel and turn on lobby polling here.
    /// </summary>
    public override void OnJoinedRoom()
    {
        CharacterFrame.SetActive(false);
        x.SetActive(true);
        Lobby.SetActive(true);
        LobbyV = 1;
        LootMaker.menuXgame = 3;

    }

    public override void OnPlayerEnteredRoom(Player newPlayer)
    {

    }


    public override void OnPlayerLeftRoom(Player otherPlayer)
    {

    }

    /// <summary>
    /// Same reset as Leave, but immediate and without the 0.6-second delay. Unlike Leave, it does
    /// not reset lvlChoice.
    /// </summary>
    public void reloadroom()
    {
        inServer = 0;
        ServerKing = 0;
        LootMaker.menuXgame = 0;
        LobbyV = 0;
        PhotonNetwork.LeaveRoom();
        SceneManager.LoadScene(0);
        PhotonNetwork.LoadLevel("0DT");

    }

    /// <summary>
    /// Sends this transform's position to the other clients through UpdateObjectData on the
    /// PhotonView with ID 1. It does nothing when no such view is found.
    /// </summary>
    public void Re()
    {
        GameObject obj = PhotonView.Find(1)?.gameObject;
        if (obj != null)
        {
            PhotonView photonView = obj.GetComponent<PhotonView>();
            if (photonView != null)
            {
                photonView.RPC("UpdateObjectData", RpcTarget.Others, transform.position);
            }
        }

    }

    /// <summary>
    /// Receiving side of Re: moves this transform to the sent position.
    /// </summary>
    [PunRPC]
    void UpdateObjectData(Vector3 position)
    {
        transform.position = position;
    }


    public void Update()
    {

    }


    /// <summary>
    /// Any room update that contains Bdestroy sets GameManager.iBdestroy to 1, whatever the value,
    /// because the first assignment is unconditional. The int cast still requires the value to be
    /// an int.
    /// </summary>
    public override void OnRoomPropertiesUpdate(ExitGames.Client.Photon.Hashtable propertiesThatChanged)
    {
        // Перевіряємо, чи була зміна значення "Bdestroy" в хеш-таблиці
        if (propertiesThatChanged.ContainsKey("Bdestroy"))
        {
            GameManager.iBdestroy = 1;

            if ((int)propertiesThatChanged["Bdestroy"] != 0)
            {
                GameManager.iBdestroy = 1;
            }
        }
    }

    /// <summary>
    /// Writes the string to PlayerPrefs and calls Save straight away, so the value is flushed to
    /// disk rather than held until the application quits.
    /// </summary>
    private void SaveScore(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns the stored string, or "xxx" when the key is absent. That matches the name NicknameOk
    /// stores for an empty field and the seeded room nicknames.
    /// </summary>
    private string LoadScore(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "xxx";
    }



}
