/*
 * Runs a 2D boss fight: Start resets the shared static flags and picks the boss's sprites, attack
 * set and health from AnimChoice, and Update then patrols between two points, chases the player
 * once aggressed, or plays a death animation. An attack begins when Update sets Charge, clears
 * chargeCheck and starts a coroutine, and that coroutine sets the flags back when it ends, which
 * lets Update pick the next attack. Self-restarting timers (onesecond, halfsecond, fivesecond)
 * fire drone shots, reopen the hit latches and spawn mobs. Most counters are public static and are
 * exchanged with controller, HealthBarRed, HealthBarBlue, LootMaker, repair and LootLine. When
 * LootMaker.menuXgame is 1 or 3, Start also places the actors and plays an intro, and pvpStart
 * holds the fight logic back until that intro ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;

public class BossMoves : MonoBehaviour
{
    public Sprite Lbullet;
    public Sprite Nbullet;
    /// <summary>
    /// Speed in units per second for patrol and chase walking, applied through Vector3.MoveTowards
    /// scaled by Time.deltaTime.
    /// </summary>
    [SerializeField] private float movementSpeed = 1f;
    /// <summary>
    /// Upward part of the impulse in SkillA3's leap; the sideways part there is a fixed 70.
    /// </summary>
    [SerializeField] private float jumpForce = 15f;
    private SpriteRenderer spriteRenderer;
    private Rigidbody2D rb;
    /// <summary>
    /// True while the player stands within 5.3 units of point04. Together with the side test at the
    /// end of Update, it decides when the boss becomes aggressed.
    /// </summary>
    public static bool Placed = false;
    private bool Distanced = true;
    /// <summary>
    /// Patrol turn gate: 1 lets the boss start a smokebreak when it reaches point01, and 2 does the
    /// same at point02. Each smokebreak that starts switches the value to the other end. While the
    /// boss is aggressed the value is 0.
    /// </summary>
    public static int smokebreakCheck = 1;
    /// <summary>
    /// 1 lets Update start a new close-range attack or a walk. It is set to 0 when an attack is
    /// chosen and back to 1 by the attack coroutine when it finishes.
    /// </summary>
    public static int chargeCheck = 1;
    /// <summary>
    /// Gate for rolling a ranged attack while the player is far away. It drops to 0 on the roll and
    /// is set back to 1 by smokebreak, BossInt and most attack coroutines.
    /// </summary>
    public static int shooter = 1;
    /// <summary>
    /// Boss level. It picks the sprites, the animation state names, the attack table, the health
    /// (100 × AnimChoice) and the progress threshold in bossDeath. Some attack branches also test
    /// for 5.
    /// </summary>
    public static int AnimChoice = 4;
    private bool Noticed;
    /// <summary>
    /// Chase mode. It is set by controller.AgrCheck or by the player entering the boss's side of
    /// the arena, and cleared when the player leaves the arena around point04.
    /// </summary>
    private bool Aggressed;
    /// <summary>
    /// True while an attack runs. In that state the boss keeps its facing, does not walk, and
    /// Update picks no new attack.
    /// </summary>
    private bool Charge;
    /// <summary>
    /// Tag counted, together with "mob2", by fivesecond to cap the number of live mobs.
    /// </summary>
    public string targetTag = "mob1";
    public string targetTag2 = "bonus";
    /// <summary>
    /// Alpha of Player2's sprite during the intro fade, lowered by 0.02 each frame once p2animStart
    /// goes above 2.
    /// </summary>
    private float Acolor = 1f;
    /// <summary>
    /// Alpha for fading the Robot's body parts in intro phase 4, lowered by the same 0.02 per
    /// frame.
    /// </summary>
    private float Acolor2 = 1f;
    public GameObject Player;
    public GameObject Player2;
    public GameObject Robot;
    public GameObject Boss;
    public GameObject BossBox;
    public GameObject attack;
    public GameObject BossAttack;
    public GameObject point01;
    public GameObject point02;
    public GameObject point04;
    public GameObject tempBoss;
    public GameObject DemonicSpiral;
    public GameObject warning1;
    public GameObject warning2;
    public GameObject warning3;
    public GameObject warning4;
    public GameObject warning5;
    public GameObject warning6;
    public GameObject warning7;
    public GameObject warningD;
    public GameObject playerDamage;
    public GameObject triangle;
    public GameObject Tcol;
    public GameObject bulletPrefab;
    public GameObject toxicMissile;
    public GameObject fire;
    public GameObject fire2;
    public GameObject test;
    public GameObject deathEffect;
    public GameObject hpRed;
    public GameObject hpBlue;
    public GameObject Chest;
    public GameObject dmg2;
    public GameObject Cdmg;
    public GameObject gm;
    public GameObject gm2;
    public GameObject mob1;
    public GameObject mob2;
    public GameObject interactive;
    public GameObject needlePrefab;
    public GameObject head;
    public GameObject armR;
    public GameObject handR;
    public GameObject armL;
    public GameObject handL;
    public GameObject body;
    public GameObject legs;
    public GameObject TeleportEffect;
    public GameObject block02;
    public GameObject block03;
    public GameObject clothespin;
    public GameObject alarm;
    public GameObject alarmX;
    public GameObject BossAva;
    public GameObject drone;
    public GameObject droneMissile;
    public GameObject droneGun;
    public GameObject ChestOpening;
    /// <summary>
    /// Movement gate: the patrol and chase branches of Update run only when this is 3, which Start
    /// sets.
    /// </summary>
    private static int mover;
    /// <summary>
    /// While nonzero, every damage path in this class skips the player.
    /// </summary>
    public static int HidenChar;
    public static int spawnint;
    /// <summary>
    /// Set to 1 once the boss's health falls below 1. Update then plays death animations, and the
    /// attack coroutines stop after their next wait.
    /// </summary>
    public static int DEATH;
    /// <summary>
    /// Makes sure the bossDeath sequence is started only once, even though the health check runs
    /// every frame.
    /// </summary>
    public static int deathCheck;
    /// <summary>
    /// Facing of the boss at the moment it hits the player: 0 when it faces right (positive x
    /// scale), 1 when it faces left.
    /// </summary>
    public static int dirX;
    /// <summary>
    /// Side the boss faces when it fires bullets or the toxic missile: 1 for right, 0 for left. It
    /// decides the projectile's offset and whether it is flipped.
    /// </summary>
    public static int ShooterCheck;
    public static int ShooterCheckX;
    /// <summary>
    /// Side from which fivesecond last spawned a mob: -1 or 1.
    /// </summary>
    public static int rd;
    public static int loseCheck;
    /// <summary>
    /// 1 while chargeA2's dash runs. Update then moves the boss at 1 unit per second and checks
    /// contact damage, and onesecond turns the boss toward the player.
    /// </summary>
    public static int MoveSkill;
    /// <summary>
    /// 1 while SkillB3 runs. Update then deals contact damage around the BossAttack collider.
    /// </summary>
    public static int RotateSkill;
    /// <summary>
    /// Hit latch shared by the demonic and rotate contact damage. Once set, no further hit lands
    /// until halfsecond clears it, at most half a second later.
    /// </summary>
    public static int RSCheck;
    /// <summary>
    /// Hit latch for the dash contact damage, cleared on the same half-second timer as RSCheck.
    /// </summary>
    public static int MSCheck;
    /// <summary>
    /// Records which way the alarm's "v" sprite is flipped, so that flipX is changed only when the
    /// side switches.
    /// </summary>
    private static int alarm0;
    /// <summary>
    /// Drone stage: 0 means no drone, 1 means the drone rises 0.1 units per frame in Update, and 2
    /// means onesecond fires a missile from it.
    /// </summary>
    public static int droneStart;
    public static int dStartDir;
    public static int repairCheck;
    /// <summary>
    /// 1 during the damaging phase of DemonicSpell. Update then hurts the player within 1.3 units
    /// of the boss.
    /// </summary>
    public static int demonicCast;
    /// <summary>
    /// 1 during the intro started in Start. While it is set, Update skips all fight logic.
    /// </summary>
    public static int pvpStart;
    /// <summary>
    /// 1 for 30 seconds after a once-per-cooldown special (DemonicSpell, SkillB3 or chargeA2).
    /// While it is set, the roll that would cast the special picks a fallback attack.
    /// </summary>
    public static int cooldown;
    /// <summary>
    /// Makes sure the alarm is switched to its "x" state only once per aggression, and that the
    /// return to calm is handled only once.
    /// </summary>
    private int alarmCheck;
    /// <summary>
    /// Intro phase read by Update: 1 and 2 walk the Robot, 3 fades Player2 while it rises, and 4
    /// also fades the Robot. gameStart sets 3, then 4, then 0.
    /// </summary>
    public static int p2animStart;
    private Vector3 spawnPositionB;
 
    void Start()
    {
        p2animStart = 0;

        Acolor = 1f;
        // Modes 3 and 1 run the same intro: the player is placed 2.5 units right of point01, the
        // boss and Player2 are moved to point02, and pvpStart holds off the fight.
        if(LootMaker.menuXgame == 3){
            pvpStart = 1;
            Player.transform.position = point01.transform.position + Vector3.right * 2.5f;
            Boss.transform.position = point02.transform.position;
                       
            StartCoroutine(startC());
            
            // Turns Player2 half a turn about the y axis so that it faces the other way.
            Player2.transform.Rotate(0f, 180f, 0f);
            StartCoroutine(gameStart());

        }
        if(LootMaker.menuXgame == 1){
            pvpStart = 1;
            Player.transform.position = point01.transform.position + Vector3.right * 2.5f;
            Boss.transform.position = point02.transform.position;
                       
            StartCoroutine(startC());
            
            Player2.transform.Rotate(0f, 180f, 0f);
            StartCoroutine(gameStart());

        }
        
        // Static fields keep their values from a previous scene, so each shared flag is reset here
        // before the fight starts.
        Placed = false; 
        Aggressed = false;
        Charge = false;

        repairCheck = 0;
        // Both alarm child markers start hidden. Update later shows "x" on aggression and "v" when
        // the boss calms down.
        alarm.transform.Find("v").gameObject.SetActive(false);
        alarm.transform.Find("x").gameObject.SetActive(false);
        mover = 0;
        smokebreakCheck = 1;
        chargeCheck = 1;
        shooter = 1;
        HidenChar = 0;
        spawnint = 0;
        DEATH = 0;
        deathCheck = 0;
        dirX = 0;
        ShooterCheck = 0;
        rd = 0;
        loseCheck = 0;
        MoveSkill = 0;
        RotateSkill = 0;
        RSCheck = 0;
        MSCheck = 0;
        alarm0 = 0;
        droneStart = 0;
        demonicCast = 0;
        cooldown = 0;

        alarmCheck = 0;



        // The level setup branches are skipped in mode 3. In that mode the boss keeps its default
        // sprites and starts no level coroutines.
        if(AnimChoice == 1 && LootMaker.menuXgame != 3){
            bulletPrefab.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("bullet");
            armL.SetActive(true);
            BossAva.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lvl1");
        }
        if(AnimChoice == 2 && LootMaker.menuXgame != 3){
            // Moves the warning markers once into the positions used by the level-2 body.
            StartCoroutine(lvl2charges());
            clothespin.SetActive(false);
            armL.SetActive(false);
            head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head2");
            body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body2");
            armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR2");
            handR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR2");
            handL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL2");
            BossAva.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lvl2");
                        
        }
        if(AnimChoice == 3 && LootMaker.menuXgame != 3){
            StartCoroutine(lvl1());
            armL.SetActive(true);
            clothespin.SetActive(true);
            // Moves the same warning markers by level-3 offsets. The shift is relative, so both
            // level coroutines would add up if both ran.
            StartCoroutine(lvl3charges());
            head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head3");
            armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR3");
            armL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL3");
            handR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR3");
            handL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL3");
            body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body3");
            legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
            bulletPrefab.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Lbullet");
            BossAva.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lvl3");
            
        }
        if(AnimChoice == 4 && LootMaker.menuXgame != 3){
            StartCoroutine(lvl1());
            armL.SetActive(true);
            head.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("head4");
            armR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armR4");
            armL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("armL4");
            handR.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handR4");
            handL.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("handL4");
            body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body4");
            legs.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("legs2");
            bulletPrefab.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Lbullet");
            BossAva.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lvl4");
            
        }
        loseCheck = 0;
        rb = GetComponent<Rigidbody2D>();
        BossBox.SetActive(true);
        // Starts the three self-restarting timers. Each one queues its own next run, so they keep
        // running for the rest of the scene unless their own conditions stop them.
        StartCoroutine(onesecond());
        StartCoroutine(fivesecond());
        StartCoroutine(halfsecond());
        mover = 3;
        // A negative x scale makes the boss face left. Patrol then walks it toward point01 first.
        transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * -1, transform.localScale.y, transform.localScale.z);
        DEATH = 0;
        deathCheck = 0;
        // Health scales with the level, for example AnimChoice 3 gives 300 current and maximum HP.
        HealthBarRed.BossHP = 100 * AnimChoice;
        HealthBarRed.maxHealth = 100 * AnimChoice;
        MoveSkill = 0;
        
        
    }

    /// <summary>
    /// Intro timeline. Player2 is placed 1 unit left of point02 and 0.7 units up. After 4.8 s the
    /// fade phase 3 starts, 0.3 s later phase 4, and 2 s after that pvpStart and p2animStart return
    /// to 0, which hands control back to the fight logic in Update.
    /// </summary>
    private IEnumerator gameStart(){
        Player2.transform.position = point02.transform.position - Vector3.right * 1f + Vector3.up * 0.7f;
        Acolor = 1f;
        Acolor2 =1f;
        yield return new WaitForSeconds(4.8f);
        p2animStart = 3;
        yield return new WaitForSeconds(0.3f);
        p2animStart = 4;
        yield return new WaitForSeconds(2f);
        pvpStart = 0;
        p2animStart = 0;
    }

    /// <summary>
    /// Runs 0.1 s after Start and places the boss at point02 again, puts Player2 into "idle", and
    /// hides both health bars for the intro.
    /// </summary>
    private IEnumerator startC(){
        yield return new WaitForSeconds(0.1f);
        Boss.transform.position = point02.transform.position;
        Player2.GetComponent<Animator>().Play("idle");
        hpRed.SetActive(false);
        hpBlue.SetActive(false);
    }

    /// <summary>
    /// Waits zero seconds, so the work runs on the next frame. The warnings are switched on only
    /// while their transforms are moved, then hidden again.
    /// </summary>
    private IEnumerator lvl2charges(){
        yield return new WaitForSeconds(0f);
        warning1.SetActive(true);
        warning4.SetActive(true);
        warning1.transform.position = warning1.transform.position + Vector3.right * -1.5f + Vector3.up * -1.6f;
        warning4.transform.position = warning4.transform.position +  Vector3.right * -1.3f + Vector3.up * 0.4f;
        warning1.SetActive(false);
        warning4.SetActive(false);
    }

    private IEnumerator lvl3charges(){
        yield return new WaitForSeconds(0f);
        warning1.SetActive(true);
        warning4.SetActive(true);
        warning1.transform.position = warning1.transform.position + Vector3.right * -0.6f + Vector3.up * -1.7f;
        warning4.transform.position = warning4.transform.position +  Vector3.right * 0.5f + Vector3.up * 0.3f;
        warning1.SetActive(false);
        warning4.SetActive(false);
    }

    private IEnumerator lvl1(){
        yield return new WaitForSeconds(1f);
        
    }

    /// <summary>
    /// After 2 s of calm, sets repairCheck. Update resets it to 0 on every frame while the boss is
    /// aggressed.
    /// </summary>
    private IEnumerator repairC(){
        yield return new WaitForSeconds(2f);
        repairCheck = 1;
        
    }

    /// <summary>
    /// Each of these swaps the boss body sprite for a named frame of the demonic spell. The
    /// animation state is changed by DemonicSkillNext instead.
    /// </summary>
    private void DemonicSkillp1(){
        body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("dSkillP1");
    }
    private void DemonicSkillp2(){
        body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("dSkillP2");
    }
    private void DemonicSkillp3(){
        body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("dSkillP3");
    }

    private void DemonicSkillp0(){
        body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("dSkillP0");
    }
    private void DemonicSkillNext(){
        gameObject.GetComponent<Animator>().Play("BossDemonicSpell2");
    }

    /// <summary>
    /// Ends the 30-second lockout on the specials by setting cooldown back to 0.
    /// </summary>
    private IEnumerator cooldownC() {
        yield return new WaitForSeconds(30);
        cooldown = 0;
    }

    /// <summary>
    /// Each frame runs, in order: the intro animation, the player-loss check, the death check, and
    /// then either the fight logic or the death animation.
    /// </summary>
    private void Update(){
        if(p2animStart != 0){
            // Phases 1 and 2 walk the Robot right by 0.1 or 0.2 units per frame. Phase 2 also
            // moves Player2 up and to the right.
            if(p2animStart == 1){
                Robot.GetComponent<Animator>().Play("BossWalk");
                Robot.transform.position = Robot.transform.position + Vector3.right * 0.1f;
            }
            if(p2animStart == 2){
                Player2.transform.position = Player2.transform.position + Vector3.right * 0.2f + Vector3.up * 0.2f;
                Robot.transform.position = Robot.transform.position + Vector3.right * 0.2f;
                Robot.GetComponent<Animator>().Play("BossWalk");
            }
            // The fade is counted per frame, not per second. From alpha 1 it reaches 0 after 50
            // frames, so its length depends on the frame rate.
            if(p2animStart > 2){
               Acolor -= 0.02f;
                // Transform.Find returns null for a path that does not exist, so each child path
                // used here must match the prefab's hierarchy.
                GameObject figure = Player2.transform.Find("sprite").gameObject;
                
                spriteRenderer = figure.GetComponent<SpriteRenderer>();

                spriteRenderer.color = new Color(1, 1, 1, Acolor);
                Robot.transform.position = Robot.transform.position + Vector3.right * 0.2f;
                
                // Player2 keeps rising only in phase 3. In phase 4 it stays where it is while it
                // fades.
                if(p2animStart < 4){
                    Player2.transform.position = Player2.transform.position + Vector3.right * 0.2f + Vector3.up * 0.2f;
                }
                Robot.GetComponent<Animator>().Play("BossWalk");
                Player2.GetComponent<Animator>().Play("AirAttack");

            }
            // Phase 4 fades every listed Robot part to the same alpha, Acolor2, so the whole
            // figure fades together.
            if(p2animStart == 4){
                Acolor2 -= 0.02f;
                GameObject figure2 = Robot.transform.Find("Char/head").gameObject;
                spriteRenderer = figure2.GetComponent<SpriteRenderer>();
                spriteRenderer.color = new Color(1, 1, 1, Acolor2);
                GameObject figure3 = Robot.transform.Find("Char/shoulder R").gameObject;
                spriteRenderer = figure3.GetComponent<SpriteRenderer>();
                spriteRenderer.color = new Color(1, 1, 1, Acolor2);
                GameObject figure4 = Robot.transform.Find("Char/shoulder R/arm R").gameObject;
                spriteRenderer = figure4.GetComponent<SpriteRenderer>();
                spriteRenderer.color = new Color(1, 1, 1, Acolor2);
                GameObject figure5 = Robot.transform.Find("Char/shoulder L").gameObject;
                spriteRenderer = figure5.GetComponent<SpriteRenderer>();
                spriteRenderer.color = new Color(1, 1, 1, Acolor2);
                GameObject figure6 = Robot.transform.Find("Char/shoulder L/arm L").gameObject;
                spriteRenderer = figure6.GetComponent<SpriteRenderer>();
                spriteRenderer.color = new Color(1, 1, 1, Acolor2);                
                GameObject figure7 = Robot.transform.Find("Char/body").gameObject;
                spriteRenderer = figure7.GetComponent<SpriteRenderer>();
                spriteRenderer.color = new Color(1, 1, 1, Acolor2);
                GameObject figure8 = Robot.transform.Find("legs").gameObject;
                spriteRenderer = figure8.GetComponent<SpriteRenderer>();
                spriteRenderer.color = new Color(1, 1, 1, Acolor2);
            }
        }
        // loseCheck makes sure the idle pose after the player's death is started only once.
        if(controller.death == 1 && loseCheck == 0){
            loseCheck = 1;
            StartCoroutine(PlayerLose());
        }

        // Death is detected by health alone. deathCheck makes sure bossDeath starts once, even
        // though DEATH is set again on every frame.
        if(HealthBarRed.BossHP < 1){
            
            DEATH = 1;
            
            if(deathCheck == 0){
                StartCoroutine(bossDeath());
                deathCheck = 1;
            }
        }

            // Fight logic runs only while the boss is alive, the player is alive and the intro is
            // over. Otherwise the else branch below plays the death animation.
            if(DEATH != 1 && controller.death == 0 && pvpStart == 0){
                if(droneStart == 1){
                    drone.transform.position = drone.transform.position + Vector3.up * 0.1f;
                }
                // An aggro request from controller is taken over here and cleared, so that each
                // request counts once.
                if(controller.AgrCheck == 1){
                    Aggressed = true;
                    controller.AgrCheck = 0;
                }
                hpRed.transform.position = gameObject.transform.position;
                Collider2D plCol = Player.GetComponent<Collider2D>();
                Vector2 distance = Player.transform.position - transform.position;
                Vector2 distance2 = Player.transform.position - drone.transform.position;
                Collider2D point01Collider = point01.GetComponent<Collider2D>();
                Collider2D point02Collider = point02.GetComponent<Collider2D>();
                Collider2D collider = gameObject.GetComponent<Collider2D>();
                Collider2D point04Collider = point04.GetComponent<Collider2D>();
                
                // Distances to the patrol points are measured from the bottom-left corner of the
                // collider bounds, not from its center. Patrol stops when this distance falls
                // below 1.
                float bossToPoint01 = Vector2.Distance(point01Collider.bounds.center, collider.bounds.min);
                float bossToPoint02 = Vector2.Distance(point02Collider.bounds.center, collider.bounds.min);
                float playerToPoint01 = Vector2.Distance(point01Collider.bounds.center, plCol.bounds.min);
                float playerToPoint02 = Vector2.Distance(point02Collider.bounds.center, plCol.bounds.min);
                float playerToPoint04 = Vector2.Distance(plCol.bounds.min, point04Collider.bounds.center);
                float playerToBoss = Vector2.Distance(plCol.bounds.center, collider.bounds.center);
                // Sign of the x scale: +1 means the boss faces right, toward point02, and -1 means
                // it faces left, toward point01.
                float direction = Mathf.Sign(transform.localScale.x);
                Collider2D bossAttackCollider = BossAttack.GetComponent<Collider2D>();
                // While the demonic spell is active, the boss's own collider center is the damage
                // source. Air attacks, the shield, the hit latch and hiding all prevent a hit.
                if(demonicCast == 1){
                    if(Vector2.Distance(plCol.bounds.center, collider.bounds.center) < 1.3 && controller.AirAttackCheck != 1 && controller.shieldCheck != 1 && RSCheck == 0 && HidenChar == 0)
                    {
                        // The player loses 30 HP and RSCheck latches, so no further hit lands here
                        // until halfsecond clears the latch.
                        if(Player.GetComponent<Animator>() != null && HidenChar == 0){
                            HealthBarBlue.PlayerHP = HealthBarBlue.PlayerHP - 30;
                            playerDamage.SetActive(true);
                            
                            RSCheck = 1;
                        }
                        if(direction > 0){
                            dirX = 0;
                        } else {
                            dirX = 1;
                        }
                        // The floating damage number appears 0.3 units above the player's capsule
                        // center and is parented under gm. Its Text child, if there is one, shows
                        // 30.
                        Vector3 dmgObjPos = Player.GetComponent<CapsuleCollider2D>().bounds.center;
                        dmgObjPos += transform.up * 0.3f;
                        GameObject dmgObj = Instantiate(dmg2, dmgObjPos, Quaternion.identity);
                        dmgObj.tag = "dmgEff2";
                        dmgObj.transform.parent = gm.transform;
                        var textComponent = dmgObj.GetComponentInChildren<Text>();
                        if (textComponent != null)
                        {
                            textComponent.text = 30.ToString();
                        }
                    }
                }
                // Same contact rule as the demonic damage, but measured from the BossAttack
                // collider that SkillB3 uses.
                if(RotateSkill == 1){
                    if(Vector2.Distance(plCol.bounds.center, bossAttackCollider.bounds.center) < 1.3 && controller.AirAttackCheck != 1 && controller.shieldCheck != 1 && RSCheck == 0 && HidenChar == 0)
                    {
                        if(Player.GetComponent<Animator>() != null && HidenChar == 0){
                            HealthBarBlue.PlayerHP = HealthBarBlue.PlayerHP - 30;
                            playerDamage.SetActive(true);
                            
                            RSCheck = 1;
                        }
                        if(direction > 0){
                            dirX = 0;
                        } else {
                            dirX = 1;
                        }
                        Vector3 dmgObjPos = Player.GetComponent<CapsuleCollider2D>().bounds.center;
                        dmgObjPos += transform.up * 0.3f;
                        GameObject dmgObj = Instantiate(dmg2, dmgObjPos, Quaternion.identity);
                        dmgObj.tag = "dmgEff2";
                        dmgObj.transform.parent = gm.transform;
                        var textComponent = dmgObj.GetComponentInChildren<Text>();
                        if (textComponent != null)
                        {
                            textComponent.text = 30.ToString();
                        }
                    }
                }
                // During chargeA2's dash the boss moves forward at a fixed 1 unit per second,
                // whatever movementSpeed is.
                if(MoveSkill == 1){
                    Vector3 targetDirection = transform.right * Mathf.Sign(transform.localScale.x);
                    Vector3 moveTarget = transform.position + targetDirection;
                    transform.position = Vector3.MoveTowards(transform.position, moveTarget, MoveSkill == 1 ? 1f * Time.deltaTime : 0);
                    Cdmg.SetActive(true);
                    // The dash hit zone lies 0.3 units behind the BossAttack center on the boss's
                    // facing side and has a radius of 1 unit. The dash uses its own latch,
                    // MSCheck.
                    if(direction > 0){
                        
                        if(Vector2.Distance(plCol.bounds.center, bossAttackCollider.bounds.center + Vector3.right * -0.3f) < 1f && controller.AirAttackCheck != 1 && controller.shieldCheck != 1 && MSCheck == 0 && HidenChar == 0)
                        {
                            if(Player.GetComponent<Animator>() != null && HidenChar == 0){
                                HealthBarBlue.PlayerHP = HealthBarBlue.PlayerHP - 30;
                                playerDamage.SetActive(true);
                                MSCheck = 1;
                            }
                            if(direction > 0){
                                dirX = 0;
                            } else {
                                dirX = 1;
                            }
                            Vector3 dmgObjPos = Player.GetComponent<CapsuleCollider2D>().bounds.center;
                            dmgObjPos += transform.up * 0.3f;
                            GameObject dmgObj = Instantiate(dmg2, dmgObjPos, Quaternion.identity);
                            dmgObj.tag = "dmgEff2";
                            dmgObj.transform.parent = gm.transform;
                            var textComponent = dmgObj.GetComponentInChildren<Text>();
                            if (textComponent != null)
                            {
                                textComponent.text = 30.ToString();
                            }
                        }
                    }
                    if(direction < 0){
                        
                        if(Vector2.Distance(plCol.bounds.center, bossAttackCollider.bounds.center + Vector3.right * 0.3f) < 1f && controller.AirAttackCheck != 1 && controller.shieldCheck != 1 && MSCheck == 0 && HidenChar == 0)
                        {
                            if(Player.GetComponent<Animator>() != null && HidenChar == 0){
                                HealthBarBlue.PlayerHP = HealthBarBlue.PlayerHP - 30;
                                playerDamage.SetActive(true);
                                MSCheck = 1;
                            }
                            if(direction > 0){
                                dirX = 0;
                            } else {
                                dirX = 1;
                            }
                            Vector3 dmgObjPos = Player.GetComponent<CapsuleCollider2D>().bounds.center;
                            dmgObjPos += transform.up * 0.3f;
                            GameObject dmgObj = Instantiate(dmg2, dmgObjPos, Quaternion.identity);
                            dmgObj.tag = "dmgEff2";
                            dmgObj.transform.parent = gm.transform;
                            var textComponent = dmgObj.GetComponentInChildren<Text>();
                            if (textComponent != null)
                            {
                                textComponent.text = 30.ToString();
                            }
                        }
                    }
                }

                // A player more than 5.3 units from point04 is out of the arena, so the boss gives
                // up the chase.
                if(playerToPoint04 > 5.3){
                    Placed = false;
                    Aggressed = false;
                    
                    // Calming down after a chase reopens patrol. A boss facing right gets 2 so
                    // that it turns at point02, and a boss facing left gets 1 so that it turns at
                    // point01.
                    if(!Aggressed && smokebreakCheck == 0 && !Charge){
                        
                        if(direction > 0){
                            smokebreakCheck = 2;
                        } else {
                            smokebreakCheck = 1;
                        }
                    }
                } else {
                    Placed = true;
                }
                // Patrol: the boss walks toward the end it faces until it is within 1 unit of that
                // end, idles there, and starts at most one smokebreak per arrival. For example,
                // with smokebreakCheck 1 the boss reaches point01 facing left, starts a smokebreak
                // and switches to 2. After 3 s it turns right and walks until point02 triggers the
                // next one.
                if(Charge == false && mover == 3 && Aggressed == false){
                    if(bossToPoint01 > 1 && direction < 0)
                    {
                        Vector3 targetDirection = transform.right * Mathf.Sign(transform.localScale.x);
                        Vector3 moveTarget = transform.position + targetDirection;
                        transform.position = Vector3.MoveTowards(transform.position, moveTarget, mover == 3 ? movementSpeed * Time.deltaTime : 0);
                        Animator animator = gameObject.GetComponent<Animator>();
                        // Walk animations by level: 1 uses "BossWalk", 2 and 3 share "BossWalk2",
                        // and 4 uses "BossWalk3". The same pattern recurs for idle states
                        // throughout Update.
                        if(AnimChoice == 1){
                            animator.Play("BossWalk");
                        }
                        if(AnimChoice == 2){
                            animator.Play("BossWalk2");
                        }
                        if(AnimChoice == 3){
                            animator.Play("BossWalk2");
                        }
                        if(AnimChoice == 4){
                            animator.Play("BossWalk3");
                        }
                        
                    }
                    if(bossToPoint01 < 1 && direction < 0){
                        Animator animator = gameObject.GetComponent<Animator>();
                        if(AnimChoice == 1){
                            animator.Play("BossIdle");
                        }
                        if(AnimChoice == 2){
                            animator.Play("BossIdle2");
                        }
                        if(AnimChoice == 3){
                            animator.Play("BossIdle2");
                        }
                        if(AnimChoice == 4){
                            animator.Play("BossIdle3");
                        }
                        if(!Aggressed && smokebreakCheck == 1 ){
                            StartCoroutine(smokebreak());
                            smokebreakCheck = 2;
                        }
                    }
                    if(bossToPoint02 > 1 && direction > 0)
                    {
                        Vector3 targetDirection = transform.right * Mathf.Sign(transform.localScale.x);
                        Vector3 moveTarget = transform.position + targetDirection;
                        transform.position = Vector3.MoveTowards(transform.position, moveTarget, mover == 3 ? movementSpeed * Time.deltaTime : 0);
                        Animator animator = gameObject.GetComponent<Animator>();
                        if(AnimChoice == 1){
                            animator.Play("BossWalk");
                        }
                        if(AnimChoice == 2){
                            animator.Play("BossWalk2");
                        }
                        if(AnimChoice == 3){
                            animator.Play("BossWalk2");
                        }
                        if(AnimChoice == 4){
                            animator.Play("BossWalk3");
                        }
                        
                    }
                    if(bossToPoint02 < 1 && direction > 0){
                        Animator animator = gameObject.GetComponent<Animator>();
                        if(AnimChoice == 1){
                            animator.Play("BossIdle");
                        }
                        if(AnimChoice == 2){
                            animator.Play("BossIdle2");
                        }
                        if(AnimChoice == 3){
                            animator.Play("BossIdle2");
                        }
                        if(AnimChoice == 4){
                            animator.Play("BossIdle3");
                        }
                        if(!Aggressed && smokebreakCheck == 2){
                            StartCoroutine(smokebreak());
                            smokebreakCheck = 1;
                        
                        }
                    }
                }
                // While chasing, the boss turns toward the player's side unless an attack is
                // running. The drone turns toward the player on every pass.
                if(mover == 3 && Aggressed == true){
                    
                    if(distance.x > 0f)
                    {
                        if(Charge == false){
                            transform.localScale = (new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z));
                            
                        }
                    }
                    else
                    {
                        if(Charge == false){
                            transform.localScale = (new Vector3(Mathf.Abs(transform.localScale.x)  * -1, transform.localScale.y, transform.localScale.z));
                            
                        }
                    }
                    if(distance2.x > 0f)
                    {
                        
                        drone.transform.localScale = (new Vector3(Mathf.Abs(drone.transform.localScale.x), drone.transform.localScale.y, drone.transform.localScale.z));
                    }
                    else
                    {
                        drone.transform.localScale = (new Vector3(Mathf.Abs(drone.transform.localScale.x)  * -1, drone.transform.localScale.y, drone.transform.localScale.z));
                    }
                    // With the player more than 2 units away, the boss closes in and may roll a
                    // ranged attack once per shooter reset.
                    if(Charge == false && playerToBoss > 2 && chargeCheck == 1)
                    {
                        Vector3 targetDirection = transform.right * Mathf.Sign(transform.localScale.x);
                        Vector3 moveTarget = transform.position + targetDirection;
                        transform.position = Vector3.MoveTowards(transform.position, moveTarget, mover == 3 ? movementSpeed * Time.deltaTime : 0);
                        Animator animator = gameObject.GetComponent<Animator>();
                        if(AnimChoice == 1){
                            animator.Play("BossWalk");
                        }
                        if(AnimChoice == 2){
                            animator.Play("BossWalk2");
                        }
                        if(AnimChoice == 3){
                            animator.Play("BossWalk2");
                        }
                        if(AnimChoice == 4){
                            animator.Play("BossWalk3");
                        }
                        if(shooter == 1 && playerToBoss > 2 && Charge == false){
                            shooter = 0;
                            using (var rngCsp = new RNGCryptoServiceProvider()){
                                var randomBytes = new byte[4];
                                rngCsp.GetBytes(randomBytes);
                                // Four bytes from the crypto RNG are folded by absolute value and
                                // modulo into a roll from 1 to 100.
                                int randomInt = Mathf.Abs(BitConverter.ToInt32(randomBytes, 0)) % 100 + 1;
                                // Levels 1 and 3 shoot on a roll of 1–49. Level 5 uses the needle
                                // attack on the same rolls. Higher rolls start nothing, and
                                // shooter stays 0 until something sets it back.
                                if(randomInt < 50 && AnimChoice != 2 && AnimChoice != 4){ 
                                    if(AnimChoice == 1){
                                        animator.Play("BossShoot");
                                        StartCoroutine(Shooting());
                                        Charge = true;
                                    }
                                    if(AnimChoice == 3){
                                        animator.Play("BossShoot2");
                                        StartCoroutine(Shooting());
                                        Charge = true;
                                    }
                                    if(AnimChoice == 5){
                                        animator.Play("BossSpellA4", 0, 0f);
                                        StartCoroutine(SkillA4());
                                        Charge = true;
                                    }
                                }
                                // Level 4 ranged table: 1–20 pause (BossInt), 21–40 demonic spell
                                // if it is off cooldown or a needle otherwise, 41–60 toxic
                                // missile, 61–100 needle.
                                if(AnimChoice == 4){
                                    Charge = true;
                                    if(randomInt < 21){
                                        animator.Play("BossInteractive2", 0, 0f);
                                        StartCoroutine(BossInt());
                                    }
                                    if(randomInt < 41 && randomInt > 20){
                                        // The cooldown == 1 test comes before the cooldown == 0
                                        // branch. This keeps the branch that sets cooldown to 1
                                        // from also launching SkillA4 in the same pass.
                                        if(cooldown == 1){
                                            animator.Play("BossSpellA4", 0, 0f);
                                            StartCoroutine(SkillA4());
                                        }
                                        if(cooldown == 0) {
                                            cooldown = 1;
                                            animator.Play("BossInteractive2", 0, 0f);
                                            StartCoroutine(DemonicSpell());
                                            StartCoroutine(cooldownC());
                                        }
                                        
                                    }
                                    if(randomInt < 61 && randomInt > 40){
                                        animator.Play("BossShoot2");
                                        StartCoroutine(SkillB4());
                                    }
                                    if(randomInt < 101 && randomInt > 60){
                                        animator.Play("BossSpellA4", 0, 0f);
                                        StartCoroutine(SkillA4());
                                        
                                    }
                                }
                            }
                        }
                    }
                    // Within 2 units, one close-range attack is rolled and chargeCheck is cleared.
                    // Update rolls again only after that attack's coroutine sets chargeCheck back
                    // to 1.
                    if(Charge == false && playerToBoss <= 2 && chargeCheck == 1){
                        Charge = true;
                        using (var rngCsp = new RNGCryptoServiceProvider()){
                            var randomBytes = new byte[4];
                            rngCsp.GetBytes(randomBytes);
                            int randomInt = Mathf.Abs(BitConverter.ToInt32(randomBytes, 0)) % 100 + 1;
                            // Rolls 1–20 start the two-second pause for levels 1, 2, 3 and 5.
                            // Level 4 uses its own table below.
                            if(randomInt < 21){
                                Animator animator = gameObject.GetComponent<Animator>();
                                if(AnimChoice == 1){
                                    animator.Play("BossInteractive1", 0, 0f);
                                    StartCoroutine(BossInt());
                                }
                                if(AnimChoice == 2){
                                    animator.Play("BossInteractive2", 0, 0f);
                                    StartCoroutine(BossInt());
                                }
                                if(AnimChoice == 3){
                                    animator.Play("BossInteractive", 0, 0f);
                                    StartCoroutine(BossInt());
                                }
                                if(AnimChoice == 5){
                                    animator.Play("BossInteractive2", 0, 0f);
                                    StartCoroutine(BossInt());
                                }
                            }
                            if(randomInt < 41 && randomInt > 20){
                                Animator animator = gameObject.GetComponent<Animator>();
                                if(AnimChoice == 1){
                                    animator.Play("BossCharge");
                                    StartCoroutine(charge1());
                                }
                                // On level 2, a roll of 21–40 casts SkillB3 with a 30-second
                                // cooldown when it is available, or falls back to the SkillA3
                                // leap.
                                if(AnimChoice == 2){
                                    if(cooldown == 1){
                                        animator.Play("BossCharge2");
                                        StartCoroutine(SkillA3());
                                    }
                                    if(cooldown == 0) {
                                        animator.Play("BossCharge3");
                                        cooldown = 1;
                                        StartCoroutine(SkillB3());
                                        StartCoroutine(cooldownC());
                                    }
                                    
                                }
                                // On level 3, the same band casts the chargeA2 dash under the
                                // cooldown, or SkillA3 otherwise.
                                if(AnimChoice == 3){
                                    if(cooldown == 1){
                                        animator.Play("BossSpellB2", 0, 0f);
                                        StartCoroutine(SkillA3());
                                    }
                                    if(cooldown == 0) {
                                    animator.Play("BossInteractive", 0, 0f);
                                    cooldown = 1;
                                    StartCoroutine(cooldownC());
                                    StartCoroutine(chargeA2());  
                                    }
                                }
                                if(AnimChoice == 5){
                                    animator.Play("BossInteractive2", 0, 0f);
                                    StartCoroutine(DemonicSpell());
                                }
                            }
                            if(randomInt < 61 && randomInt > 40){
                                Animator animator = gameObject.GetComponent<Animator>();
                                if(AnimChoice == 1){
                                    animator.Play("BossShoot");
                                    StartCoroutine(Shooting());
                                }
                                if(AnimChoice == 3){
                                    animator.Play("BossShoot2");
                                    StartCoroutine(Shooting());
                                }
                                // On level 2, rolls 41–60 launch the drone if none is out yet, and
                                // otherwise the leap. Launching the drone also resets cooldown to
                                // 0.
                                if(AnimChoice == 2){
                                    if(droneStart == 0){
                                        animator.Play("BossCharge3");
                                        StartCoroutine(SkillC2());
                                        cooldown = 0;
                                    } else {
                                        animator.Play("BossCharge2");
                                        StartCoroutine(SkillA3());
                                    } 
                                }
                                if(AnimChoice == 5){
                                    animator.Play("BossSpellA4", 0, 0f);
                                    StartCoroutine(SkillA4());
                                    
                                }
                            }
                            // Rolls 61–100 on level 1 repeat the charge attack, on level 3 use the
                            // SkillB2 triangle, on level 2 the leap, and on level 5 the needle.
                            if(randomInt < 101 && randomInt > 60){
                                Animator animator = gameObject.GetComponent<Animator>();
                                if(AnimChoice == 1){
                                    animator.Play("BossCharge");
                                    StartCoroutine(charge1());
                                }

                                if(AnimChoice == 3){
                                    animator.Play("BossSpellB2", 0, 0f);
                                    StartCoroutine(SkillB2());
                                }
                                if(AnimChoice == 2){

                                    animator.Play("BossCharge2");
                                    StartCoroutine(SkillA3());
                                }
                                if(AnimChoice == 5){
                                    animator.Play("BossSpellA4", 0, 0f);
                                    StartCoroutine(SkillA4());
                                }
                                
                                
                            }
                            // Level 4 has no branch in the bands above, so only this table runs
                            // for it. The bands match the ranged table: pause, demonic spell or
                            // needle, toxic missile, needle.
                            if(AnimChoice == 4){
                                Charge = true;
                                Animator animator = gameObject.GetComponent<Animator>();
                                if(randomInt < 21){
                                    animator.Play("BossInteractive2", 0, 0f);
                                    StartCoroutine(BossInt());
                                }
                                if(randomInt < 41 && randomInt > 20){
                                    if(cooldown == 1){
                                        animator.Play("BossSpellA4", 0, 0f);
                                        StartCoroutine(SkillA4());
                                    }
                                    if(cooldown == 0) {
                                    cooldown = 1;
                                    animator.Play("BossInteractive2", 0, 0f);
                                    StartCoroutine(DemonicSpell());
                                    StartCoroutine(cooldownC());
                                    }
                                    
                                }
                                if(randomInt < 61 && randomInt > 40){
                                    animator.Play("BossShoot2");
                                    StartCoroutine(SkillB4());
                                }
                                if(randomInt < 101 && randomInt > 60){
                                    animator.Play("BossSpellA4", 0, 0f);
                                    StartCoroutine(SkillA4());
                                }
                            }
                        }
                        chargeCheck = 0;
                    }
                }
            
                
                // While aggressed, the repair progress values and the patrol gate are cleared. The
                // alarm changes to its "x" marker once per aggression, as alarmCheck ensures.
                if(Aggressed){
                repairCheck = 0;
                repair.indicator = 0;
        
                    smokebreakCheck = 0;
                
                    if(alarmCheck == 0){
                        alarm.SetActive(true);
                        interactive.SetActive(false);
                    
                        alarmCheck = 1;
                        alarm.transform.Find("v").gameObject.SetActive(false);
                        alarm.transform.Find("x").gameObject.SetActive(true);
                    }
                    
                }
                if(!Aggressed){
                    controller.demonicCast0 = 0;
                    // After aggression ends and the current attack has finished, the repair timer
                    // starts once. The "v" alarm plays for the side the boss faces, if the player
                    // is nearer that side's point.
                    if(alarmCheck == 1 && Charge == false){
                        
                        StartCoroutine(repairC());
                        alarmCheck = 0;
                        if(playerToPoint01 < playerToPoint02 && direction < 0){
                            
                            alarm.SetActive(true);
                            interactive.SetActive(false);
                            alarm.GetComponent<Animator>().Play("interactive", 0, 0f);
                            GameObject alarmV = alarm.transform.Find("v").gameObject;
                            alarmV.SetActive(true);
                            alarm.transform.Find("x").gameObject.SetActive(false);
                            // alarm0 remembers the flip of the "v" sprite, so that it is mirrored
                            // only when the side changes from point02 to point01.
                            if(alarm0 == 0){alarm0 = 1;
                                alarmV.GetComponent<SpriteRenderer>().flipX = true;
                            }
                            
                            
                        }
                        if(playerToPoint02 < playerToPoint01 && direction > 0){
                            
                            alarm.SetActive(true);
                            interactive.SetActive(false);
                            alarm.GetComponent<Animator>().Play("interactive", 0, 0f);
                            GameObject alarmV = alarm.transform.Find("v").gameObject;
                            alarmV.SetActive(true);
                            alarm.transform.Find("x").gameObject.SetActive(false);
                            if(alarm0 == 1){alarm0 = 0;
                                alarmV.GetComponent<SpriteRenderer>().flipX = false;
                            }
                        }
                    }
                }
                // Tells controller that the demonic spell is active while the player is inside the
                // arena.
                if(Placed && demonicCast == 1){
                    controller.demonicCast0 = 1;
                }
                // The boss aggresses when the player is in the arena and nearer the point it
                // faces. For example, facing left (direction -1) with the player closer to point01
                // than to point02 sets Aggressed.
                if(playerToPoint01 < playerToPoint02 && direction < 0 && Placed){
                        Aggressed = true;
                    }
                    if(playerToPoint02 < playerToPoint01 && direction > 0 && Placed){
                        Aggressed = true;
                    
                }
    
            } else {

                // Death animations play only when the player is alive and no intro is running.
                // Levels 2 to 4 share "BossDeath2".
                if(controller.death != 1 && pvpStart != 1){
                    if(AnimChoice == 1){
                        gameObject.GetComponent<Animator>().Play("BossDeath");
                    }
                    if(AnimChoice == 2){
                        gameObject.GetComponent<Animator>().Play("BossDeath2");
                    }
                    if(AnimChoice == 3){
                        gameObject.GetComponent<Animator>().Play("BossDeath2");
                    }
                    if(AnimChoice == 4){
                        gameObject.GetComponent<Animator>().Play("BossDeath2");
                    }
                }
            }
    }

    
    /// <summary>
    /// After the player's death, waits 1.5 s and then puts the boss into its level's idle pose.
    /// </summary>
    private IEnumerator PlayerLose(){
        yield return new WaitForSeconds(1.5f);
        Animator animator = this.gameObject.GetComponent<Animator>();
        if(AnimChoice == 1){
            animator.Play("BossIdle");
        }
        if(AnimChoice == 2){
            animator.Play("BossIdle2");
        }
        if(AnimChoice == 3){
            animator.Play("BossIdle2");
        }
        if(AnimChoice == 4){
            animator.Play("BossIdle3");
        }
    }

    /// <summary>
    /// Death sequence. It hides the health bar and flags progress if this level is new, sets off
    /// every mob, plays three staggered explosions, hides all warnings, drops the chest and sets
    /// LootLine.indicator to 100.
    /// </summary>
    private IEnumerator bossDeath(){
        hpRed.SetActive(false);
        // Progress is granted when lvlDone is below 3 × AnimChoice. For example, level 2 with
        // lvlDone 4 sets progress to 1, while with lvlDone 6 it does not.
        if(AnimChoice == 1 && LootMaker.lvlDone < 3){LootMaker.progress = 1;}
        if(AnimChoice == 2 && LootMaker.lvlDone < 6){LootMaker.progress = 1;}
        if(AnimChoice == 3 && LootMaker.lvlDone < 9){LootMaker.progress = 1;}
        if(AnimChoice == 4 && LootMaker.lvlDone < 12){LootMaker.progress = 1;}
        if(AnimChoice == 5 && LootMaker.lvlDone < 15){LootMaker.progress = 1;}
        if(AnimChoice == 6 && LootMaker.lvlDone < 18){LootMaker.progress = 1;}

        // Every mob found under either tag plays "mob1boom" from its first frame.
        GameObject[] enemies1 = GameObject.FindGameObjectsWithTag("mob1");
        foreach (GameObject enemy in enemies1)
        {

            enemy.GetComponent<Animator>().Play("mob1boom", 0, 0f);
        }
        GameObject[] enemies2 = GameObject.FindGameObjectsWithTag("mob2");
        foreach (GameObject enemy in enemies2)
        {

            enemy.GetComponent<Animator>().Play("mob1boom", 0, 0f);
        }

        yield return new WaitForSeconds(0.3f);
        // The explosions come 0.3 s, 0.6 s and 1.1 s after the start, at different offsets and
        // scales around the boss, and are parented to this object.
        GameObject effect = Instantiate(deathEffect, 
            Boss.transform.position + Vector3.right * 0.5f + Vector3.up * 0.5f, 
            Quaternion.identity);
         effect.transform.parent = this.gameObject.transform;
        effect.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        yield return new WaitForSeconds(0.3f);
        GameObject effect2 = Instantiate(deathEffect, 
            Boss.transform.position + Vector3.right * -0.7f, 
            Quaternion.identity);
        effect2.transform.parent = this.gameObject.transform;
        effect2.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

        yield return new WaitForSeconds(0.5f);
        GameObject effect3 = Instantiate(deathEffect, 
            Boss.transform.position + Vector3.right * 0.5f + Vector3.up * -0.3f, 
            Quaternion.identity);
        effect3.transform.parent = this.gameObject.transform;
        effect3.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        yield return new WaitForSeconds(1f);
        hpRed.SetActive(false);
        warning1.SetActive(false);
        warning2.SetActive(false);
        warning3.SetActive(false);
        warning4.SetActive(false);
        warning5.SetActive(false);
        warning6.SetActive(false);
        warning7.SetActive(false);
        warningD.SetActive(false);
        // The chest spawns where this object stands and is parented under the Chest object, with
        // its local scale set to 1.
        GameObject chest = Instantiate(Chest, this.transform.position, Quaternion.identity);
        chest.transform.parent = Chest.transform;
        chest.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        LootLine.indicator = 100;
        yield return new WaitForSeconds(1.0f);
        
    }
    /// <summary>
    /// Mob spawner, run every 5 seconds. It queues its next run before spawning, and stops
    /// rescheduling once the player or the boss is dead.
    /// </summary>
    private IEnumerator fivesecond() {
        yield return new WaitForSeconds(5);
        if(controller.death == 0 && DEATH != 1){
        StartCoroutine(fivesecond());
        }
        
        
        if(pvpStart == 0){
            // Spawns only while fewer than 5 mobs carry targetTag or "mob2". For example, 3 plus 1
            // spawns another, and 4 plus 1 does not.
            if (GameObject.FindGameObjectsWithTag(targetTag).Length + GameObject.FindGameObjectsWithTag("mob2").Length < 5 && DEATH != 1)
            {
                Vector3 spawnPosition = Player.GetComponent<CapsuleCollider2D>().bounds.center;
                spawnPosition += transform.up * 7;
                // The spawn point is 7 units above the player and 7 units to a random side, with
                // -1 for left and 1 for right.
                int randomDirection = new System.Random().Next(0, 2) * 2 - 1;
                rd = randomDirection;
                spawnPosition += transform.right * randomDirection * 7;

                using (var rngCsp = new RNGCryptoServiceProvider()){
                    var randomBytes = new byte[4];
                    rngCsp.GetBytes(randomBytes);
                    int randomInt = Mathf.Abs(BitConverter.ToInt32(randomBytes, 0)) % 100 + 1;
                    // Rolls 1–50 use the mob1 prefab and 51–100 the mob2 prefab. In both cases a
                    // mob spawned on the right is turned half a turn and tagged "mob2", and one on
                    // the left is tagged "mob1".
                    if(randomInt < 51){
                        GameObject enemy = Instantiate(mob1, spawnPosition, Quaternion.identity);
                        enemy.transform.parent = gm.transform;
                        enemy.tag = "mob1";
                        if (randomDirection == 1){
                            enemy.transform.Rotate(0f, 180f, 0f);
                            enemy.tag = "mob2";
                        }
                    }
                    if(randomInt > 50){
                        GameObject enemy2 = Instantiate(mob2, spawnPosition, Quaternion.identity);
                        enemy2.transform.parent = gm.transform;
                        enemy2.tag = "mob1";
                        if (randomDirection == 1){
                            enemy2.transform.Rotate(0f, 180f, 0f);
                            enemy2.tag = "mob2";
                        }
                    }
                }

            }
        }
    }
/// <summary>
/// Timer of about 1 second, which restarts itself at its end. With the drone in its firing stage,
/// each run waits an extra 0.2 s and fires one missile.
/// </summary>
private IEnumerator onesecond()
{
    yield return new WaitForSeconds(1);
    if(droneStart == 2){
        // The missile starts 0.7 units below the drone, where it stood before the 0.2 s wait, and
        // is pushed 0.6 units toward the drone's facing. A missile heading left is flipped.
        Vector3 spawnPositionX = drone.transform.position - Vector3.up * 0.7f;
        float direction = Mathf.Sign(drone.transform.localScale.x);
        if(direction > 0){
            ShooterCheckX = 1;
        }
        if(direction < 0){
            ShooterCheckX = 0;
        }
        Vector3 stationaryPosition = drone.transform.position;
        yield return new WaitForSeconds(0.2f);
        GameObject bullet2 =Instantiate(droneMissile, spawnPositionX, Quaternion.identity);
        bullet2.transform.parent = gm2.transform;
        // Missiles are tagged "missile", so the clean-up in Shooting and SkillC2 destroys them.
        bullet2.tag = "missile";
        droneGun.GetComponent<Animator>().Play("gunShoot");
        if(ShooterCheckX == 0){
            bullet2.transform.position = bullet2.transform.position - Vector3.right * 0.6f;
            bullet2.transform.Rotate(0f, 180f, 0f);
        }
        if(ShooterCheckX == 1){
            bullet2.transform.position = bullet2.transform.position + Vector3.right * 0.6f;
        }
        
    }
    // During the dash the boss turns toward the player once per tick. Update does not turn it,
    // because Charge is true during the dash.
    if(MoveSkill == 1){
        Vector2 directionToPlayer = Player.transform.position - transform.position;
        if (directionToPlayer.x > 0f)
        {
            transform.localScale = (new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z));
        }
        else
        {
            transform.localScale = (new Vector3(Mathf.Abs(transform.localScale.x)  * -1, transform.localScale.y, transform.localScale.z));
        }
    }
        Collider2D plCol = Player.GetComponent<Collider2D>();
        Collider2D point01Collider = point01.GetComponent<Collider2D>();
        Collider2D point02Collider = point02.GetComponent<Collider2D>();
        Collider2D collider = gameObject.GetComponent<Collider2D>();
        Collider2D bossAttackCollider = BossAttack.GetComponent<Collider2D>();
        Collider2D point04Collider = point04.GetComponent<Collider2D>();
        
        StartCoroutine(onesecond());

    }
    /// <summary>
    /// Every 0.5 s clears both hit latches. This caps each contact attack at one hit per
    /// half-second window.
    /// </summary>
    private IEnumerator halfsecond()
    {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(halfsecond());
        RSCheck = 0;
        MSCheck = 0;
    }

    /// <summary>
    /// Rest at a patrol end. Aggression is checked before the 3 s wait and again after it. If the
    /// boss is still calm, alive and idle, it gets a small impulse of 1 forward, turns around and
    /// re-arms shooter.
    /// </summary>
    private IEnumerator smokebreak(){
        if(Aggressed == false){
            yield return new WaitForSeconds(3);
            if(DEATH != 1 && controller.death == 0){
                float direction = Mathf.Sign(transform.localScale.x);
                if(direction > 0 && !Aggressed && !Charge){
        
                    Vector2 recoilDirection = transform.right * Mathf.Sign(transform.localScale.x);
                    rb.AddForce(recoilDirection.normalized * 1f, ForceMode2D.Impulse);
        
                    transform.localScale = (new Vector3(Mathf.Abs(transform.localScale.x)  * -1, transform.localScale.y, transform.localScale.z));
                    shooter = 1;
                
                }
                if(direction < 0 && !Aggressed && !Charge){
        
                    Vector2 recoilDirection = transform.right * Mathf.Sign(transform.localScale.x);
                    rb.AddForce(recoilDirection.normalized * 1f, ForceMode2D.Impulse);
                    transform.localScale = (new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z));
                    shooter = 1;
                }
            }
        }
    }
    /// <summary>
    /// Waits 3 s and then starts a smokebreak if the boss is still calm.
    /// </summary>
    private IEnumerator smokebreak2(){
        yield return new WaitForSeconds(3);
        if(!Aggressed){
                StartCoroutine(smokebreak());
        }
    }

    /// <summary>
    /// Two-second pause in which the interactive object is shown and the alarm hidden. The three
    /// attack gates stay closed for that time and are then reopened.
    /// </summary>
    private IEnumerator BossInt(){
        if(DEATH != 1 && controller.death == 0){
            interactive.SetActive(true);
            alarm.SetActive(false);
        
            Charge = true;
            chargeCheck = 0;
            shooter = 0;
            yield return new WaitForSeconds(2f);
            Charge = false;
            chargeCheck = 1;
            shooter = 1;
        }
    }

    /// <summary>
    /// Level-1 charge: 1 s warning, 1 s charge animation, then a single damage check through
    /// SkillDamage with the spell animation, and the gates reopen 1 s later.
    /// </summary>
    private IEnumerator charge1(){
        if(DEATH != 1 && controller.death == 0){
        warning1.SetActive(true);
        yield return new WaitForSeconds(1f);
        // If the boss dies during the warning, the coroutine ends at once and leaves the remaining
        // steps undone.
        if(DEATH == 1)
        {
            yield break;
        }
        Animator animator = gameObject.GetComponent<Animator>();
        animator.Play("BossCharge");
        yield return new WaitForSeconds(1f);
        warning1.SetActive(false);
        StartCoroutine(SkillDamage());
        animator.Play("BossSpellA");
        
        yield return new WaitForSeconds(1f);
        BossAttack.SetActive(false);
        Charge = false;
        chargeCheck = 1;
        shooter = 1;
        }
    }

    /// <summary>
    /// Triangle attack: 1.5 s warning, then the triangle and its collider object Tcol are shown.
    /// After 1 s the triangle is hidden and the gates reopen.
    /// </summary>
    private IEnumerator SkillB2(){
        if(DEATH != 1 && controller.death == 0){
        warning2.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        if(DEATH == 1)
        {
            yield break;
        }
         
        warning2.SetActive(false);
        Animator animator = gameObject.GetComponent<Animator>();
        animator.Play("BossSpellB2");
        triangle.SetActive(true);
        Tcol.SetActive(true);


        yield return new WaitForSeconds(1f);
        BossAttack.SetActive(false);
        Charge = false;
        chargeCheck = 1;
        triangle.SetActive(false);
        shooter = 1;
        }
    }

    /// <summary>
    /// Three-bullet volley. Earlier "missile" objects are cleared, the facing is recorded, and
    /// after a 1 s warning three bullets fire 0.3 s apart from the position taken before the
    /// warning. The boss does not walk while Charge is true.
    /// </summary>
    private IEnumerator Shooting(){
        if(DEATH != 1 && controller.death == 0){
        Charge = true;

        GameObject[] missiles = GameObject.FindGameObjectsWithTag("missile");
        foreach (GameObject missile in missiles)
        {
            Destroy(missile);
        }
        Vector3 spawnPosition = transform.position;
        float direction = Mathf.Sign(transform.localScale.x);
        if(direction > 0){
            ShooterCheck = 1;
        }
        if(direction < 0){
            ShooterCheck = 0;
        }
        Vector3 stationaryPosition = transform.position;
        warning3.SetActive(true);
        yield return new WaitForSeconds(1f);
        if(DEATH == 1)
            {
                yield break;
            }
        warning3.SetActive(false);
        fire.SetActive(true);
        Animator animator2 = gameObject.GetComponent<Animator>();
        if(AnimChoice == 1){
            animator2.Play("BossShootNext");
        }
        if(AnimChoice == 3){
            animator2.Play("BossShootNext2");
        }
        Vector3 recoilDirection =  -transform.right * 2;
        Vector3 recoilDirection2 =  transform.right * 2;
        GameObject bullet =Instantiate(bulletPrefab, spawnPosition, Quaternion.identity);
        bullet.transform.parent = gm2.transform;
        SpriteRenderer spriteRendererA = bullet.GetComponent<SpriteRenderer>();
        // Bullets appear 2 units ahead of the boss on its facing side. A bullet heading left is
        // also turned half a turn.
        if (ShooterCheck == 0 && spriteRendererA != null)
        {

            bullet.transform.position = bullet.transform.position - Vector3.right * 2;
            bullet.transform.Rotate(0f, 180f, 0f);
        }
        if (ShooterCheck == 1){
            bullet.transform.position = bullet.transform.position + Vector3.right * 2;
        }

        yield return new WaitForSeconds(0.3f);
        GameObject bullet2 =Instantiate(bulletPrefab, spawnPosition, Quaternion.identity);
        bullet2.transform.parent = gm2.transform;
        SpriteRenderer spriteRendererB = bullet2.GetComponent<SpriteRenderer>();
        if (ShooterCheck == 0 && spriteRendererB != null)
        {
            bullet2.transform.position = bullet2.transform.position - Vector3.right * 2;
            bullet2.transform.Rotate(0f, 180f, 0f);
        }
        if (ShooterCheck == 1){
            bullet2.transform.position = bullet2.transform.position + Vector3.right * 2;
        }
        yield return new WaitForSeconds(0.3f);
        GameObject bullet3 =Instantiate(bulletPrefab, spawnPosition, Quaternion.identity);
        bullet3.transform.parent = gm2.transform;
        SpriteRenderer spriteRendererC = bullet3.GetComponent<SpriteRenderer>();
        if (ShooterCheck == 0 && spriteRendererC != null)
        {
            bullet3.transform.position = bullet3.transform.position - Vector3.right * 2;
            bullet3.transform.Rotate(0f, 180f, 0f);
        }
        if (ShooterCheck == 1){
            bullet3.transform.position = bullet3.transform.position + Vector3.right * 2;
        }

        fire.SetActive(false);


        yield return new WaitForSeconds(0.3f);
        // The attack gates reopen 0.3 s after the third shot. One second later, everything tagged
        // "missile" is destroyed.
        Charge = false;
        chargeCheck = 1;

        yield return new WaitForSeconds(1f);
        GameObject[] EnemyArray = GameObject.FindGameObjectsWithTag("missile");
        foreach (GameObject enemy in EnemyArray)
        {
            Destroy(enemy);
        }
        }
    }

    /// <summary>
    /// Dash attack: 2.5 s warning, then 2.5 s with BossAttack on and MoveSkill at 1. During that
    /// time Update moves the boss and checks contact damage, and the right arm plays its clothespin
    /// animation.
    /// </summary>
    private IEnumerator chargeA2(){
        if(DEATH != 1 && controller.death == 0){
            warning4.SetActive(true);
            yield return new WaitForSeconds(2.5f);
                if(DEATH == 1)
                {
                    yield break;
                }
        Cdmg.SetActive(true);
        BossAttack.SetActive(true);
        MoveSkill = 1;
        warning4.SetActive(false);
        Animator animator = gameObject.GetComponent<Animator>();
        if(AnimChoice == 3){
            animator.Play("BossSpellA2");
        }
        if(AnimChoice == 1){
            animator.Play("BossSpellA");
        }
        Animator animator2 = armR.GetComponent<Animator>();
        animator2.Play("clothespin2");
        yield return new WaitForSeconds(2.5f);
        BossAttack.SetActive(false);
        MoveSkill = 0;
        animator2.Play("clothespin");
        Charge = false;
        chargeCheck = 1;
        shooter = 1;
        }
    }

    /// <summary>
    /// A single strike check 0.1 s after it starts. BossAttack is switched on, each "MainChar"
    /// object within 1 unit of its center takes 30 damage and plays "hurt", and BossAttack is
    /// switched off 0.5 s later.
    /// </summary>
    private IEnumerator SkillDamage(){
        yield return new WaitForSeconds(0.1f);
        if(DEATH == 1 && controller.death == 0)
            {
                yield break;
            }
        BossAttack.SetActive(true);
        Collider2D bossAttackCollider = BossAttack.GetComponent<Collider2D>();
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("MainChar");
        foreach (GameObject enemy in enemies)
        {
            Collider2D plCol = enemy.GetComponent<Collider2D>();
            if(Vector2.Distance(bossAttackCollider.bounds.center, plCol.bounds.center) < 1 && controller.AirAttackCheck != 1 && controller.shieldCheck != 1)
            {
                Animator plAnimator = enemy.GetComponent<Animator>();
                if(plAnimator != null && HidenChar == 0){
                    plAnimator.Play("hurt");
                    HealthBarBlue.PlayerHP = HealthBarBlue.PlayerHP - 30;
                    playerDamage.SetActive(true);
                    
                }
                float direction = Mathf.Sign(transform.localScale.x);
                if(direction > 0){
                    dirX = 0;
                } else {
                    dirX = 1;
                }
                Vector3 dmgObjPos = Player.GetComponent<CapsuleCollider2D>().bounds.center;
                dmgObjPos += transform.up * 0.3f;
                GameObject dmgObj = Instantiate(dmg2, dmgObjPos, Quaternion.identity);
                dmgObj.tag = "dmgEff2";
                dmgObj.transform.parent = gm.transform;
                var textComponent = dmgObj.GetComponentInChildren<Text>();
                if (textComponent != null)
                {
                    textComponent.text = 30.ToString();
                }
            }
        }

        yield return new WaitForSeconds(0.5f);
        BossAttack.SetActive(false);
    }

    /// <summary>
    /// Leap attack: warning for 0.5 s, or 1.5 s on level 2. Then an impulse of 70 toward the facing
    /// side plus jumpForce upward, and 0.2 s later one strike check like SkillDamage.
    /// </summary>
    private IEnumerator SkillA3(){
        
        warning1.SetActive(true);
        yield return new WaitForSeconds(0.500f);
        if(AnimChoice == 2)
        {
            yield return new WaitForSeconds(1);
        }
        if (Mathf.Sign(transform.localScale.x) < 0)
        {
            rb.AddForce(transform.right * -70f + transform.up * jumpForce, ForceMode2D.Impulse);
        }
        else
        {
            rb.AddForce(transform.right * 70f + transform.up * jumpForce, ForceMode2D.Impulse);
        }
        warning1.SetActive(false);
        Animator animator = gameObject.GetComponent<Animator>();
            animator.Play("BossSpellA3");
        
            yield return new WaitForSeconds(0.2f);
                if(DEATH == 1 && controller.death == 0)
                {
                    yield break;
                }
            BossAttack.SetActive(true);
        Collider2D bossAttackCollider = BossAttack.GetComponent<Collider2D>();
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("MainChar");
        foreach (GameObject enemy in enemies)
        {
            Collider2D plCol = enemy.GetComponent<Collider2D>();
            // This strike is blocked by controller.AOtherAnimC instead of AirAttackCheck, and by
            // the shield.
            if(Vector2.Distance(bossAttackCollider.bounds.center, plCol.bounds.center) < 1 && controller.AOtherAnimC != 1 && controller.shieldCheck != 1)
            {
                Animator plAnimator = enemy.GetComponent<Animator>();
                if(plAnimator != null && HidenChar == 0){
                    plAnimator.Play("hurt");
                    HealthBarBlue.PlayerHP = HealthBarBlue.PlayerHP - 30;
                    playerDamage.SetActive(true);
                }
                float direction = Mathf.Sign(transform.localScale.x);
                if(direction > 0){
                    dirX = 0;
                } else {
                    dirX = 1;
                }
                Vector3 dmgObjPos = Player.GetComponent<CapsuleCollider2D>().bounds.center;
                dmgObjPos += transform.up * 0.3f;
                GameObject dmgObj = Instantiate(dmg2, dmgObjPos, Quaternion.identity);
                dmgObj.tag = "dmgEff2";
                dmgObj.transform.parent = gm.transform;
                var textComponent = dmgObj.GetComponentInChildren<Text>();
                if (textComponent != null)
                {
                    textComponent.text = 30.ToString();
                }
            }
            
        }

        yield return new WaitForSeconds(0.5f);
        BossAttack.SetActive(false);
        Charge = false;
        chargeCheck = 1;
        shooter = 1;
    }

    /// <summary>
    /// Spin attack: 2 s warning, then RotateSkill is on, which makes Update deal contact damage,
    /// and an upward impulse of 90 follows. The gates reopen 1.8 s after the warning ends.
    /// </summary>
    private IEnumerator SkillB3(){
        warning4.SetActive(true);
        yield return new WaitForSeconds(2);
        warning4.SetActive(false);
        RotateSkill = 1;
        Animator animator = gameObject.GetComponent<Animator>();
        animator.Play("BossSpellB3");
        
            yield return new WaitForSeconds(0.3f);
        // Both branches apply the same upward impulse, whichever way the boss faces.
        if (Mathf.Sign(transform.localScale.x) < 0)
        {
            rb.AddForce(transform.up * 90, ForceMode2D.Impulse);
        }
        else
        {
            rb.AddForce(transform.up * 90, ForceMode2D.Impulse);
        }
        if(DEATH == 1 && controller.death == 0)
            {
                yield break;
            }
        yield return new WaitForSeconds(1.5f);
        Charge = false;
        chargeCheck = 1;
        shooter = 1;
        RotateSkill = 0;
    }
    /// <summary>
    /// Needle attack: after a 1 s warning, a needle appears 3.3 units above the player's position
    /// at that moment, tagged "missile" and scaled to 0.8. The gates reopen 0.2 s later.
    /// </summary>
    private IEnumerator SkillA4(){
        warning5.SetActive(true);
        yield return new WaitForSeconds(1f);
        Vector3 spawnPositionX = Player.GetComponent<CapsuleCollider2D>().bounds.center;
        spawnPositionX += transform.up * 3.3f;
        GameObject needle = Instantiate(needlePrefab, spawnPositionX, Quaternion.identity);
       needle.tag = "missile";
       needle.transform.parent = gm2.transform;
       needle.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        warning5.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        if(DEATH == 1 && controller.death == 0)
            {
                yield break;
            }
        Charge = false;
        chargeCheck = 1;
        shooter = 1;

    }
    /// <summary>
    /// Toxic missile: 1 s warning, then after 0.2 s one "trap missile" fires 2 units ahead and 0.7
    /// units up. The gates reopen 0.6 s after the shot, and the fire2 effect is hidden 2 s after
    /// that.
    /// </summary>
    private IEnumerator SkillB4(){
        if(DEATH != 1 && controller.death == 0){
        Charge = true;

        Vector3 spawnPosition = transform.position;
        float direction = Mathf.Sign(transform.localScale.x);
        if(direction > 0){
            ShooterCheck = 1;
        }
        if(direction < 0){
            ShooterCheck = 0;
        }
        Vector3 stationaryPosition = transform.position;
        warning6.SetActive(true);
        yield return new WaitForSeconds(1f);
        if(DEATH == 1)
            {
                yield break;
            }
        warning6.SetActive(false);
        fire2.SetActive(true);
        Animator animator2 = gameObject.GetComponent<Animator>();
        animator2.Play("BossShootNext2");
        yield return new WaitForSeconds(0.2f);
       GameObject bullet =Instantiate(toxicMissile, spawnPosition, Quaternion.identity);
        bullet.transform.parent = gm2.transform;
        SpriteRenderer spriteRendererA = bullet.GetComponent<SpriteRenderer>();
        bullet.tag = "missile";
        bullet.GetComponent<Animator>().Play("trap missile");
        if (ShooterCheck == 0)
        {

            bullet.transform.position = bullet.transform.position - Vector3.right * 2 + Vector3.up*0.7f;
            bullet.transform.Rotate(0f, 180f, 0f);
        }
        if (ShooterCheck == 1){
            bullet.transform.position = bullet.transform.position + Vector3.right * 2 + Vector3.up*0.7f;
        }

        yield return new WaitForSeconds(0.3f);
        animator2.Play("BossIdle3");
        yield return new WaitForSeconds(0.3f);
        Charge = false;
        chargeCheck = 1;
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        fire2.SetActive(false);
        }
    }
    /// <summary>
    /// Drone launch. dStartDir is set to 2 when the boss is nearer point02 and to 1 otherwise.
    /// After a 1 s warning the drone appears at the boss and rises (stage 1). 1.7 s later it stops
    /// and begins firing (stage 2), and the gates reopen 0.2 s after that.
    /// </summary>
    private IEnumerator SkillC2(){
        droneGun.GetComponent<Animator>().Play("gunShoot0");
        Collider2D point01Collider = point01.GetComponent<Collider2D>();
        Collider2D point02Collider = point02.GetComponent<Collider2D>();
        Collider2D collider = gameObject.GetComponent<Collider2D>();
        float bossToPoint01 = Vector2.Distance(point01Collider.bounds.center, collider.bounds.min);
        float bossToPoint02 = Vector2.Distance(point02Collider.bounds.center, collider.bounds.min);
        if(bossToPoint01 > bossToPoint02){
            dStartDir = 2;
        } else {
            dStartDir = 1;
        }
        warning7.SetActive(true);
        yield return new WaitForSeconds(1f);
        droneStart = 1;
        // Clears earlier "missile" objects before the drone appears.
        GameObject[] EnemyArray = GameObject.FindGameObjectsWithTag("missile");
        foreach (GameObject enemy in EnemyArray)
        {
            Destroy(enemy);
        }
        drone.SetActive(true);
        drone.GetComponent<Animator>().Play("drone1");
        drone.transform.position = gameObject.transform.position;
        gameObject.GetComponent<Animator>().Play("BossCharge0");
        warning7.SetActive(false);
        yield return new WaitForSeconds(1.7f);
        droneStart = 2;
        yield return new WaitForSeconds(0.2f);
        if(DEATH == 1 && controller.death == 0)
            {
                yield break;
            }
        Charge = false;
        chargeCheck = 1;
        shooter = 1;
    }
    //demonicSkill
    private IEnumerator DemonicSpell(){
        // Demonic spell: 2 s warning, then the spiral appears. After 1 s the damaging effect
        // starts and demonicCast enables contact damage in Update. 5.5 s later the spiral, sprite
        // and flags are reset.
        warningD.SetActive(true);
        yield return new WaitForSeconds(2f);
        warningD.SetActive(false);
        Animator animator2 = gameObject.GetComponent<Animator>();
        animator2.Play("BossDemonicSpell");
        DemonicSpiral.SetActive(true);
        Animator animatorD = DemonicSpiral.gameObject.GetComponent<Animator>();
        animatorD.Play("DemonicEff0");
        yield return new WaitForSeconds(1f);
        demonicCast = 1;
        animatorD.Play("DemonicEff");
        if(DEATH == 1 && controller.death == 0)
            {
                yield break;
            }
        yield return new WaitForSeconds(5.5f);
        DemonicSpiral.SetActive(false);
        body.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("body4");
        animator2.Play("BossIdle2");
        BossAttack.SetActive(false);
        Charge = false;
        chargeCheck = 1;
        demonicCast = 0;
        shooter = 1;
    }
    public void chit1(){

    }

    /// <summary>
    /// Hitting either blocker object sends the boss back to point04. This happens only when this
    /// component sits on the Boss object itself.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
{
    if(collision.gameObject == block02 && gameObject == Boss)
    {
        
        StartCoroutine(BossReturn());
    }
    if(collision.gameObject == block03 && gameObject == Boss)
    {
        
        StartCoroutine(BossReturn());
    }
    
}
/// <summary>
/// After 0.3 s moves the boss to point04 and spawns the teleport effect there, parented to this
/// object.
/// </summary>
private IEnumerator BossReturn()
{
    
    {
        yield return new WaitForSeconds(0.3f);
        Boss.transform.position = point04.transform.position;
        GameObject obj = Instantiate(TeleportEffect, Boss.transform.position, Quaternion.identity);
        obj.transform.parent = this.gameObject.transform;
    }
    
}
}
