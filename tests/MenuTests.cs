/*
 * Exercises the main-menu scene end to end through the Play helper. Each test calls Play.Start
 * with a seeded prefs text of "key=i:value" lines, then drives the menu with text commands through
 * Play.Do. It asserts on PlayerPrefs, UI texts, sprite names, Photon state and the current scene.
 * Tests share PlayerPrefs, Photon and static state, and run one at a time because Play.cs disables
 * xUnit parallelization.
 */
using System.Linq;
using Photon.Pun;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void M1_StartShowsProfileAndGivesTheGiftCaseOnce()
    {
        // The seeded kill count of 7 must appear on the profile once the menu has had two seconds
        // to load.
        Play.Start(prefs: "myKills=i:7\n");
        Play.Do("wait 2");
        Assert.Equal("7", Play.Text("charFrame/myKills/count"));
        Assert.Equal("v " + Application.version, Play.Text("ver"));
        // With no cellGift key at start, the menu records the gift and grants one case.
        Assert.Equal(1, PlayerPrefs.GetInt("cellGift"));
        Assert.Equal(1, PlayerPrefs.GetInt("boxCell"));
        Assert.True(Photon.Pun.PhotonNetwork.IsConnected);
        Assert.True(Play.Obj("Input").GetComponent<TMPro.TMP_InputField>().isFocused);

        // The menu scene is reloaded without Play.Start, so cellGift stays 1 and the emptied case
        // count must stay 0: the gift is not given a second time.
        PlayerPrefs.SetInt("boxCell", 0);
        Engine.LoadSceneNow(0);
        Play.Do("wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("boxCell"));
    }

    /// <summary>
    /// The property looks the object up on every access, so it always reads the instance in the
    /// scene that is currently loaded.
    /// </summary>
    static MenuManager2 Menu => Play.Obj("MenuManager2").GetComponent<MenuManager2>();

    [Fact]
    public void M2_NicknameIsShownAndSaved_EmptyShowsXxx()
    {
        Play.Start();
        Play.Do("wait 1", "type inputField Ann", "call MenuManager2 NicknameOk0");
        Assert.Equal("Ann", Play.Text("Name"));
        // Only this second path is checked for saving the nickname under ScoreNick; NicknameOk0 is
        // checked just for the shown name.
        Play.Do("type inputField Bob", "call MenuManager2 NicknameOk");
        Assert.Equal("Bob", Play.Text("Name"));
        Assert.Equal("Bob", PlayerPrefs.GetString("ScoreNick"));
        // A type command with no text clears the field, and an empty nickname is displayed as
        // "xxx".
        Play.Do("type inputField", "call MenuManager2 NicknameOk");
        Assert.Equal("xxx", Play.Text("Name"));
    }

    [Fact]
    public void M3_LanguageIsSavedAndTextsRebuilt()
    {
        Play.Start();
        Play.Do("wait 1", "call MenuManager2 languageEN", "wait 0.5");
        // Choosing English before any other choice leaves the L key unset.
        Assert.False(PlayerPrefs.HasKey("L"));
        // After each language switch, selecting cell 15 refills itemName, so the item name is read
        // in the new language.
        Play.Do("call MenuManager2 languageUA", "wait 0.5", "call MenuManager2 cells as 15");
        Assert.Equal(2, PlayerPrefs.GetInt("L"));
        Assert.Equal("Оберіть своє спорядження:", Play.Text("iDesc"));
        Assert.Equal("Муміфікована Рука", Play.Text("itemName"));
        Play.Do("call MenuManager2 languageEN", "wait 0.5", "call MenuManager2 cells as 15");
        Assert.Equal(1, PlayerPrefs.GetInt("L"));
        Assert.Equal("Choose your equipment:", Play.Text("iDesc"));
        Assert.Equal("Zombie Hand", Play.Text("itemName"));
    }

    [Fact]
    public void M4_ConnectChecksTheServerVersionThenCreatesTheRoomAndLoadsTheArena()
    {
        string serverVersion = PhotonNetwork.AppVersion;
        // The client version is set to differ from the server's before starting, which makes
        // Connect report an outdated version and stay out of any room.
        PhotonNetwork.AppVersion = "0.9";
        Play.Start();
        Play.Do("wait 1", "call MenuManager2 Connect", "wait 7");
        // The real version is restored before the assertions, so the later Play.Start calls
        // connect with a matching version.
        PhotonNetwork.AppVersion = serverVersion;
        Assert.Contains("outdated", Play.Text("info/Desc"));
        Assert.False(PhotonNetwork.InRoom);

        Play.Start();
        // Connect issued with no settling wait after the restart still reports "outdated"; only
        // the repeated Connect reaches the arena.
        Play.Do("call MenuManager2 Connect", "wait 1");
        Assert.Contains("outdated", Play.Text("info/Desc"));
        Play.Do("call MenuManager2 Connect", "wait 7");
        Assert.Equal(3, Engine.CurrentScene);
        // A successful Connect creates room "1" as master client, sets menuXgame to 1 and loads
        // scene 3.
        Assert.Equal(1, LootMaker.menuXgame);
        Assert.Equal("1", PhotonNetwork.CurrentRoom.Name);
        Assert.True(PhotonNetwork.IsMasterClient);

        Play.Start();
        Play.Do("wait 1", "call MenuManager2 Create", "wait 1");
        Assert.Equal(3, Engine.CurrentScene);
        Assert.True(PhotonNetwork.InRoom);
    }

    [Fact]
    public void M5_CellShowsTheItemAndUseEquipsIt()
    {
        // cellGift=1 skips the gift; cell 2 holds item 22 and cell 3 holds item 8.
        Play.Start(prefs: "cellGift=i:1\ncell2a=i:22\ncell2b=i:1\ncell2c=i:1\ncell2f=i:1\ncell2g=i:4\n"
            + "cell3a=i:8\ncell3b=i:1\ncell3f=i:2\ncell3g=i:20\n");
        Play.Do("wait 1", "call MenuManager2 invB", "wait 0.1", "call MenuManager2 cells as 2");
        Assert.Equal("items/item22", Play.Obj("inventory/2/item").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Renegade Mace", Play.Text("itemName"));
        // The damage bonus shown, +4, matches the seeded cell2g value of 4.
        Assert.StartsWith("Damage bonus: <color=#FF637A>+4</color>", Play.Text("itemDesc"));
        Play.Do("call MenuManager2 use", "wait 1", "call MenuManager2 cells as 3", "call MenuManager2 use", "wait 1");
        Assert.Equal(22, PlayerPrefs.GetInt("myWeapon"));
        Assert.Equal(3, PlayerPrefs.GetInt("myBodyPos"));
        Assert.Contains("(+7)", Play.Text("midleJoystick/attack/count"));
        // The +20 health bonus matches cell3g=20 of the equipped body item in cell 3.
        Assert.Contains("(+20)", Play.Text("midleJoystick/hp/count"));
        Assert.True(Play.Obj("inventory/2/used").activeSelf);

        // Cell 5 has no seeded item, so using it leaves both equipped positions unchanged.
        Play.Do("call MenuManager2 cells as 5", "call MenuManager2 use", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("myWeaponPos"));
        Assert.Equal(3, PlayerPrefs.GetInt("myBodyPos"));
    }

    [Fact]
    public void M6_DestroyClearsTheCellAndUnequips_CancelKeepsIt()
    {
        Play.Start(prefs: "cellGift=i:1\ncell2a=i:22\ncell2b=i:1\ncell2f=i:1\ncell2g=i:4\nmyWeapon=i:22\nmyWeaponPos=i:2\n");
        // The first destr only opens the confirmation, which shows in ItemLine.indicator.
        Play.Do("wait 1", "call MenuManager2 invB", "call MenuManager2 cells as 2", "call MenuManager2 destr", "wait 0.5");
        Assert.True(ItemLine.indicator > 0);
        // destrX cancels the confirmation, so cell 2 still holds item 22.
        Play.Do("call MenuManager2 destrX", "wait 3");
        Assert.Equal(22, PlayerPrefs.GetInt("cell2a"));
        // A second destr confirms. It empties the cell and unequips the weapon, because
        // myWeaponPos pointed at cell 2.
        Play.Do("call MenuManager2 destr", "wait 3");
        Assert.Equal(0, PlayerPrefs.GetInt("cell2a"));
        Assert.Equal(0, PlayerPrefs.GetInt("myWeaponPos"));
        Assert.Contains("(+0)", Play.Text("midleJoystick/attack/count"));
        // On the now-empty cell, destr does not open the destroying panel.
        Play.Do("call MenuManager2 destr");
        Assert.False(Play.Obj("inventory/destroying").activeSelf);
    }

    [Fact]
    public void M7_CoreIsMadeFromReagentsThenUsedAndDestroyed()
    {
        // Twelve of each reagent allows exactly one core at ten apiece.
        Play.Start(prefs: "cellGift=i:1\ngearCell=i:12\nchipCell=i:12\nhandCell=i:12\n");
        Play.Do("wait 1", "call MenuManager2 coreB", "call MenuManager2 cores as 2", "wait 0.5", "call MenuManager2 createCoreB", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("core2a"));
        // The core's type, stored in core2b, is one of 1 to 6.
        Assert.InRange(PlayerPrefs.GetInt("core2b"), 1, 6);
        Assert.Equal((2, 2, 2), (PlayerPrefs.GetInt("gearCell"), PlayerPrefs.GetInt("chipCell"), PlayerPrefs.GetInt("handCell")));
        Play.Do("call MenuManager2 cores as 4", "call MenuManager2 createCoreB", "wait 1");   // two of each: a core costs ten
        Assert.Equal(0, PlayerPrefs.GetInt("core4a"));

        // Using the core copies its type from core2b into myCore1 and records cell 2 in myCorePos.
        Play.Do("call MenuManager2 cores as 2", "call MenuManager2 useCore", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("myCorePos"));
        Assert.Equal(PlayerPrefs.GetInt("core2b"), PlayerPrefs.GetInt("myCore1"));
        Play.Do("call MenuManager2 destrCore", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("core2a"));
        Assert.Equal(0, PlayerPrefs.GetInt("myCorePos"));
    }

    [Fact]
    public void M8_CaseIsMadeFromGearChipHandAndOpensIntoAFreeCell()
    {
        // Each case costs one gear, one chip and one hand, so the single chip allows only one
        // case.
        Play.Start(prefs: "cellGift=i:1\ngearCell=i:2\nchipCell=i:1\nhandCell=i:3\ncell1a=i:22\n");
        Play.Do("wait 1", "call MenuManager2 createBoxB", "wait 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("boxCell"));
        // 2, 1, 3 minus one of each gives 1, 0, 2.
        Assert.Equal((1, 0, 2), (PlayerPrefs.GetInt("gearCell"), PlayerPrefs.GetInt("chipCell"), PlayerPrefs.GetInt("handCell")));
        Play.Do("call MenuManager2 createBoxB", "wait 0.5");
        Assert.Equal(1, PlayerPrefs.GetInt("boxCell"));

        // Cell 13 holds the cases. Cell 1 is taken, so the case opens into cell 2, the first free
        // one.
        Play.Do("call MenuManager2 invB", "wait 0.1", "call MenuManager2 cells as 13", "call MenuManager2 use", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("boxCell"));
        // The item from a case is an id from 7 to 26, and the cell's sprite is named after that
        // id.
        Assert.InRange(PlayerPrefs.GetInt("cell2a"), 7, 26);
        Assert.Equal("items/item" + PlayerPrefs.GetInt("cell2a"), Play.Obj("inventory/2/item").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void M8_WithNoFreeCellNoCaseIsSpent()
    {
        string full = "";
        // Fills cells 1 to 12 with item 22, leaving no free cell to open a case into.
        for (int n = 1; n <= 12; n++) full += "cell" + n + "a=i:22\ncell" + n + "b=i:1\n";
        Play.Start(prefs: "cellGift=i:1\nboxCell=i:2\n" + full);
        Play.Do("wait 1", "call MenuManager2 invB", "wait 0.1", "call MenuManager2 cells as 13", "call MenuManager2 use", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("boxCell"));
    }

    [Fact]
    public void M9_SkillsAreChosenNeverEqualAndShown()
    {
        Play.Start();
        // Slot 1 already shows skill 1, so choosing 1 for slot 2 is rejected and slot 2 keeps
        // skill 6.
        Play.Do("wait 1", "call MenuManager2 Bskill2", "call MenuManager2 skillsCells2 as 6", "wait 0.1", "call MenuManager2 skillsCells2 as 1", "wait 0.1");
        Assert.Equal(6, PlayerPrefs.GetInt("mySkill2"));
        Assert.Equal("ui/skill6", Play.Obj("midleJoystick/Bskill2").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Play.Do("call MenuManager2 Bskill2x");
        Assert.False(Menu.skillsPlate2.activeSelf);

        Play.Do("call MenuManager2 iconsChanger", "call MenuManager2 Bskill1", "wait 0.1");
        Assert.Equal("ui/skill1", Play.Obj("midleJoystick/skill1").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(MenuManager2.skillDesc1, Play.Text("midleJoystick/skillDesc"));
        // Skill 6 is already taken by slot 2, so slot 1 keeps skill 3.
        Play.Do("call MenuManager2 skillsCells1 as 3", "wait 0.1", "call MenuManager2 skillsCells1 as 6", "wait 0.1", "call MenuManager2 Bskill1x");
        Assert.Equal(3, PlayerPrefs.GetInt("mySkill1"));
        Assert.Equal("ui/skill3", Play.Obj("midleJoystick/Bskill1").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.False(Menu.skillsPlate1.activeSelf);
    }

    [Fact]
    public void M10_LeavingAMatchByPauseSetsThePenalty_Warning0ClearsIt()
    {
        Play.Start();
        // The pause handler is first called with false while still in the menu, before Create
        // enters the arena.
        Play.Do("wait 1", "call MenuManager2 OnApplicationPause false", "call MenuManager2 Create", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("ScoreX"));
        // Pausing alone keeps the match; resuming afterwards applies the penalty, returns to scene
        // 0 and leaves the room.
        Play.Do("call MenuManager2 OnApplicationPause true", "wait 1");
        Assert.Equal(3, Engine.CurrentScene);
        Play.Do("call MenuManager2 OnApplicationPause false", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("ScoreX"));
        Assert.Equal(0, Engine.CurrentScene);
        Assert.False(PhotonNetwork.InRoom);
        // warning0 clears the penalty and shows s1 in mainTheme while hiding s2.
        Play.Do("call MenuManager2 warning0", "wait 1.5");
        Assert.Equal(0, PlayerPrefs.GetInt("ScoreX"));
        Assert.True(Play.Obj("mainTheme/s1").activeSelf);
        Assert.False(Play.Obj("mainTheme/s2").activeSelf);
    }

    [Fact]
    public void M11_EachSoundButtonPlaysItsSound()
    {
        Play.Start();
        Play.Do("wait 1");
        // Sound clones that exist before the calls are counted, so that only clones spawned by
        // these calls are inspected.
        int before = Engine.Objects.Count(g => g.name == "sound1(Clone)");
        Play.Do("call MenuManager2 addSoundX", "wait 0.1",   // the launch's first sound: none chosen yet
            "call MenuManager2 addSound2", "wait 0.1", "call MenuManager2 addSound3", "wait 0.1",
            "call MenuManager2 addSound", "wait 0.1", "call MenuManager2 addSoundX", "wait 0.1");
        // The child at index 0 of each spawned clone names the sound that was played.
        var played = Engine.Objects.Where(g => g.name == "sound1(Clone)").Skip(before)
            .Select(g => g.transform.GetChild(0).gameObject).ToList();
        // The first clone is skipped by name. The others follow the calls, and addSoundX after
        // addSound also plays s1.
        Assert.Equal(new[] { "s2", "s3", "s1", "s1" }, played.Skip(1).Select(g => g.name));
        // Every spawned sound child, including the first, must be active.
        Assert.All(played, g => Assert.True(g.activeInHierarchy));
    }
}
