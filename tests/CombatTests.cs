/*
 * Checks how arena combat calls change the shared match state. Match takes slot 1 and registers
 * Bob in slot 4 at a chosen x, using the same names, HPreg and position calls his RPCs would make.
 * Tests then fire damage methods on characters, mobs and clones, and read MenuManager2's hp
 * fields, room properties and the damage-number clones. A silent player is dropped within about 6
 * s, as A9 shows, so longer tests resend "disc 4 0" and Bob's position between waits to keep him
 * in. The mobs stand at x 20 and 40 and the dealer Gubby at −40, which the chosen positions refer
 * to.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Arena combat (A5–A9, A12): slot 1 taken, Bob joined in slot 4 (his client's RPCs are sent as host calls).
public class CombatTests
{
    /// <summary>
    /// Bob joins after slot 1 is settled. The final 2 s wait lets his registered HP and position
    /// arrive.
    /// </summary>
    static void Match(float bobX)
    {
        Play.EnterArena();
        Play.Do("wait 2", "call MenuManager2 PlaceChoice1", "wait 3", "join Bob",
            "call MenuManager2 names Bob 4 1 0", "call MenuManager2 HPreg 4 200 200", "call MenuManager2 position4 " + bobX, "wait 2");
    }

    /// <summary>
    /// Reads the newest damage-number clone's text. Last throws if no hit has shown a number yet.
    /// </summary>
    static string LastDamage() => Engine.Objects.Last(g => g.name == "dmg01(Clone)").GetComponentInChildren<UnityEngine.UI.Text>().text;

    [Fact]
    public void A5_EachKindOfHitLowersTheTargetsHpShowsTheNumberAndTheBar()
    {
        // At −25.2, Bob stands within reach of slot 1's start.
        Match(-25.2f);
        // A melee hit takes 8 (200 → 192).
        Play.Do("call newMain/char1 attackDMG");
        Assert.Equal(192, MenuManager2.hp4);
        Assert.Equal("<color=#B27EFF>-8 dmg</color>", LastDamage());
        // The bar shows a percentage: 192 of 200 is 96.
        Play.Do("wait 0.2");
        Assert.Equal(96, php4.indicator);

        // A landed shot takes 10 (192 → 182).
        Play.Do("call newMain/char1 shoot", "touch newMain/char4 newMain/bullet(Clone)");
        Assert.Equal(182, MenuManager2.hp4);
        Play.Do("call newMain/bullet(Clone) bulletDMG");   // its burst does no damage of its own
        Assert.Equal(182, MenuManager2.hp4);

        // The rush takes 30 (182 → 152).
        Play.Do("call newMain/char1 rushDMG", "wait 0.2");
        Assert.Equal(152, MenuManager2.hp4);

        // The toxic drop takes another 30 (152 → 122).
        Play.Do("call newMain/char1 targetMove", "call newMain/char1 toxicBomb", "call \"newMain/toxic bomb(Clone)\" toxicDropDMG");
        Assert.Equal(122, MenuManager2.hp4);
        Assert.Equal("<color=#B27EFF>-30 dmg</color>", LastDamage());

        // needles: teammate Carl stands with Bob and is spared
        Play.Do("join Carl", "call MenuManager2 names Carl 2 1 0", "call MenuManager2 HPreg 2 120 120");
        // Slots 1–3 are team1 and 4–6 team2, so Carl in slot 2 is our teammate. Four needles cost
        // Bob 60 (122 → 62) and leave Carl at 120.
        Play.Do("call MenuManager2 disc 4 0", "call MenuManager2 disc 2 0", "call MenuManager2 position4 -32.5", "call MenuManager2 position2 -32.5",
            "call newMain/char1 needles", "call newMain/char1 needles", "call newMain/char1 needles", "call newMain/char1 needles", "wait 3");
        Assert.Equal(62, MenuManager2.hp4);
        Assert.Equal(120, MenuManager2.hp2);

        // Bob is reset to 200 and moved to mob1 at x 20. One mob swing takes 80 (200 → 120).
        Play.Do("call MenuManager2 disc 4 0", "call MenuManager2 HPreg 4 200 0", "call MenuManager2 position4 20", "wait 2", "call newMain/mob1 MobAttackDMG");
        Assert.Equal(120, MenuManager2.hp4);
        Assert.Equal("<color=#B27EFF>-80 dmg</color>", LastDamage());

        // the same swing on shielded Carl beside Bob: Carl takes half, Bob the whole blow
        Play.Do("call MenuManager2 disc 4 0", "call MenuManager2 disc 2 0", "call MenuManager2 parameters 6 2 2", "call MenuManager2 position2 20", "wait 2",
            "call newMain/mob1 MobAttackDMG");
        // The shield halves the 80 for Carl (120 → 80), while Bob takes all of it (120 → 40).
        Assert.Equal(80, MenuManager2.hp2);
        Assert.Equal(40, MenuManager2.hp4);

        // s3DMG beside them strikes Bob and spares teammate Carl
        int Count(string name) => Engine.Objects.Count(g => g.name == name);
        // Counts are taken before the strike, so only new effect clones are compared.
        int struck = Count("dmgEff3(Clone)"), spared = Count("dmgEff2(Clone)");
        // s3DMG beside them adds one strike effect for Bob and none for teammate Carl.
        Play.Do("call MenuManager2 position1 20", "wait 2", "call newMain/char1 s3DMG");
        Assert.Equal(struck + 1, Count("dmgEff3(Clone)"));
        Assert.Equal(spared, Count("dmgEff2(Clone)"));

        // s3DMG and (Bob's) root reach the second mob too
        Play.Do("call MenuManager2 disc 4 0", "call MenuManager2 position1 39.5", "call MenuManager2 position4 39.5", "wait 2",
            "call newMain/char1 s3DMG", "call newMain/char4 root");
        var mob2 = Play.Obj("newMain/mob2").transform.position;
        Assert.Contains(Engine.Objects, g => g.name == "dmgEff(Clone)" && g.transform.position == mob2);
        Assert.Contains(Engine.Objects, g => g.name == "rootEff2(Clone)" && g.transform.position == mob2);
    }

    [Fact]
    public void A5_ExactlyLethalHitCountsTheKillOnceAndSavesIt_TeammateUntouched()
    {
        Match(-25.2f);
        // Carl is a teammate at −26, and Bob is left with exactly 8 HP, one melee hit.
        Play.Do("join Carl", "call MenuManager2 names Carl 2 1 0", "call MenuManager2 HPreg 2 200 200", "call MenuManager2 position2 -26",
            "call MenuManager2 HPreg 4 8 0", "wait 1", "call newMain/char1 attackDMG");
        // Bob reaches exactly 0, Carl keeps 200, and the kill counter shows 1.
        Assert.Equal(0, MenuManager2.hp4);
        Assert.Equal(200, MenuManager2.hp2);
        Assert.Equal("1", Play.Text("UI/hpBar1/kills"));
        // A second hit on the downed Bob does not count again. After 1.1 s the saved kill total is
        // 1.
        Play.Do("call newMain/char1 attackDMG", "wait 1.1");
        Assert.Equal(1, PlayerPrefs.GetInt("myKills"));
    }

    [Fact]
    public void A9_SilentPlayerIsDroppedAndHpBelowOneShowsLoseScreenThenTheMenu()
    {
        // At 20, Bob stands by mob1, away from slot 1.
        Match(20);
        Play.Do("wait 6");   // Bob's client stays silent: he is dropped
        Assert.Equal(0, MenuManager2.char4);
        Assert.False(Play.Obj("newMain/char4").activeSelf);
        // Two mob swings of 80 take slot 1 from 200 to 40.
        Play.Do("call MenuManager2 position1 20", "wait 2", "call newMain/mob1 MobAttackDMG", "call newMain/mob1 MobAttackDMG");
        Assert.Equal(40, MenuManager2.hp1);
        // The third swing takes HP below 1: the lose screen shows and the slot is freed. 3 s later
        // the menu, scene 0, is loaded.
        Play.Do("call newMain/mob1 MobAttackDMG", "wait 0.2");
        Assert.True(Play.Obj("LoseScreen").activeSelf);
        Assert.Equal(0, MenuManager2.myPlace);
        Play.Do("wait 3");
        Assert.Equal(0, Engine.CurrentScene);
        Assert.Equal(0, LootMaker.menuXgame);
    }

    /// <summary>
    /// Loot clones of the three kinds currently in the scene.
    /// </summary>
    static System.Collections.Generic.IEnumerable<GameObject> Drops()
        => Engine.Objects.Where(g => g.name == "gear 0(Clone)" || g.name == "chip 0(Clone)" || g.name == "hand 0(Clone)");

    /// <summary>
    /// 25 melee hits of 8 deal 200, mob1's full HP as restored on rebirth.
    /// </summary>
    static void KillMob1()
    {
        for (int i = 0; i < 25; i++) Play.Do("call newMain/char1 attackDMG");
    }

    [Fact]
    public void A8_MobDiesDropsItsLootAndIsBornAgain_ElevatorsTurn()
    {
        Match(-25.2f);
        var heights = new System.Collections.Generic.List<float>();
        // Samples elevator1's height every 0.5 s for 12 s. Its up point is at y 6 and its down
        // point at 0.
        for (int i = 0; i < 24; i++)
        {
            Play.Do("wait 0.5");
            heights.Add(Play.Obj("newMain/BLOCKS/elevator1").transform.position.y);
        }
        Assert.InRange(heights.Max(), 4, 7);
        Assert.True(heights.Min() < 2);
        // Moves slot 1 beside mob1 at x 20 before attacking.
        Play.Do("call MenuManager2 position1 20", "wait 2");
        KillMob1();
        // The kill leaves mob HP at 0 and exactly one drop.
        Assert.Equal(0, MenuManager2.mobHP01);
        Assert.Single(Drops());
        Play.Do("wait 0.2");
        Assert.Equal("m1Death", MenuManager2.mobA1);
        // These are the death clip's events, called in order by hand. They open loot box 1 and set
        // loot1 to 3.
        Play.Do("call newMain/mob1 hpDeath", "call newMain/mob1 loot", "call newMain/mob1 off");
        Assert.True(Play.Obj("newMain/lootBox1").activeSelf);
        Assert.Equal(3, (int)Photon.Pun.PhotonNetwork.CurrentRoom.CustomProperties["loot1"]);
        // After 61 s, mob1's timer reads 0.
        Play.Do("wait 61");
        Assert.Equal(0, MenuManager2.m1t);
        // timerOff restores mob1 with 200 HP and makes it active.
        Play.Do("call newMain/timerM1 timerOff", "wait 0.2");
        Assert.Equal(200, MenuManager2.mobHP01);
        Assert.True(Play.Obj("newMain/mob1").activeSelf);
        // On rebirth, mob1 takes one of its three working states.
        Play.Do("call newMain/mob1 mob1born", "wait 0.2");
        Assert.Contains(MenuManager2.mobA1, new[] { "m1Idle", "m1Move", "m1Attack" });

        // A second kill adds a second drop.
        KillMob1();
        Assert.Equal(2, Drops().Count());
        Play.Do("call newMain/mob1 mob1respawn", "wait 10.1");   // the master brings mob1 back at its spawn point
        // The respawn position is published as spawnPoint1's (20, 0), checked to one decimal.
        Assert.Equal(20f, (float)Photon.Pun.PhotonNetwork.CurrentRoom.CustomProperties["mobPosX1"], 1);
        Assert.Equal(0f, (float)Photon.Pun.PhotonNetwork.CurrentRoom.CustomProperties["mobPosY1"], 1);
    }

    [Fact]
    public void A12_TooltipsShowTheSkillsTextsInBothLanguages()
    {
        Match(-25.2f);
        // The first tooltip opens the info panel with the English skill name.
        Play.Do("call newMain/char1 infoS1");
        Assert.True(Play.Obj("info").activeSelf);
        Assert.Equal("Stray Bullet", Play.Text("Name"));
        // After switching to Ukrainian, the next tooltip shows the Ukrainian name.
        Play.Do("call newMain/char1 infoOff", "call MenuManager2 languageUA", "wait 0.2", "call newMain/char1 infoS2");
        Assert.Equal("Сконцентрована Атака", Play.Text("Name"));
        // infoOff hides the panel and clears the name.
        Play.Do("call newMain/char1 infoOff");
        Assert.False(Play.Obj("info").activeSelf);
        Assert.Equal("", Play.Text("Name"));
        // After skillsxM, tooltips no longer open. After skillsxP, they open again, still in
        // Ukrainian.
        Play.Do("call newMain/char1 skillsxM", "call newMain/char1 infoS1");
        Assert.False(Play.Obj("info").activeSelf);
        Play.Do("call newMain/char1 skillsxP", "call newMain/char1 infoS3");
        Assert.Equal("Домінаця", Play.Text("Name"));
    }

    [Fact]
    public void A6_TheRerolledFindIsTheOneToPick()
    {
        Play.EnterArena();
        Play.Do("wait 2", "call MenuManager2 PlaceChoice1", "wait 61");   // a minute in the slot: the finds are re-rolled
        // Only the finds left active after the re-roll.
        var shown = Play.Obj("newMain/finds").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
        // Exactly one of each kind is shown, compared by the first four letters of the names.
        Assert.Equal(new[] { "chip", "gear", "hand" }, shown.Select(t => t.name.Substring(0, 4)).OrderBy(n => n));
        var gear = shown.Single(t => t.name.StartsWith("gear"));
        // InvariantCulture writes the x with a "." decimal, whatever the locale. useAnim then
        // picks up the gear 0.5 away.
        Play.Do("call MenuManager2 position1 " + (gear.position.x + 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture),
            "wait 2", "call MenuManager2 useAnim", "wait 3");
        Assert.Equal(1, PlayerPrefs.GetInt("gearCell"));
    }

    [Fact]
    public void A7_DealerDialogueAndContainerEscortGiveACase()
    {
        // At 60, Bob is far from the container and the dealers.
        Match(60);
        // Each 5 s wait shows a dialogue line, and each skip advances it. After two, the first
        // frame is closed.
        Play.Do("wait 5", "call MenuManager2 skip", "wait 5", "call MenuManager2 skip");
        Assert.False(Play.Obj("newMain/dialogue frame 1").activeSelf);
        Play.Do("call newMain/char1 attencion");
        Assert.True(Play.Obj("newMain/dialogue frame 4").activeSelf);
        // Accepting and Bob's vBox call activate the container: vBoxCheckX becomes 2.
        Play.Do("call newMain/char1 vBoxOk", "call newMain/char4 vBox 4 1", "call MenuManager2 disc 4 0", "wait 1.5");
        Assert.Equal(2, MenuManager2.vBoxCheckX);
        Assert.Equal("Mobile Container activated", Play.Text("ui/lobby number"));
        // Slot 1 walks left in steps of 3 from −29 to −38, bringing the container (at −26) towards
        // Gubby at −40.
        for (int x = -29; x >= -38; x -= 3)
            Play.Do("call MenuManager2 disc 4 0", "call MenuManager2 position1 " + x, "wait 2");
        Assert.Equal(3, MenuManager2.vBoxCheckX);
        Assert.Equal("The Turquoise Gang delivered a Mobile Container", Play.Text("ui/lobby number"));
        // The case count is read before the closing dialogue, which adds one case.
        int cases = PlayerPrefs.GetInt("boxCell");
        Play.Do("wait 8", "call MenuManager2 skip");
        Assert.Equal(cases + 1, PlayerPrefs.GetInt("boxCell"));
    }

    [Fact]
    public void A7_ThePurpleGangsCarrierDeliversTheContainerToo()
    {
        Match(60);
        for (int i = 0; i < 4; i++) Play.Do("call MenuManager2 disc 4 0", "wait 2.5", i % 2 == 1 ? "call MenuManager2 skip" : "wait 0");   // Bob stays
        // The container is activated as in the escort test, then slot 1 walks off to x 10 so only
        // Bob carries it.
        Play.Do("call newMain/char1 attencion", "call newMain/char1 vBoxOk", "call newMain/char4 vBox 4 1", "call MenuManager2 disc 4 0", "wait 1.5",
            "call MenuManager2 position1 10", "call MenuManager2 disc 4 0", "wait 3");
        for (int x = -25; x <= -1; x += 3)   // Bob takes the container to his dealer (Gubby2, at 0)
            Play.Do("call MenuManager2 disc 4 0", "call MenuManager2 position4 " + x, "wait 2");
        Assert.Equal(3, MenuManager2.vBoxCheckX);
        Assert.Equal("The Purple Gang delivered a Mobile Container", Play.Text("ui/lobby number"));
    }

    [Fact]
    public void MobBlastDamageWrittenAsRoomPropertyReachesTheTargetsHp()
    {
        // With Match(20), Bob stands by mob1, where the blast is cast.
        Match(20);
        Play.Do("call newMain/mob1 blast");
        // The blast clone is placed on Bob before its damage event runs.
        Play.Obj("newMain/blast(Clone)").transform.position = Play.Obj("newMain/char4").transform.position;   // where it lands
        Play.Do("call newMain/blast(Clone) MobAttackDMG2", "wait 0.1");
        // The blast takes 40 (200 → 160), and the same value is published as p4HP.
        Assert.Equal(160, MenuManager2.hp4);
        Assert.Equal(160, (int)Photon.Pun.PhotonNetwork.CurrentRoom.CustomProperties["p4HP"]);
        Assert.Equal("<color=#B27EFF>-40 dmg</color>", LastDamage());

        // a blast on shielded Carl beside Bob: Carl takes half, Bob the whole
        Play.Do("join Carl", "call MenuManager2 names Carl 2 1 0", "call MenuManager2 HPreg 2 200 200", "call MenuManager2 parameters 6 2 2",
            "call MenuManager2 position2 20", "call MenuManager2 disc 4 0", "wait 2", "call newMain/mob1 blast");
        Play.Obj("newMain/blast(Clone)").transform.position = Play.Obj("newMain/char4").transform.position;
        Play.Do("call newMain/blast(Clone) MobAttackDMG2", "wait 0.1");
        // The shield halves Carl's loss to 20 (200 → 180), while Bob loses the full 40 (160 →
        // 120).
        Assert.Equal(180, MenuManager2.hp2);
        Assert.Equal(120, MenuManager2.hp4);
    }
}
