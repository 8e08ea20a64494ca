// The classic game (host argument "classic"): menu, robot room, bosses, lobby (scene 0), fights (scenes 1, 2).
using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the game in its classic mode and plays through the menu, robot room, boss pages, lobby
/// and both fight scenes, checking statics on LootMaker, MenuManager, HealthBar classes and the
/// room's properties.
/// </summary>
public class ClassicTests
{
    /// <summary>
    /// Searches every object the engine tracks, inactive ones included, so closed panels such as
    /// RobotRoom can be checked. First throws if no object has the name.
    /// </summary>
    static GameObject Any(string name) => Engine.Objects.First(g => g.name == name);
    /// <summary>
    /// Returns null when the renderer has no sprite, rather than throwing.
    /// </summary>
    static string Sprite(string path) => Play.Obj(path).GetComponent<SpriteRenderer>().sprite?.name;
    static string Anim(string path) => Play.Obj(path).GetComponent<Animator>().state;
    static object Room(string key) => PhotonNetwork.CurrentRoom.CustomProperties[key];
    /// <summary>
    /// Writes the two room properties the other client would set when sitting: the seat flag cellN
    /// = 1 and that seat's cryptogram.
    /// </summary>
    static void OtherClientTakes(string seat, int crypto)
        => PhotonNetwork.CurrentRoom.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { ["cell" + seat] = 1, ["p" + seat + "Crypto"] = crypto });

    // The lobby as a player meets it: Create, seats taken (by the other client first when we sit in seat 2),
    // GameStart loads the duel (scene 1).
    static void Duel(bool seat1, int otherCrypto)
    {
        // Create plus 1.5 s puts this client in the lobby room before any seat is taken.
        Play.Do("call MenuManager Create", "wait 1.5");
        // For seat 2, the other client sits in seat 1 first, as the duel needs both seats filled.
        if (!seat1) OtherClientTakes("1", otherCrypto);
        Play.Do("call MenuManager cell" + (seat1 ? 1 : 2) + "Choice", "wait 0.5");
        if (seat1) OtherClientTakes("2", otherCrypto);
        // The 4 s wait gives GameStart time to load scene 1.
        Play.Do("wait 4");
        Assert.Equal(1, Engine.CurrentScene);
    }

    [Fact]
    public void C1_NicknameIsSavedAndShown()
    {
        // The prefs line presets the saved nickname Ann, which the Name text shows at start.
        Play.Start(classic: true, prefs: "ScoreNick=s:Ann\n");
        Play.Do("wait 0.1");
        Assert.Equal("Ann", Play.Text("Name"));
        // NicknameOk0 only shows the typed name. The saved ScoreNick stays Ann until NicknameOk
        // runs.
        Play.Do("type inputField Bob", "call MenuManager NicknameOk0");
        Assert.Equal("Bob", Play.Text("Name"));
        Assert.Equal("Ann", PlayerPrefs.GetString("ScoreNick"));
        Play.Do("call MenuManager NicknameOk");
        Assert.Equal("Bob", PlayerPrefs.GetString("ScoreNick"));
        // An empty name confirms as "xxx".
        Play.Do("type inputField ", "call MenuManager NicknameOk");
        Assert.Equal("xxx", Play.Text("Name"));
    }

    [Fact]
    public void C2_RobotRoomPartButtonsChangeThePartsAndTheCryptogram()
    {
        Play.Start(classic: true);
        Play.Do("call MenuManager RobotRoomButton", "wait 1");
        Assert.True(Any("RobotRoom").activeSelf);
        Assert.Equal("head", Sprite("RobotRoom/Robot/Char/head"));
        // rHead selects the head row and rRight steps it to head2. The cryptogram reads 21111111
        // after that choice.
        Play.Do("call MenuManager rHead", "call MenuManager rRight", "wait 0.1");
        Assert.Equal("head2", Sprite("RobotRoom/Robot/Char/head"));
        Assert.Equal(21111111, LootMaker.cryptogram);
        Play.Do("call MenuManager rBody", "call MenuManager rRight", "wait 0.1");   // from the body's own variant
        Assert.Equal("body2", Sprite("RobotRoom/Robot/Char/body"));
        // Three presses from body2 end on body4, not beyond it.
        Play.Do("call MenuManager rRight", "call MenuManager rRight", "call MenuManager rRight", "wait 0.1");
        Assert.Equal("body4", Sprite("RobotRoom/Robot/Char/body"));
        // One step left shows body3 on the body button, and the cryptogram becomes 21131111.
        Play.Do("call MenuManager rLeft", "wait 0.1");
        Assert.Equal("body3", Sprite("RobotRoom/bodyB/pic"));
        Assert.Equal(21131111, LootMaker.cryptogram);

        LootMaker.headP = 2121;                                     // heads 1 and 3 owned: none right of 3
        // Each press gets 0.5 s before the next. Stepping right ends on head3, with nothing
        // further to the right.
        Play.Do("call MenuManager rHead", "call MenuManager rRight", "wait 0.5", "call MenuManager rRight", "wait 0.5");
        Assert.Equal("head3", Sprite("RobotRoom/Robot/Char/head"));
        // Stepping left from head3 reaches plain head, skipping head2, which headP marks as not
        // owned.
        Play.Do("call MenuManager rLeft", "wait 0.5", "call MenuManager rLeft", "wait 0.5");
        Assert.Equal("head", Sprite("RobotRoom/Robot/Char/head"));
    }

    [Fact]
    public void C3_BossesPagesAndLevelGate()
    {
        Play.Start(classic: true);
        // Opening the boss pages also hides the Character object.
        Play.Do("call MenuManager BOSSESbutton");
        Assert.True(Any("BOSSES").activeSelf);
        Assert.False(Any("Character").activeSelf);
        // NextLVL shows the Q1 page and PrevLVL returns to lvl1.
        Play.Do("call MenuManager NextLVL");
        Assert.Equal("Q1", Play.Obj("boss1").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Play.Do("call MenuManager PrevLVL");
        Assert.Equal("lvl1", Play.Obj("boss1").GetComponent<UnityEngine.UI.Image>().sprite.name);

        // Play2 is refused while lvlDone is below 3, so scene 0 stays loaded.
        Play.Do("call MenuManager Play2", "wait 0.1");
        Assert.Equal(0, Engine.CurrentScene);
        LootMaker.lvlDone = 3;
        Play.Do("call MenuManager Play2", "wait 0.1");
        Assert.Equal(1, Engine.CurrentScene);
        // The level-2 fight opens with BossHP 200, against 100 for Play1 in C5.
        Assert.Equal(200, HealthBarRed.BossHP);
        Assert.Equal("head2", Sprite("head"));
        Assert.Equal("lvl2", Sprite("BossAva"));

        // Loads the menu immediately, without waiting for the end of the frame.
        Engine.LoadSceneNow(0);
        // PlayNPC loads scene 2 and marks menuXgame as 2.
        Play.Do("call MenuManager PlayNPC", "wait 3");
        Assert.Equal(2, Engine.CurrentScene);
        Assert.Equal(2, LootMaker.menuXgame);
        Assert.Equal(0, LootLine.indicator);                     // no boss, so no chest without a fight
    }

    [Fact]
    public void C4_LobbyReachesTheDuelAndLeaves()
    {
        Play.Start(classic: true);
        // Connect alone joins nothing, because the room has not been created yet.
        Play.Do("wait 0.1", "call MenuManager Connect", "wait 0.5");
        Assert.False(PhotonNetwork.InRoom);                       // no "Room01" yet
        // Create makes Room01, opens the Lobby panel and counts this player as PlayerCheck 1.
        Play.Do("call MenuManager Create", "wait 1.5");
        Assert.Equal("Room01", PhotonNetwork.CurrentRoom.Name);
        Assert.True(Any("Lobby").activeSelf);
        Assert.Equal(1, MenuManager.PlayerCheck);
        OtherClientTakes("1", 11111111); OtherClientTakes("2", 11111111);   // both seats held by others:
        Play.Do("call MenuManager cell2Choice", "wait 5.5");             // a click starts nothing (the check frees them)
        Assert.Equal(0, Engine.CurrentScene);
        // After the check freed the seats, seat 1 is taken by this client, which becomes
        // ServerKing.
        Play.Do("call MenuManager cell1Choice", "wait 1");
        Assert.Equal(1, Room("cell1"));
        Assert.Equal(1, MenuManager.ServerKing);

        // Both exits must leave the room, reset menuXgame and the name, and allow creating and
        // sitting again for the next pass.
        foreach (var leave in new[] { "Leave", "reloadroom" })
        {
            Play.Do("call MenuManager " + leave, "wait 1");
            Assert.False(PhotonNetwork.InRoom);
            Assert.Equal(0, LootMaker.menuXgame);
            Assert.Equal("xxx", Play.Text("Name"));
            Play.Do("call MenuManager Create", "wait 1.5", "call MenuManager cell1Choice", "wait 0.5");
        }

        // the one who held seat 1 before is player 2 in this duel: its robot goes to p2, the enemy's is drawn
        Play.Do("call MenuManager Leave", "wait 1", "call MenuManager RobotRoomButton", "wait 1", "call MenuManager rHead", "call MenuManager rRight", "wait 0.1");
        Play.Do("type inputField Ann", "call MenuManager NicknameOk");
        // Sits in seat 2 after the other client took seat 1 with 31111111.
        Duel(seat1: false, 31111111);
        // In the duel, menuXgame is 3 and the boss animation choice is 4.
        Assert.Equal(3, LootMaker.menuXgame);
        Assert.Equal(4, BossMoves.AnimChoice);
        Play.Do("wait 1");
        // This client's cryptogram and nickname are stored under the p2 keys, and the other
        // client's cryptogram under p1.
        Assert.Equal(21111111, Room("p2Crypto"));
        Assert.Equal(31111111, Room("p1Crypto"));
        Assert.Equal("Ann", Room("p2Nick"));
        Assert.Equal("", Room("p2RNick"));                          // no robot nickname set: "" as in the scene
        // The enemy's cryptogram 31111111 is kept and drawn as head3 on the Box robot.
        Assert.Equal(31111111, MenuManager.enemyCrypto);
        Assert.Equal("head3", Sprite("RobotRoom/Box/Char/head"));
    }

    [Fact]
    public void C5_BossPatrolsHitsThePlayerAndDropsTheChest()
    {
        Play.Start(classic: true);
        // Play1 starts the level-1 fight, and after 8 s BossHP is 100.
        Play.Do("call MenuManager Play1", "wait 8");
        Assert.Equal(100, HealthBarRed.BossHP);
        float x0 = Play.Obj("Boss").transform.position.x;
        // Polls for up to 120 × 0.5 = 60 s until the boss has hurt the player.
        for (int i = 0; i < 120 && HealthBarBlue.PlayerHP == 100; i++) Play.Do("wait 0.5");
        // By then the boss has walked more than 3 units left, towards the player.
        Assert.True(Play.Obj("Boss").transform.position.x < x0 - 3);
        Assert.True(HealthBarBlue.PlayerHP < 100);

        Play.Do("touch attack Boss");                              // the player's shot
        // A hit puts the boss into its hurt animation and uses up the shot object.
        Assert.Equal("hurt", Anim("Boss"));
        Assert.False(Any("attack").activeSelf);

        HealthBarBlue.PlayerHP = 0;                               // the player loses: the boss stands
        Play.Do("wait 2");
        Assert.Equal(1, controller.death);
        Assert.Equal("BossIdle", Anim("Boss"));

        // When the boss dies, the chest fills within 3 s: LootLine reaches 100, one child is added
        // under Chest, and progress becomes 1.
        HealthBarRed.BossHP = 0;
        Play.Do("wait 3");
        Assert.Equal(100, LootLine.indicator);
        Assert.Equal(1, Play.Obj("Chest").transform.childCount);
        Assert.Equal(1, LootMaker.progress);
    }

    [Fact]
    public void C5_BossShotsFlyTowardsThePlayer()
    {
        // Finds the first boss shot clone, or null when none exists yet.
        GameObject Shot() => Engine.Objects.FirstOrDefault(g => g.name == "bulletPrefab(Clone)");
        // The scene is restarted up to 8 times, because the boss may pick other attacks first.
        for (int attempt = 0; attempt < 8 && Shot() == null; attempt++)   // the boss picks its attacks at random
        {
            Play.Start(classic: true);
            Play.Do("call MenuManager Play1");
            // Each run waits up to 600 × 0.1 = 60 s, stopping at the first shot or at the player's
            // death.
            for (int i = 0; i < 600 && Shot() == null && controller.death == 0; i++) Play.Do("wait 0.1");
        }
        float x = Shot().transform.position.x;
        // The boss stands at x 6 and the player at −3.5, so the shot appears left of the boss and
        // keeps moving left.
        Assert.True(x < Play.Obj("Boss").transform.position.x);
        Play.Do("wait 0.1");
        Assert.True(Shot().transform.position.x < x);
    }

    [Fact]
    public void C6_HazardsBonusesShotsAndEffects()
    {
        Play.Start(classic: true);
        // The NPC fight, scene 2, has the hazards and bonuses but no boss.
        Play.Do("call MenuManager PlayNPC", "wait 0.1");
        var player = Play.Obj("Player");
        // Tcol costs 25 HP (100 → 75) and is switched off.
        Play.Do("touch Tcol Player");
        Assert.Equal(75, HealthBarBlue.PlayerHP);
        Assert.False(Any("Tcol").activeSelf);
        // The boss shot costs 10 more (75 → 65).
        Play.Do("touch bulletPrefab Player", "wait 0.1");
        Assert.Equal(65, HealthBarBlue.PlayerHP);
        Play.Do("touch toxicMissile Player");
        Assert.Equal(1, controller.trapCheck);
        Play.Do("touch droneMissile Player");
        Assert.Equal("bombX", Anim("droneMissile"));

        float y0 = Play.Obj("dinamicBlock1").transform.position.y;
        // MainBlock costs 30 (65 → 35). Within 3.1 s it also puts the player at point01a and moves
        // dinamicBlock1.
        Play.Do("touch MainBlock Player", "wait 3.1");
        Assert.Equal(35, HealthBarBlue.PlayerHP);
        Assert.Equal(Play.Obj("point01a").transform.position, player.transform.position);
        Assert.NotEqual(y0, Play.Obj("dinamicBlock1").transform.position.y);

        // Standing on bonus2 collects it: collectedB1 becomes 2 and its tag turns to bonus0.
        player.transform.position = Play.Obj("bonus2").transform.position;
        Play.Do("wait 0.1");
        Assert.Equal(2, LootMaker.collectedB1);
        Assert.Equal("bonus0", Play.Obj("bonus2").tag);
        player.transform.position = Play.Obj("bonus1").transform.position;   // a second one collected, then put
        Play.Do("wait 0.1");                                                 // onto the first: the first goes
        var bonus1 = Play.Obj("bonus1");
        var bonus2 = Play.Obj("bonus2");
        // A collider is added so that bonus1's overlap with bonus2 registers. After that, bonus2
        // is removed.
        bonus1.AddComponent<BoxCollider2D>();
        bonus1.transform.position = bonus2.transform.position;
        Play.Do("wait 0.1");
        Assert.DoesNotContain(bonus2, Engine.Objects);

        // A dmg2 clone tagged dmgEff2 falls below its start within 0.5 s and is destroyed by its
        // off message.
        var dmg = Object.Instantiate(Play.Obj("dmg2"), Vector3.zero, Quaternion.identity);
        dmg.tag = "dmgEff2";
        Play.Do("wait 0.5");
        Assert.True(dmg.transform.position.y < 0);
        dmg.SendMessage("off");
        Assert.DoesNotContain(dmg, Engine.Objects);
    }

    [Fact]
    public void C7_DuelRobotMovesAndJumpsAndMissilesHit()
    {
        Play.Start(classic: true);
        // Seat 1, so this client drives BossMoves2 and its jump shows under p1Jump.
        Duel(seat1: true, 11111111);
        var robot = Play.Obj("BossMoves2");
        // One second right, then one second left, must end more than 0.5 left of the turning
        // point.
        Play.Do("call BossMoves2 MoveRight", "wait 1");
        float x = robot.transform.position.x;
        Play.Do("call BossMoves2 MoveLeft", "wait 1");
        Assert.True(robot.transform.position.x < x - 0.5f);
        // MoveOff returns the robot to idle, and it no longer drifts.
        Play.Do("call BossMoves2 MoveOff", "wait 0.5");
        Assert.Equal("BossIdle", Anim("BossMoves2"));
        x = robot.transform.position.x;
        Play.Do("wait 0.5");
        Assert.Equal(x, robot.transform.position.x);

        // Jump gives upward velocity at once and sets p1Jump to 1. The flag clears within one
        // second.
        Play.Do("call BossMoves2 Jump", "wait 0.1");
        Assert.True(robot.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.Equal(1, PhotonNetwork.CurrentRoom.CustomProperties["p1Jump"]);
        Play.Do("wait 1");
        Assert.Equal(0, PhotonNetwork.CurrentRoom.CustomProperties["p1Jump"]);

        // The missile built with tag missiles has turned into boom and plays bullet0.
        Assert.Equal("boom", Play.Obj("missile1").tag);
        Assert.Equal("bullet0", Anim("missile1"));
    }
}
