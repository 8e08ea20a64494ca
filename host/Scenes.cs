// The host's scene builders: no scene files exist, so each scene's scripts are put on named objects here.
using Photon.Pun;
using UnityEngine;

public static class Scenes
{
    public static void Register(bool classic)
    {
        Engine.SceneBuilders[0] = classic ? ClassicMenu : Menu;
        Engine.SceneBuilders[1] = () => Fight(withBoss: true);
        Engine.SceneBuilders[2] = () => Fight(withBoss: false);
        Engine.SceneBuilders[3] = Arena;
        PhotonNetwork.SceneNames["0DT"] = 0;
    }

    static GameObject Make(string path) => GameObject.Find(path);

    static void Menu()
    {
        Make("MenuManager2").AddComponent<PhotonView>();
        Make("MenuManager2").AddComponent<MenuManager2>();
        Make("ConnectToServer").AddComponent<ConnectToServer>();
        Make("ButtonController").AddComponent<ButtonController>();
    }

    static void ClassicMenu()
    {
        Make("MenuManager").AddComponent<PhotonView>();
        Make("MenuManager").AddComponent<MenuManager>();
        Make("ConnectToServer").AddComponent<ConnectToServer>();
        // panels the buttons open start closed
        foreach (var panel in new[] { "RobotRoom", "BOSSES", "Lobby", "x" }) Make(panel).SetActive(false);
    }

    // Scene 1 (boss fight / duel) and scene 2 (NPC fight): the arena between point01 and point02, the player,
    // the hazards and templates (parked off-stage), the bonuses, the player's shot; scene 1 also the boss,
    // the duel robot with its cards and missiles, and the MenuManager that starts the duel.
    static void Fight(bool withBoss)
    {
        At("point01", -6, 0); At("point02", 6, 0); At("point04", 0, 0);
        At("point01a", -1, 2); At("point01b", -1, -2);
        var player = At("Player", -3.5f, 0, "MainChar");
        player.AddComponent<CapsuleCollider2D>();
        At("PlayerHP", -3.5f, 1).AddComponent<HealthBarBlue>();
        At("Tcol", 2, 0);
        At("MainBlock", 0, -4);
        At("dinamicBlock1", -1, 0); At("dinamicBlock2", -1, 0);
        At("attack", -3, 0);
        At("bonus1", -6, 3, "bonus"); At("bonus2", 0, 3, "bonus"); At("bonus3", 4, 3, "bonus");
        foreach (var t in new[] { "bulletPrefab", "needlePrefab", "toxicMissile", "droneMissile", "mob1", "mob2", "dmg2", "deathEffect", "TeleportEffect", "Chest" })
            At(t, 0, -100);
        // script order (Unity's Script Execution Order): the HP bar before the boss, the duel robot's Start
        // (which also writes HealthBarRed.BossHP) before the boss's, so the level's boss HP stands
        if (withBoss)
        {
            var boss = At("Boss", 6, 0, "enemy");
            boss.AddComponent<Rigidbody2D>();
            At("BossAttack", 4.5f, 0);                   // the boss's arm, ahead of it
            At("Player2", 5, 0.7f, "player2");
            var duel = At("BossMoves2", -5, 0.7f, "player1");
            duel.AddComponent<Rigidbody2D>();
            duel.AddComponent<BossMoves2>();
            boss.AddComponent<BossMoves>();
        }
        Make("bulletPrefab").tag = "missile";
        Hazard(player);
        Hazard(Make("Tcol"));
        Hazard(Make("bulletPrefab")).bullet = Make("bulletPrefab");
        Hazard(Make("needlePrefab")).needle = Make("needlePrefab");
        Hazard(Make("toxicMissile")).trap = Make("toxicMissile");
        Hazard(Make("droneMissile")).bomb = Make("droneMissile");
        Hazard(Make("MainBlock")).MainBlock = Make("MainBlock");
        Hazard(Make("dinamicBlock1"));
        Make("PlayerHP").transform.SetParent(player.transform);
        foreach (var b in new[] { "bonus1", "bonus2", "bonus3" }) Make(b).AddComponent<bActions>();
        Make("attack").AddComponent<attack>();
        foreach (var e in new[] { "dmg2", "deathEffect", "TeleportEffect" }) Make(e).AddComponent<ChestX>();
        if (!withBoss) return;
        Make("BossAttack").transform.SetParent(Make("Boss").transform);
        foreach (var c in new[] { "card1", "card2", "rush1", "rush2" }) Make(c).AddComponent<actions3>();
        At("missile1", -6, 0.7f, "missiles").AddComponent<actions3>();
        Make("MenuManager").AddComponent<PhotonView>();
        Make("MenuManager").AddComponent<MenuManager>();
    }

