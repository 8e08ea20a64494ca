/*
 * Room lifecycle for the menu on Photon PUN, kept in a partial of MenuManager2. CreateRoom seeds a
 * large table of room custom properties, one key per slot 1–6 and per mob 1–4, and creates a room
 * named by LootMaker.server; JoinRoom joins that same name. The Photon callbacks then load scene
 * index 3 and set LootMaker.menuXgame to 1. OnRoomPropertiesUpdate copies HP changes into static
 * fields, and Leave/LeaveC free the slot, broadcast exitrpc, reset the shared counters
 * (PlayerCheck, LobbyV, myPlace, player0) and go back to scene 0. PlayerPrefs helpers keep a
 * "ScoreX" flag that warning0 clears and a resume during a match sets.
 */
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Photon.Realtime;
using TMPro;
using ExitGames.Client.Photon.StructWrapping;
using Firebase.Database;
using Firebase.Auth;

public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Static, so these values are shared by every MenuManager2 instance and survive scene loads.
    /// </summary>
    public static int tCrypto1 = 111111;
    public static int pCrypto1 = 111111;
    public static int tCrypto2 = 111111;
    public static int pCrypto2 = 111111;

    /// <summary>
    /// One value per player slot 1–6, each starting at 200.
    /// </summary>
    public static int maxHp1 = 200, maxHp2 = 200, maxHp3 = 200, maxHp4 = 200, maxHp5 = 200, maxHp6 = 200;
    public static int turnCheck = 1;
    public static int turnCheckX = 1;
    public static int checker = 1;
    /// <summary>
    /// X1–X3 start at -26, the same as the room's initial "X1"–"X3". A1 starts as "x", while A2, A3
    /// and the room's "A1" start as "idle".
    /// </summary>
    public static float X1 = -26, X2 = -26, X3 = -26;
    public static string A1 = "x", A2 = "idle", A3 = "idle";

    /// <summary>
    /// Runs as a coroutine. LobbyV is cleared at once, so a running LobbyConnect loop stops at its
    /// next check. The room is requested after a half-second wait.
    /// </summary>
    IEnumerator CreateRoom()
    {
        LootMaker.serverCheck = 2;
        LobbyV = 0;

        yield return new WaitForSeconds(0.5f);

        // Starting state of every synchronized key. Slots 1–3 start at X -26 and D 0, and slots
        // 4–6 at X 60 and D 180. The HP keys take initialHP (200 unless changed), and names 4–6
        // reuse "Player1".."Player3". Most counters start at 0, but "item5" is 5, "item6" is 4 and
        // "line" is 1.
        ExitGames.Client.Photon.Hashtable roomProperties = new ExitGames.Client.Photon.Hashtable {
            //МОБЫ
            {"mDir1", 0.0f},
            {"mDir2", 180.0f},
            {"mDir3", 0.0f},
            {"mDir4", 0.0f},
            {"timerM1", 0},
            {"timerM2", 0},
            {"timerM3", 0},
            {"timerM4", 0},
			
            {"elevator1", 0.0f},
            {"elevator2", 0.0f},
            //ЛУТ
            {"loot1", 0},
            {"loot2", 0},
            {"loot3", 0},
            {"loot4", 0},
            {"loot5", 0},
            {"loot6", 0},
            {"loot7", 0},
            {"loot8", 0},
            {"move1", "none"},
            {"move2", "none"},
            {"move3", "none"},
            {"move4", "none"},
            {"move5", "none"},
            {"move6", "none"},
            {"getLoot1", 0},
            {"getLoot2", 0},
            //Морфотекты
            {"jump1", 0},
            {"jump2", 0},
            {"jump3", 0},
            {"jump4", 0},
            {"jump5", 0},
            {"jump6", 0},
			
			{"M1", 0},
			{"M2", 0},
			{"M3", 0},
			{"M4", 0},
			{"M5", 0},
			{"M6", 0},
            //МОБЫ
            {"mobHP01", 200},
            {"mobHP02", 200},
            {"mobHP03", 200},
            {"mobHP04", 200},

            //ЭФФЕКТЫ
            //УРОН
            {"skillDMG1", 0},
            {"skillDMG2", 0},
            {"skillDMG3", 0},
            {"skillDMG4", 0},
            {"skillDMG5", 0},
            {"skillDMG6", 0},
            {"root1", 0},
            {"root2", 0},
            {"root3", 0},
            {"root4", 0},
            {"root5", 0},
            {"root6", 0},
            {"effects1", 0},
            {"effects2", 0},
            {"effects3", 0},
            {"effects4", 0},
            {"effects5", 0},
            {"effects6", 0},
			
            {"stationA1","station"},
            {"stationA2","station"},
            {"stationA3","station"},
            {"stationA4","station"},
			
			{"vamp1", 0},
            {"vamp2", 0},
            {"vamp3", 0},
            {"vamp4", 0},
            {"vamp5", 0},
            {"vamp6", 0},

            {"mobA1","m1Birth"},
            {"mobA2","m1Birth"},
            {"mobA3","m1Idle"},
            {"mobA4","m1Idle"},
            //КООРДИНАТЫ МОБОВ
            {"mobPosX1", 8.0f},
            {"mobPosY1", 5.0f},
            {"mobPosX2", 22.0f},
            {"mobPosY2", 5.0f},
            {"mobPosX3", -15.0f},
            {"mobPosY3", 5.0f},
            {"mobPosX4", -15.0f},
            {"mobPosY4", 5.0f},

            //Урон
            {"DMG1", 0},
            {"DMG2", 0},
            {"DMG3", 0},
            {"DMG4", 0},
            {"DMG5", 0},
            {"DMG6", 0},

            //КООРДИНАТЫ
            {"X1", -26.0f},
            {"Y1", 0.0f},
            {"D1", 0.0f},
            {"A1", "idle"},
            {"X2", -26.0f},
            {"Y2", 5.7f},
            {"D2", 0.0f},
            {"A2", "idle"},
            {"X3", -26.0f},
            {"Y3", 0.0f},
            {"D3", 0.0f},
            {"A3", "idle"},
            {"X4", 60.0f},
            {"Y4", 0.0f},
            {"D4", 180.0f},
            {"A4", "idle"},
            {"X5", 60.0f},
            {"Y5", 5.7f},
            {"D5", 180.0f},
            {"A5", "idle"},
            {"X6", 60.0f},
            {"Y6", 5.7f},
            {"D6", 180.0f},
            {"A6", "idle"},

            //gift
            {"giftCheck", 0},

            //ПЛАСТИКА
            {"head1", 0},
            {"head2", 0},
            {"head3", 0},
            {"head4", 0},
            {"head5", 0},
            {"head6", 0},
            {"body1", 0},
            {"body2", 0},
            {"body3", 0},
            {"body4", 0},
            {"body5", 0},
            {"body6", 0},
            {"hands1", 0},
            {"hands2", 0},
            {"hands3", 0},
            {"hands4", 0},
            {"hands5", 0},
            {"hands6", 0},
            {"weapon1", 0},
            {"weapon2", 0},
            {"weapon3", 0},
            {"weapon4", 0},
            {"weapon5", 0},
            {"weapon6", 0},

            //ОРУЖИЕ ПЛАСТИКА
            {"dmg1", 0},
            {"dmg2", 0},
            {"dmg3", 0},
            {"dmg4", 0},
            {"dmg5", 0},
            {"dmg6", 0},
            {"bonus1", 0},
            {"bonus2", 0},
            {"bonus3", 0},
            {"bonus4", 0},
            {"bonus5", 0},
            {"bonus6", 0},

            {"iLVL1x", 0},
            {"iLVL2x", 0},
            {"iLVL3x", 0},
            {"iLVL4x", 0},
            {"iLVL5x", 0},
            {"iLVL6x", 0},
			
            {"itemValueC", 0},

            {"dead1", "none"},
            {"dead2", "none"},
            {"dead3", "none"},
            {"dead4", "none"},
            {"dead5", "none"},
            {"dead6", "none"},

            {"itemS1", 0},
            {"itemS2", 0},
            {"itemS3", 0},
            {"itemS4", 0},
            {"itemS5", 0},
            {"itemS6", 0},

            {"started", 0},

            {"alarmX", 0},
            {"players", 0},
            {"tempDamage", 0},

            {"ezhik", 0},
            {"zombie", 0},
            {"voodoo", 0},
            {"droneBoom", 0},

            {"disc1", 0},
            {"disc2", 0},
            {"disc3", 0},
            {"disc4", 0},
            {"disc5", 0},
            {"disc6", 0},

            {"cursedPlace1", 0},
            {"cursedPlace2", 0},
            {"cursedPlace3", 0},
            {"cursedPlace4", 0},
            {"cursedPlace5", 0},
            {"cursedPlace6", 0},

            //ИТЕМ 1
            {"shield1", 0},
            {"shield2", 0},
            {"shield3", 0},
            {"shield4", 0},
            {"shield5", 0},
            {"shield6", 0},
            {"item1", 0},
            {"item2", 0},
            {"item3", 0},
            {"item4", 0},
            {"item5", 5},
            {"item6", 4},
            {"myItem1", 0},
            {"myItem2", 0},
            {"myItem3", 0},
            {"myItem4", 0},
            {"myItem5", 0},
            {"myItem6", 0},

            //ИТЕМ 2
            {"rage1", 0},
            {"rage2", 0},
            {"rage3", 0},
            {"rage4", 0},
            {"rage5", 0},
            {"rage6", 0},
            {"buff1", 0},
            {"buff2", 0},
            {"buff3", 0},
            {"buff4", 0},
            {"buff5", 0},
            {"buff6", 0},
            {"targetP1", 0},
            {"targetP2", 0},
            {"targetP3", 0},
            {"targetP4", 0},
            {"targetP5", 0},
            {"targetP6", 0},
            {"skillP1", 0},
            {"skillP2", 0},
            {"skillP3", 0},
            {"skillP4", 0},
            {"skillP5", 0},
            {"skillP6", 0},

            {"line", 1},

            {"char1", 0},
            {"char2", 0},
            {"char3", 0},
            {"char4", 0},
            {"char5", 0},
            {"char6", 0},

            {"rTimer", 8},
            //СТАРТОВЫЕ ЗАПИСИ ПРИ СОЗДАНИИ КОМНАТЫ
            {"p1HP", initialHP},                 //ХП
            {"p2HP", initialHP},
            {"p3HP", initialHP},
            {"p4HP", initialHP},
            {"p5HP", initialHP},
            {"p6HP", initialHP},

            {"p1maxHP", initialHP},
            {"p2maxHP", initialHP},
            {"p3maxHP", initialHP},
            {"p4maxHP", initialHP},
            {"p5maxHP", initialHP},
            {"p6maxHP", initialHP},

            {"p1Name","Player1"},
            {"p2Name","Player2"},
            {"p3Name","Player3"},
            {"p4Name","Player1"},
            {"p5Name","Player2"},
            {"p6Name","Player3"},

            {"p1ava", 0},
            {"p2ava", 0},
            {"p3ava", 0},
            {"p4ava", 0},
            {"p5ava", 0},
            {"p6ava", 0},
        };
        Dictionary<string, int> customRoomproperties = new Dictionary<string, int>();
        customRoomproperties.Add("C0", 1);

        RoomOptions roomOptions = new RoomOptions();
        // Only keys named here appear in the lobby's room list. The keys set above are seen only
        // by players inside the room.
        roomOptions.CustomRoomPropertiesForLobby = new string[] { "Authority" };
        roomOptions.CustomRoomProperties = roomProperties;
        // Matches the six per-slot key groups. When a seventh client tries to join, the full room
        // refuses it and that client's OnJoinRoomFailed runs.
        roomOptions.MaxPlayers = 6;
        Debug.Log("connect ..." + LootMaker.server);

        // Asynchronous: the outcome arrives later through OnCreatedRoom/OnJoinedRoom, so the log
        // below only records that the request was sent.
        PhotonNetwork.CreateRoom(LootMaker.server, roomOptions, null, null);

        // PlayerCheck 1 marks the creator. OnJoinedRoom then leaves it at 1 and skips writing the
        // slot-2 name, robot and avatar.
        if (PlayerCheck == 0)
        {
            PlayerCheck = 1;
        }

        Debug.Log("lobby created: " + LootMaker.server);
    }

    IEnumerator JoinRoom()
    {
        // Runs only from the menu (menuXgame 0). The joining client targets the same
        // LootMaker.server name the creator used.
        if (LootMaker.menuXgame == 0)
        {
            yield return new WaitForSeconds(0.1f);
            PhotonNetwork.ConnectUsingSettings();
            Debug.Log("connect      ..." + LootMaker.server);
            PhotonNetwork.JoinRoom(LootMaker.server);
        }

    }

    public override void OnJoinRoomFailed(short returnCode, string message)
    {

        Debug.Log("fail ХХХ");
        // The failure sound plays only once roomConnect has reached 5. LeaveC resets that counter
        // to 0.
        if (roomConnect >= 5)
        {
            // Plays the "sound" state on layer 0 from normalized time 0, so it restarts even if it
            // is already playing.
            sound0.transform.Find("xxx").gameObject.GetComponent<Animator>().Play("sound", 0, 0f);
        }
    }

    public void Lobby()
    {
        StartCoroutine(LobbyRoom());
    }

    public void LobbyV1()
    {
        // LobbyRoom waits 0.1 s before acting, so setting LobbyV after starting it changes
        // nothing. LobbyV 1 is the gate checked by the cell choices and by LobbyConnect.
        StartCoroutine(LobbyRoom());
        LobbyV = 1;
    }

    IEnumerator LobbyRoom()
    {
        yield return new WaitForSeconds(0.1f);

        NameS1.text = "qj";
    }

    /// <summary>
    /// Retry loop for the fixed room "Room01". Each pass waits 0.5 s, connects and joins, waits
    /// another 0.5 s, then starts a fresh copy of itself while LobbyV is 1 and the client is still
    /// outside a room. Setting LobbyV to 0 ends the chain.
    /// </summary>
    IEnumerator LobbyConnect()
    {
        yield return new WaitForSeconds(0.5f);
        PhotonNetwork.ConnectUsingSettings();
        PhotonNetwork.JoinRoom("Room01");
        yield return new WaitForSeconds(0.5f);

        if (LobbyV == 1 && !PhotonNetwork.InRoom)
        {
            StartCoroutine(LobbyConnect());
        }
    }

    public void cell1Choice()
    {
        if (LobbyV == 1)
        {
            StartCoroutine(cell1ChoiceC());
        }
    }

    /// <summary>
    /// Unlike cell1Choice this starts unconditionally, but cell2ChoiceC checks LobbyV itself, so
    /// the effect is the same.
    /// </summary>
    public void cell2Choice()
    {
        StartCoroutine(cell2ChoiceC());
    }

    #region Корутины выбора позиции
    IEnumerator cell1ChoiceC()
    {
        yield return new WaitForSeconds(0);
        if (LobbyV == 1)
        {
            // The room must already hold an int "cell1"; if the key is missing, the unboxing cast
            // throws. The value is read before the 0.2 s wait, and the test below uses that
            // earlier reading.
            int c1 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell1"];
            yield return new WaitForSeconds(0.2f);

            // The cell is claimed only if it is free and this client holds no cell yet (player0
            // 0). player0 then records the claimed cell number, 1 here and 2 in cell2ChoiceC.
            if (c1 == 0 && player0 == 0)
            {
                ExitGames.Client.Photon.Hashtable roomProps = new ExitGames.Client.Photon.Hashtable();
                roomProps["cell1"] = 1;
                // The three SetCustomProperties calls below each send a separate update, and every
                // client's OnRoomPropertiesUpdate receives them one by one.
                PhotonNetwork.CurrentRoom.SetCustomProperties(roomProps);
                player0 = 1;
                inCheck1 = 5;
                ExitGames.Client.Photon.Hashtable roomProps2 = new ExitGames.Client.Photon.Hashtable();
                roomProps2["incheck1"] = inCheck1;
                PhotonNetwork.CurrentRoom.SetCustomProperties(roomProps2);

                //Создание переменной, хранящих id игрока
                string id1 = PhotonNetwork.LocalPlayer.UserId;
                ExitGames.Client.Photon.Hashtable adder2 = new ExitGames.Client.Photon.Hashtable();
                adder2["cell1id"] = id1;
                PhotonNetwork.CurrentRoom.SetCustomProperties(adder2);
            }
        }
    }

    IEnumerator cell2ChoiceC()
    {
        yield return new WaitForSeconds(0);
        if (LobbyV == 1)
        {
            int c2 = (int)PhotonNetwork.CurrentRoom.CustomProperties["cell2"];
            yield return new WaitForSeconds(0.2f);
            if (c2 == 0 && player0 == 0)
            {
                ExitGames.Client.Photon.Hashtable roomProps = new ExitGames.Client.Photon.Hashtable();
                roomProps["cell2"] = 1;
                PhotonNetwork.CurrentRoom.SetCustomProperties(roomProps);
                player0 = 2;
                inCheck2 = 5;
                ExitGames.Client.Photon.Hashtable roomProps2 = new ExitGames.Client.Photon.Hashtable();
                roomProps2["incheck2"] = inCheck2;
                PhotonNetwork.CurrentRoom.SetCustomProperties(roomProps2);

                //Создание переменной, хранящих id игрока
                string id2 = PhotonNetwork.LocalPlayer.UserId;
                ExitGames.Client.Photon.Hashtable adder3 = new ExitGames.Client.Photon.Hashtable();
                adder3["cell2id"] = id2;
                PhotonNetwork.CurrentRoom.SetCustomProperties(adder3);
            }
            // Logged whether or not cell 2 was claimed. A missing "cell1id" casts to null and
            // prints as "id1 ".
            string id1 = (string)PhotonNetwork.CurrentRoom.CustomProperties["cell1id"];
            Debug.Log("id1 " + id1);
        }
    }
    #endregion

    public void xxx1()
    {
        Debug.Log("1111111111111111111111x ");
    }

    #region Присоедин. к комнате
    public override void OnJoinedRoom()
    {
        // A joiner that did not create the room moves from 0 to 2. The creator already holds 1,
        // and LeaveC returns it to 0 for the next session.
        if (PlayerCheck == 0)
        {
            PlayerCheck = 2;
        }

        //Замена переменной отвечающей за имя игрока в Лобби.
        if (PlayerCheck != 1 && PhotonNetwork.CurrentRoom.PlayerCount == 2)
        {
            ExitGames.Client.Photon.Hashtable adder = new ExitGames.Client.Photon.Hashtable();
            adder["p2Name"] = Nickname;
            PhotonNetwork.CurrentRoom.SetCustomProperties(adder);
            ExitGames.Client.Photon.Hashtable adder1 = new ExitGames.Client.Photon.Hashtable();
            adder1["p2RobotV"] = LootMaker.chosenRobot0;
            PhotonNetwork.CurrentRoom.SetCustomProperties(adder1);
            ExitGames.Client.Photon.Hashtable adder1x = new ExitGames.Client.Photon.Hashtable();
            adder1x["p2ava"] = LootMaker.AvaChoice;
            PhotonNetwork.CurrentRoom.SetCustomProperties(adder1x);
        }
        // Loads build index 3 locally with SceneManager, not through PhotonNetwork.LoadLevel.
        // menuXgame 1 then marks the client as in a game, which JoinRoom and OnApplicationPause
        // test.
        SceneManager.LoadScene(3);
        LootMaker.menuXgame = 1;
    }
    #endregion

    public override void OnCreatedRoom()
    {
        SceneManager.LoadScene(3);
        LootMaker.menuXgame = 1;
    }

    public override void OnPlayerEnteredRoom(Player otherPlayer)
    {
        // placecC is restarted on each arrival or departure, but only by clients that already hold
        // a place (myPlace not 0).
        if (myPlace != 0)
        {
            StartCoroutine(placecC());
        }
    }

    public override void OnPlayerLeftRoom(Player otherPlayer)
    {
        if (myPlace != 0)
        {
            StartCoroutine(placecC());
        }
    }

    public override void OnRoomPropertiesUpdate(ExitGames.Client.Photon.Hashtable propertiesThatChanged)
    {
        // n runs 1–6. Each changed "pNHP" is copied into the public static field "hpN" by
        // reflection, so {"p3HP": 150} sets hp3 to 150. If a field "hpN" does not exist or is not
        // static, GetField returns null or SetValue fails.
        for (int n = 1; n < 7; n++)
        {
            if (propertiesThatChanged.ContainsKey("p" + n + "HP"))
            {
                typeof(MenuManager2).GetField("hp" + n).SetValue(null, (int)propertiesThatChanged["p" + n + "HP"]);
            }
        }
        // Only n 1 and 2 are covered, matching the static mobHP01 and mobHP02 below. Changes to
        // "mobHP03" and "mobHP04" are not copied.
        for (int n = 1; n < 3; n++)
        {
            if (propertiesThatChanged.ContainsKey("mobHP0" + n))
            {
                typeof(MenuManager2).GetField("mobHP0" + n).SetValue(null, (int)propertiesThatChanged["mobHP0" + n]);
            }
        }
    }

    public void Leave()
    {

        // leaveChack stops a second tap from starting LeaveC again. LeaveC sets it back to 0 at
        // its end, about 0.6 s later.
        if (leaveChack == 0)
        {
            soundX = "s" + (1).ToString();
            StartCoroutine(addSoundxC());
            StartCoroutine(LeaveC());

            leaveChack = 1;
        }
    }

    IEnumerator LeaveC()
    {
        // The "charN" slot is released only when the match was not won. It must run before myPlace
        // is cleared, so myPlace 4 writes "char4" = 0.
        if (win == 0)
        {
            string place = "char" + (myPlace).ToString();
            ExitGames.Client.Photon.Hashtable adder1 = new ExitGames.Client.Photon.Hashtable();
            adder1[place] = 0;
            PhotonNetwork.CurrentRoom.SetCustomProperties(adder1);
        }
        tempMe = myPlace;
        tempParameter = 0;
        // Sent to all clients while tempMe still holds the old slot number, before myPlace is
        // zeroed below.
        photonView.RPC("exitrpc", RpcTarget.All, tempMe, tempParameter);
        myPlace = 0;
        inServer = 0;
        roomConnect = 0;
        PlayerCheck = 0;
        LobbyV = 0;
        PlayerCheck = 0;
        player0 = 0;

        serverCheck = 0;

        // The reset above takes effect at once. The scene change and room exit wait 0.6 s and run
        // only if the client is still marked as in a game.
        yield return new WaitForSeconds(0.6f);
        if (LootMaker.menuXgame != 0)
        {
            SceneManager.LoadScene(0);
            PhotonNetwork.LoadLevel("0DT");
            LootMaker.menuXgame = 0;
        }
        // Leaves the room with becomeInactive true, then clears leaveChack so Leave can run again.
        PhotonNetwork.LeaveRoom(true);
        leaveChack = 0;
    }


    private int parts = 111111;
    private float colorChange = 1.0f;
    private int disc1 = 1;
    private int disc2 = 1;
    private int disc3 = 1;
    private int disc4 = 1;
    private int disc5 = 1;
    private int disc6 = 1;


    /// <summary>
    /// Starting values match the room's initial "dead1".."dead6", "mobA3" and "mobA4" properties.
    /// </summary>
    private string dead1 = "none";
    private string dead2 = "none";
    private string dead3 = "none";
    private string dead4 = "none";
    private string dead5 = "none";
    private string dead6 = "none";

    private string mobA3 = "m1Idle";
    private string mobA4 = "m1Idle";

    /// <summary>
    /// Public lists and floats are serialized by Unity, so values set in the Inspector replace
    /// these defaults.
    /// </summary>
    public List<GameObject> Chosens = new List<GameObject>();
    public List<GameObject> ChosensX = new List<GameObject>();
    public List<GameObject> ChosenCores = new List<GameObject>();
    public List<GameObject> ChosenCoresX = new List<GameObject>();

    bool tg = true;
    public float delayT = 0.05f;
    public float delayTx = 0.3f;

    int coin = 2;

    float lTime = -1f;

    /// <summary>
    /// Clears the "ScoreX" flag that OnApplicationPause sets to 1, and restarts the theme one
    /// second later through mt.
    /// </summary>
    public void warning0()
    {
        StartCoroutine(mt());

        frame = 1;
        SaveScore2("ScoreX", 0);
    }

    IEnumerator mt()
    {
        yield return new WaitForSeconds(1f);
        // Turning mainTheme off and on makes its components run OnDisable/OnEnable again. Then
        // child "s1" is shown and "s2" hidden; a missing child makes Find return null and the call
        // fails.
        mainTheme.SetActive(false);
        mainTheme.SetActive(true);
        mainTheme.transform.Find("s1").gameObject.SetActive(true);
        mainTheme.transform.Find("s2").gameObject.SetActive(false);
    }



    IEnumerator otherPlayerLeaveC()
    {
        yield return new WaitForSeconds(1.5f);
    }

    private void SaveScore2(string key2, int value)
    {
        // PlayerPrefs.Save writes to disk now, rather than only at application quit.
        PlayerPrefs.SetInt(key2, value);
        PlayerPrefs.Save();
    }

    private void SaveScore(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// An absent key yields the text "nickname" instead of an empty string.
    /// </summary>
    private string LoadScore(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "nickname";
    }

    /// <summary>
    /// An absent key yields 0, the same value warning0 stores.
    /// </summary>
    private int LoadScore2(string key2)
    {
        if (PlayerPrefs.HasKey(key2))
        {
            return PlayerPrefs.GetInt(key2);
        }
        return 0;
    }

    // Событие, которое вызывается, когда приложение сворачивается и разворачивается на мобильных устройствах
    private void OnApplicationPause(bool pauseStatus)
    {
        // Unity passes false when the app resumes. A resume during an unwon match (menuXgame 1,
        // win 0) leaves the room and sets "ScoreX" to 1. It calls LeaveC directly, so the Leave
        // sound and the leaveChack guard are bypassed.
        if (pauseStatus == false)
        {
            if (LootMaker.menuXgame == 1 && win == 0)
            {
                StartCoroutine(LeaveC());
                SaveScore2("ScoreX", 1);
            }
        }
    }

    // Событие, вызывающееся при смене фокуса на ПК и ноутбуках
    private void OnApplicationFocus(bool hasFocus)
    {
    }

    // Метод отключения клиента от сервера
    private void DisconnectFromServer()
    {
        // Only the room is left; the Photon connection stays up and the client returns to the
        // master server.
        PhotonNetwork.LeaveRoom(true);
    }

    public static int energyVolume = 100;


    public static int mySkill1 = 5, mySkill2 = 5;
    /// <summary>
    /// Read at runtime by CreateRoom for every "pNHP" and "pNmaxHP" key. It also seeds mobHP01/02
    /// below; static initializers in one file run in text order, so those get 200, not 0.
    /// </summary>
    public static int initialHP = 200;

    public static int usageMax = 100;


    public static int mpBlock = 1;
    public static int eCheck = 1;
    public static int eCheck2 = 1;

    public static int jumpLimit = 3;
    public static int lootLimit1 = 1;
    public static int lootLimit2 = 1;

    public static int viewNext = 1000;




    /// <summary>
    /// Static, so the list outlives scene loads and is shared by every instance.
    /// </summary>
    public static List<GameObject> dusts = new List<GameObject>(); //Облачко после удара


    /// <summary>
    /// These defaults match the room's initial "X4".."X6" (60), "D4".."D6" (180) and "A4".."A6"
    /// ("idle").
    /// </summary>
    public static float X4 = 60, D4 = 180;
    public static string A4 = "idle";
    public static float X5 = 60, D5 = 180;
    public static string A5 = "idle";
    public static float X6 = 60, D6 = 180;
    public static string A6 = "idle";

    //Маски координат мобов
    public static float mobPosX1 = 8, mobPosY1 = 5, mobPosX2 = 22, mobPosY2 = 5, mobPosX3 = -15, mobPosY3 = 5,
        mobPosX4 = -15, mobPosY4 = 5;

    /// <summary>
    /// Matches the initial "mDir2" room value; the other mob directions start at 0.
    /// </summary>
    public static float mDir2 = 180;

    //Маска анимаций мобов
    public static string mobA1 = "m1Birth", mobA2 = "m1Birth";

    //Маски здоровья мобов
    public static int mobHP01 = initialHP, mobHP02 = initialHP;
}
