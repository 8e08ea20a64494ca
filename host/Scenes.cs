// The host's scene builders: no scene files exist, so each scene's scripts are put on named objects here.
using Photon.Pun;
using UnityEngine;

public static class Scenes
{
    public static void Register(bool classic)
    {
        Engine.SceneBuilders[0] = classic ? ClassicMenu : Menu;
        Engine.SceneBuilders[1] = Fight;
        Engine.SceneBuilders[2] = Fight;
        Engine.SceneBuilders[3] = Arena;
        PhotonNetwork.SceneNames["0DT"] = 0;
    }

    static GameObject Make(string path)
    {
        var go = GameObject.Find(path);
        return go;
    }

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
    }

    static void Fight()
    {
        Make("BossMoves").AddComponent<BossMoves>();
        Make("BossMoves2").AddComponent<BossMoves2>();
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