    static GameObject At(string name, float x, float y, string tag = null)
    {
        var go = Make(name);
        go.transform.position = new Vector3(x, y);
        if (tag != null) go.tag = tag;
        return go;
    }

    static actions Hazard(GameObject go)
    {
        var a = go.AddComponent<actions>();
        a.MainChar = Make("Player");
        return a;
    }

    static void Arena()
    {
        for (int n = 1; n <= 6; n++)
        {
            var ch = Make("newMain/char" + n);
            ch.tag = n <= 3 ? "team1" : "team2";
            ch.AddComponent<PhotonView>();
            ch.AddComponent<actions>();
            Make("newMain/char" + n + "/col" + n).AddComponent<col>();
        }
        Make("MenuManager2").AddComponent<PhotonView>();
        var mm = Make("MenuManager2").AddComponent<MenuManager2>();
        mm.Player1 = Make("newMain/char1"); mm.Player2 = Make("newMain/char2"); mm.Player3 = Make("newMain/char3");
        mm.Player4 = Make("newMain/char4"); mm.Player5 = Make("newMain/char5"); mm.Player6 = Make("newMain/char6");
        mm.placeArrows = Make("ui/placeArrows"); // the slot arrows, shown by the match's start
        mm.placeArrows.SetActive(false);
        var floor = Make("newMain/floor"); // the ground the robots stand on (a "block"); a wide circle in the stand-in
        floor.tag = "block";
        floor.transform.position = new Vector3(0, -100000, 0);
        floor.AddComponent<BoxCollider2D>().radius = 100000;
        var cam = Make("CameraController").AddComponent<CameraController>();
        cam.player1 = Make("newMain/char1"); cam.player2 = Make("newMain/char2"); cam.player3 = Make("newMain/char3");
        cam.player4 = Make("newMain/char4"); cam.player5 = Make("newMain/char5"); cam.player6 = Make("newMain/char6");
        Make("skillsB").AddComponent<actions2>();

        // Combat (A5–A9, A12): the characters wait inactive for their players (their scripts start when they
        // appear), the mobs, mob timers and the effect templates the clips clone.
        for (int n = 1; n <= 6; n++) Make("newMain/char" + n).SetActive(false);
        for (int n = 1; n <= 2; n++)
        {
            var mob = Make("newMain/mob" + n);
            mob.tag = "mob";
            mob.transform.position = Make("newMain/spawnPoint" + n).transform.position = new Vector3(20 * n, 0, 0);
            mob.AddComponent<CapsuleCollider2D>();
            mob.AddComponent<PhotonView>();
            mob.AddComponent<actions>();
            Make("newMain/timerM" + n).AddComponent<PhotonView>();
            Make("newMain/timerM" + n).AddComponent<actions>();
            mob.SetActive(false);
        }
        mm.mob1 = Make("newMain/mob1"); mm.mob2 = Make("newMain/mob2");
        mm.spawnPoint1 = Make("newMain/spawnPoint1"); mm.spawnPoint2 = Make("newMain/spawnPoint2");
        mm.mobHP1 = Make("UI/hpMob1"); mm.mobHP2 = Make("UI/hpMob2");
        Make("newMain/Gubby").transform.position = new Vector3(-40, 0, 0);
        mm.virusBox = Make("newMain/virusBox");
        mm.virusBox.transform.position = new Vector3(-26, 0, 0);
        mm.vBoxTarget = null;
        // the pickups that findsResp re-rolls (one gear, chip and hand shown), two apart from slot 1's start on
        foreach (var kind in new[] { "gear", "chip", "hand" })
            for (int n = 1; n <= 8; n++)
            {
                var find = Make("newMain/finds/" + kind + n);
                find.tag = "usable";
                find.AddComponent<CapsuleCollider2D>();
                find.AddComponent<actions>();
                find.transform.position = new Vector3(-26.6f + 2 * (n - 1), 0.5f, 0);
            }
        // the elevators, each turning at its up and down points
        mm.elevator1 = Make("newMain/BLOCKS/elevator1"); mm.elevator2 = Make("newMain/BLOCKS/elevator2");
        mm.elevator1.transform.position = mm.downP1.transform.position = new Vector3(-8, 0, 0);
        mm.elevator2.transform.position = mm.downP2.transform.position = new Vector3(8, 0, 0);
        mm.upP1.transform.position = new Vector3(-8, 6, 0);
        mm.upP2.transform.position = new Vector3(8, 6, 0);
        foreach (var name in new[] { "bullet", "needle", "toxic bomb", "blast" })
        {
            var fx = Make("newMain/" + name);
            fx.AddComponent<PolygonCollider2D>();
            fx.AddComponent<PhotonView>();
            fx.AddComponent<actions>();
            fx.SetActive(false);
        }
    }
}
