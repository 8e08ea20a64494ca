/*
 * Drives the arena scene through Play's scripted steps: each test enters the arena, issues named
 * calls, key presses, touches and waits, then reads MenuManager2's static fields, the current
 * room's custom properties and scene objects. TakeSlot1 is the shared setup that claims slot 1.
 * Most checks need that slot taken first, because the robot's animation and position are published
 * under slot keys such as A1 and X1. Room needs a joined room, since it indexes
 * PhotonNetwork.CurrentRoom directly.
 */
using System.Linq;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArenaTests
{
    /// <summary>
    /// The first 2 s let the match start finish and show the slot arrows, as A1 checks. The last 3
    /// s let the slot's setup publish its room properties and HP before callers read them.
    /// </summary>
    static void TakeSlot1() => Play.Do("wait 2", "call MenuManager2 PlaceChoice1", "wait 3");

    static object Room(string key) => PhotonNetwork.CurrentRoom.CustomProperties[key];

    [Fact]
    public void A1_MatchStartShowsTaleDealersRobotSkillsAndSlotArrows()
    {
        Play.EnterArena();
        // Right after entering, menuXgame is already 1 and the arrows are still hidden. They
        // appear only once the 2 s start has run.
        Assert.Equal(1, LootMaker.menuXgame);
        Assert.False(Play.Obj("ui/placeArrows").activeSelf);
        Play.Do("wait 2");
        Assert.Equal("Tale #" + PhotonNetwork.CurrentRoom.Name, Play.Text("ui/lobby number"));
        Assert.Equal("Dealer", Play.Text("newMain/gubby name 1"));
        Assert.Equal("Dealer", Play.Text("newMain/gubby name 2"));
        Assert.Equal("BossIdle", MenuManager2.idleA);
        Assert.Equal(70, MenuManager2.s1MP);
        Assert.Equal("ui/skill1", Play.Obj("myUI/joystick 2/skill1").GetComponent<Image>().sprite.name);
        Assert.Equal("ui/skill5", Play.Obj("myUI/joystick 2/skill2").GetComponent<Image>().sprite.name);
        Assert.True(Play.Obj("ui/placeArrows").activeSelf);
    }

    [Fact]
    public void A2_PlaceChoiceTakesAFreeSlotOnlyAndJoinResendsIt()
    {
        // The prefs line presets ScoreNick to Ann. That saved nickname is what the slot form shows
        // later.
        Play.EnterArena("ScoreNick=s:Ann\n");
        Play.Do("wait 2", "call MenuManager2 names Bob 2 1 0"); // Bob's RPC: he holds slot 2
        // Bob's names call marked slot 2 as his, so choosing it leaves myPlace at 0.
        Play.Do("call MenuManager2 PlaceChoice2", "wait 1");
        Assert.Equal(0, MenuManager2.myPlace);

        Play.Do("call MenuManager2 PlaceChoice1", "wait 3");
        Assert.Equal(1, MenuManager2.myPlace);
        Assert.Equal("BossIdle", Room("A1"));
        Assert.Equal("legs1x", Room("move1"));
        Assert.Equal(1, MenuManager2.char1);
        // The saved nickname is written into the form inside a color tag, not as plain text.
        Assert.Equal("<color=#FAF7FC>Ann</color>", Play.Text("ui/form1/Name"));
        Assert.Equal(200, MenuManager2.hp1);
        Assert.False(Play.Obj("ui/placeArrows").activeSelf);
        // Once a slot is held, choosing another one does not move the player.
        Play.Do("call MenuManager2 PlaceChoice3", "wait 1");
        Assert.Equal(1, MenuManager2.myPlace);

        // Clearing char1 and the form name mimics a client that has not yet heard of slot 1. The
        // join step must resend both values.
        MenuManager2.char1 = 0; // what a newcomer doesn't know yet
        Play.Obj("ui/form1/Name").GetComponent<Text>().text = "";
        Play.Do("join Cid", "wait 2");
        Assert.Equal(1, MenuManager2.char1);
        Assert.Equal("<color=#FAF7FC>Ann</color>", Play.Text("ui/form1/Name"));
    }

    [Fact]
    public void A3_ArrowsWalkAttackPlaysAndJumpHasThreeRefillingCharges()
    {
        Play.EnterArena();
        Play.Do("call MenuManager2 Jump"); // no slot yet: PUN logs the missing jump0, the game goes on
        TakeSlot1();
        var ch = Play.Obj("newMain/char1");
        // One second of walking right raises X1 and moves the robot right from slot 1's start.
        Play.Do("call MenuManager2 arrows as >", "wait 1", "call MenuManager2 arrows0", "wait 0.5");
        Assert.True(MenuManager2.X1 > -24);
        Assert.True(ch.transform.position.x > -25);
        Assert.Equal("BossIdle", Room("A1"));
        float roomX = (float)Room("X1");
        // A single move call shifts the published X1 by exactly 0.2, checked to three decimals.
        Play.Do("call newMain/char1 move");
        Assert.Equal(roomX + 0.2f, (float)Room("X1"), 3);
        Play.Do("call MenuManager2 attack");
        Assert.Equal("char1attack", Room("A1"));
        Play.Do("call MenuManager2 attack0");
        Assert.Equal("BossIdle", Room("A1"));
        Play.Do("call MenuManager2 attack", "call newMain/char1 animChange");   // the clip's end puts the robot back to idle
        Assert.Equal("BossIdle", Room("A1"));

        Play.Do("wait 3"); // the charge the slotless jump used is back
        var rb = ch.GetComponent<Rigidbody2D>();
        // Counts jump effect clones directly under newMain, one per successful jump.
        int Effects() => Play.Obj("newMain").transform.Cast<Transform>().Count(t => t.gameObject.name == "jumpEff(Clone)");
        // Three jumps, one of them from the space key, use up all three charges.
        Play.Do("call MenuManager2 Jump", "key space", "call MenuManager2 Jump");
        Assert.Equal(0, MenuManager2.jumpLimit);
        Assert.Equal(3, Effects());
        float vy = rb.velocity.y;
        Assert.True(vy > 0);
        // With no charge left, a fourth jump changes neither the velocity nor the effect count.
        Play.Do("call MenuManager2 Jump");
        Assert.Equal(vy, rb.velocity.y);
        Assert.Equal(3, Effects());
        // All three charges are back within 3.2 s.
        Play.Do("wait 3.2");
        Assert.Equal(3, MenuManager2.jumpLimit);

        // a second landing within half a second, on the goblins' base: the robot still counts as an invader there
        Play.Obj("newMain/goblinBase").transform.position = ch.transform.position - new Vector3(0, 1, 0);
        // Both touches fall in the same step, well inside the half second.
        Play.Do("touch newMain/char1 newMain/floor", "touch newMain/char1 newMain/goblinBase");
        Assert.Contains(ch, actions.invaders);
    }

    [Fact]
    public void A4_SpellsSpendEnergyOnlyWhenThereIsEnoughAndEnergyRegenerates()
    {
        Play.EnterArena();
        TakeSlot1();
        Play.Do("call MenuManager2 position1 20", "wait 2");   // on the ground beside the mob: spell1 needs the ground
        // The 30–33 window allows for energy regained during the 0.1 s wait after the cast.
        Play.Do("call MenuManager2 spell1", "wait 0.1");
        Assert.InRange(MenuManager2.currentEnergy, 30, 33);
        Assert.Equal("BossShootNext1", Room("A1"));
        Play.Do("call newMain/char1 animRefresh"); // the shot animation's end
        Assert.Equal(0, MenuManager2.skillStop);
        int energy = MenuManager2.currentEnergy;
        // With only about 30 energy left, spell1 does not fire. The animation stays idle and
        // energy only regenerates.
        Play.Do("call MenuManager2 spell1", "wait 0.1");
        Assert.Equal("BossIdle", Room("A1"));
        Assert.InRange(MenuManager2.currentEnergy, energy, energy + 3);
        // spell2 sets buff1 to 2 and leaves energy between 0 and 6.
        Play.Do("call MenuManager2 spell2", "wait 0.1");
        Assert.Equal(2, MenuManager2.buff1);
        energy = MenuManager2.currentEnergy;
        Assert.InRange(energy, 0, 6);
        Play.Do("wait 3");
        Assert.True(MenuManager2.currentEnergy > energy);

        Play.Do("call MenuManager2 viruses 1 1 5 5 1 1");   // a healing virus one up and one to the right
        Assert.Equal(Play.Obj("newMain/char1").transform.position + new Vector3(1, 1, 0),
            Engine.Objects.Last(g => g.name == "virus1(Clone)").transform.position);
    }

    [Fact]
    public void A4_SpeedBuffQuickensTheWalkForTenSeconds()
    {
        Play.EnterArena();
        TakeSlot1();
        // Measures how far X1 moves during one second of walking right.
        float Walk()
        {
            float x = MenuManager2.X1;
            Play.Do("call MenuManager2 arrows as >", "wait 1", "call MenuManager2 arrows0");
            return MenuManager2.X1 - x;
        }
        Play.Do("call MenuManager2 spell5", "wait 0.1");
        Assert.Equal(1, MenuManager2.buff1);
        // Assert.Equal with precision 1 compares after rounding to one decimal. A buffed walk of
        // 4.04 passes, and an unbuffed walk of 3 would fail.
        Assert.Equal(4, Walk(), 1);
        // After 10 s the buff is gone and the walk falls back to about 3 per second.
        Play.Do("wait 10");
        Assert.Equal(0, MenuManager2.buff1);
        Assert.Equal(3, Walk(), 1);
        int energy = MenuManager2.currentEnergy;
        Play.Do("call MenuManager2 spell5", "wait 0.1");   // below 70 energy: no buff
        Assert.Equal(0, MenuManager2.buff1);
        Assert.InRange(MenuManager2.currentEnergy, energy, energy + 3);
    }

    [Fact]
    public void A10_LeaveReturnsToAWorkingMenu()
    {
        Play.EnterArena();
        TakeSlot1();
        // Leaving the room returns to scene 0 and resets menuXgame and myPlace.
        Play.Do("call MenuManager2 Leave", "wait 2");
        Assert.Equal(0, Engine.CurrentScene);
        Assert.Equal(0, LootMaker.menuXgame);
        Assert.False(PhotonNetwork.InRoom);
        Assert.Equal(0, MenuManager2.myPlace);
        // Only the menu's own MenuManager2 remains, none carried over from the arena.
        Assert.Single(Object.FindObjectsOfType<MenuManager2>());
        Assert.Equal("v " + Application.version, Play.Text("ver"));
        Play.Do("call MenuManager2 Connect");
        // Polls for up to 40 × 0.5 = 20 s until Connect has brought the game back into scene 3.
        for (int i = 0; i < 40 && Engine.CurrentScene != 3; i++) Play.Do("wait 0.5");
        Assert.Equal(3, Engine.CurrentScene);
    }

    [Fact]
    public void A11_CameraFollowsTheOwnCharacterOnceASlotIsTaken()
    {
        Play.EnterArena();
        var cam = Play.Obj("CameraController").transform;
        Play.Do("wait 2");
        // Without a slot, the camera stays at the origin.
        Assert.Equal(Vector3.zero, cam.position);
        TakeSlot1();
        Play.Do("wait 3");
        // Once slot 1 is taken, the camera moves to the left side where that character stands.
        Assert.True(cam.position.x < -23);
        float x = cam.position.x;
        Play.Do("call MenuManager2 arrows as >", "wait 2");
        Assert.True(cam.position.x > x + 1);
    }
}
