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
    }
}
