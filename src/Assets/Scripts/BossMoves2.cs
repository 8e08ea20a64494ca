/*
 * Drives a 2D boss character. Start clears the shared static state, picks sprites and health from
 * the static AnimChoice level, and then starts self-repeating timers. Update walks the boss along
 * its facing direction while mover is non-zero. It also turns a jump request flagged by Jump into
 * one p1Jump coroutine. The timers spawn mobs near Player, fire drone missiles, turn the boss
 * toward the player and clear per-tick flags. Much of the state is public static, so other scripts
 * read and write it directly. Photon room properties carry the jump state when
 * MenuManager.PlayerCheck is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon;
using System;
using UnityEngine.UI;

public class BossMoves2 : MonoBehaviour
{
    private Vector3 spawnPositionB;
    public Sprite Lbullet;
    public Sprite Nbullet;

    private SpriteRenderer spriteRenderer;
    private Rigidbody2D rb;
    /// <summary>
    /// Speed in world units per second that Update uses while mover is non-zero. MoveTowards caps
    /// each frame's step at movementSpeed times deltaTime.
    /// </summary>
    [SerializeField] private float movementSpeed = 1f;
    [SerializeField] private float jumpForce = 15f;
  
    private bool Distanced = true;
    private bool Noticed = false;
    private bool Aggressed = false;
    private bool Charge = false;

    public GameObject Player;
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

    public GameObject left;
    public GameObject right;
    /// <summary>
    /// fivesecond counts objects with this tag, plus objects tagged "mob2", against its cap of five
    /// live mobs.
    /// </summary>
    public string targetTag = "mob1";
    public string targetTag2 = "bonus";
    public static bool Placed = false;

    /// <summary>
    /// Static fields are shared by every BossMoves2 instance and keep their values across scene
    /// loads. That is why Start sets most of them back to their starting values before the level
    /// setup runs.
    /// </summary>
    public static int mover = 0;
    public static int HidenChar = 0;
    public static int spawnint = 0;
    public static int DEATH = 0;
    public static int deathCheck = 0;
    public static int dirX = 0;
    public static int ShooterCheck = 0;
    public static int ShooterCheckX = 0;
    public static int rd = 0;
   
    public static int loseCheck = 0;
    public static int MoveSkill = 0;
    public static int RotateSkill = 0;
    public static int RSCheck = 0;
    public static int MSCheck = 0;
    private static int alarm0 =0;
    public static int smokebreakCheck = 1;
    public static int droneStart = 0;
    public static int dStartDir = 0;
    public static int repairCheck = 0;
    public static int demonicCast = 0;
    public static int cooldown = 0;
    public static int chargeCheck = 1;

    private int alarmCheck = 0;
    public static int P1dir = 0;
    public static int P1mover = 0;
    public static int jumpcheck = 0;
 
    /// <summary>
    /// Selects the level look and boss health in Start, and the idle clip and loot threshold in
    /// PlayerLose and bossDeath. Start sets it back to 1 at its end.
    /// </summary>
    public static int AnimChoice = 4;
    public static int shooter = 1;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // right's glow is only hidden inside this check, so an assigned right with an unassigned
        // left keeps its glow.
        if(left != null){
            GameObject temp1 = left.transform.Find("glow").gameObject;
             if (temp1 != null)
             {
              temp1.SetActive(false);
             }
            GameObject temp2 = right.transform.Find("glow").gameObject;
             if (temp2 != null)
             {
              temp2.SetActive(false);
             }
        }
        Placed = false;
        Aggressed = false;
        Charge = false;
        repairCheck = 0;
        // Both alarm markers start hidden.
        alarm.transform.Find("v").gameObject.SetActive(false);
        alarm.transform.Find("x").gameObject.SetActive(false);
        mover= 0;
        smokebreakCheck = 1;
        chargeCheck = 1;
        shooter=1;
         HidenChar = 0;
        spawnint=0;
        DEATH = 0;
        deathCheck = 0;
        dirX=0;
        ShooterCheck = 0;
        rd=0;
        loseCheck = 0;
        MoveSkill=0;
        RotateSkill = 0;
        RSCheck = 0;
        MSCheck = 0;
        alarm0 =0;
        droneStart=0;
        demonicCast = 0;
        cooldown = 0;
        alarmCheck = 0;

        // Each level block loads sprites by name from a Resources folder. Levels 2 to 4 also start
        // coroutines that adjust warning markers.
        if (AnimChoice == 1) {
            bulletPrefab.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("bullet");
            armL.SetActive(true);
            BossAva.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("lvl1");

        }
        if (AnimChoice == 2) {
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
        if (AnimChoice == 3) {
            StartCoroutine(lvl1());
            armL.SetActive(true);
            clothespin.SetActive(true);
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
        if (AnimChoice == 4) {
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
        loseCheck =0;
        BossBox.SetActive(true);
         // These three coroutines each restart themselves, so starting them once here keeps them
         // running for the object's lifetime.
         StartCoroutine(onesecond());
         StartCoroutine(fivesecond());
         StartCoroutine(halfsecond());
         // Any non-zero mover makes Update walk; its size does not change the speed. With the
         // negative x scale set on the next line, the boss walks left from the first frame.
         mover = 3;
         transform.localScale = new Vector3 (Mathf.Abs(transform.localScale.x) * -1, transform.localScale.y, transform.localScale.z);
         DEATH = 0;
         deathCheck = 0;
         // Health scales with level, for example AnimChoice 3 gives 300 current and maximum
         // health.
         HealthBarRed.BossHP = 100 * AnimChoice;
         HealthBarRed.maxHealth = 100 * AnimChoice;
         MoveSkill=0;

         // From here on, coroutines that read AnimChoice see 1 unless other code sets it again,
         // and so does the next Start.
         AnimChoice = 1;

    }
    /// <summary>
    /// Waits until the next frame, then shifts warning1 1.5 left and 1.6 down and warning4 1.3 left
    /// and 0.4 up from wherever they currently are. Because the shifts are relative, each Start
    /// that runs this moves them again. Both markers end inactive.
    /// </summary>
    IEnumerator lvl2charges() {
     yield return new WaitForSeconds(0f);
     warning1.SetActive(true);
     warning4.SetActive(true);
     warning1.transform.position= warning1.transform.position + Vector3.right * (-1.5f) + Vector3.up * (-1.6f);
     warning4.transform.position= warning4.transform.position + Vector3.right * (-1.3f) + Vector3.up * 0.4f;
     warning1.SetActive(false);
     warning4.SetActive(false);
    }
    /// <summary>
    /// Same pattern as lvl2charges with level 3 offsets: warning1 moves 0.6 left and 1.7 down, and
    /// warning4 moves 0.5 right and 0.3 up.
    /// </summary>
    IEnumerator lvl3charges() {
      yield return new WaitForSeconds(0f);
      warning1.SetActive(true);
      warning4.SetActive(true);
      warning1.transform.position= warning1.transform.position + Vector3.right * (-0.6f) + Vector3.up * (-1.7f);
      warning4.transform.position= warning4.transform.position + Vector3.right * (0.5f) + Vector3.up * 0.3f;
      warning1.SetActive(false);
      warning4.SetActive(false);
     }
    IEnumerator lvl1() {
     yield return new WaitForSeconds(1f);
     }
    /// <summary>
    /// After a two-second delay, sets the static repairCheck flag to 1.
    /// </summary>
    IEnumerator repairC() {
      yield return new WaitForSeconds(2f);
      repairCheck = 1;
     }
    /// <summary>
    /// Clears the static cooldown flag after 30 seconds, so a cooldown started with it lasts that
    /// long.
    /// </summary>
    IEnumerator cooldownC() {
      yield return new WaitForSeconds(30f); 
      cooldown = 0;
     }


    // Update is called once per frame
    void Update()
    {
        // The facing is the sign of the x scale, so the target is one unit ahead of the boss.
        // MoveTowards never passes it within a frame.
        Vector3 rightDirection = transform.right * Mathf.Sign(transform.localScale.x);
        Vector3 destination = transform.position + rightDirection;
        Animator anim = gameObject.GetComponent<Animator>();
        // The Animator clip is replayed every frame. Walk or idle follows only whether mover is
        // non-zero.
        if(mover!=0)
		{
            transform.position = Vector3.MoveTowards(transform.position, destination, mover!=0 ? movementSpeed*Time.deltaTime : 0);
            anim.Play("BossWalk");
             }
        else {
            anim.Play("BossIdle");
             }
        // Mathf.Sign returns 1 for zero, so P1dir becomes 1 (facing right) or 2 (facing left) and
        // is never left at 0 after the first Update.
        var P1lookDir = Mathf.Sign(transform.localScale.x);
        if (P1lookDir > 0f) {
            P1dir = 1;
      
          }
           if (P1lookDir < 0f) {
            P1dir = 2; 
      
          }
          // jumpcheck cycles 0 (ready), 1 (requested by Jump), 2 (p1Jump running), then 0 again.
          // Setting it to 2 here stops Update from starting a second coroutine on the next frame.
          if(jumpcheck ==1)
          {
        StartCoroutine(p1Jump()); 
        jumpcheck = 2;
          }

    }

    /// <summary>
    /// Sets both walk flags and a negative x scale, so Update walks the boss left until MoveOff
    /// clears mover.
    /// </summary>
    public void MoveLeft() {
       
         var lookDir = Mathf.Sign(transform.localScale.x);
        mover = 3;      
        P1mover = 3;
        transform.localScale = new Vector3 (Mathf.Abs(transform.localScale.x) * -1, transform.localScale.y, transform.localScale.z);
       
    }
    /// <summary>
    /// Mirror of MoveLeft: a positive x scale makes Update walk the boss right.
    /// </summary>
    public void MoveRight() { 
	
	    var lookDir = Mathf.Sign(transform.localScale.x);
         mover = 3;
         P1mover = 3;
         transform.localScale = new Vector3 (Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
         
        
    }
    /// <summary>
    /// Stopping only clears the flags; facing stays as it was.
    /// </summary>
    public void MoveOff() {
        mover = 0;
        P1mover = 0;
    }

    /// <summary>
    /// Ignored unless jumpcheck is 0, so a second press during a jump does nothing. The jump itself
    /// starts on the next Update.
    /// </summary>
    public void Jump() {
        if (jumpcheck == 0) {
             jumpcheck = 1;
            
                  // Room custom properties are shared with the other clients in the Photon room.
                  // Here the key p1Jump is set to 1 while this player jumps.
                  if (MenuManager.PlayerCheck == 1)
                    {
                          ExitGames.Client.Photon.Hashtable hashTable = new ExitGames.Client.Photon.Hashtable();
                          hashTable["p1Jump"] = 1;
                          PhotonNetwork.CurrentRoom.SetCustomProperties(hashTable);
                    }
        }
    }

    /// <summary>
    /// The timeline is an impulse on the next frame, p1Jump set back to 0 after one second, and a
    /// return to ready after two more seconds. A new jump can therefore start about three seconds
    /// after the last one.
    /// </summary>
    IEnumerator p1Jump() {
          yield return new WaitForSeconds(0f);
          // The impulse of 140 is applied along the boss's local up axis, not world up.
          rb.AddForce(transform.up * 140f, ForceMode2D.Impulse);
          yield return new WaitForSeconds(1f);
           if (MenuManager.PlayerCheck == 1)
                    {
                          ExitGames.Client.Photon.Hashtable hashTable = new ExitGames.Client.Photon.Hashtable();
                          hashTable["p1Jump"] = 0;
                          PhotonNetwork.CurrentRoom.SetCustomProperties(hashTable);
                    }
          yield return new WaitForSeconds(2f);
          jumpcheck = 0;
    }

    /// <summary>
    /// After 1.5 seconds, plays the idle clip for the current AnimChoice. Levels 2 and 3 share
    /// BossIdle2, and any other value plays nothing.
    /// </summary>
    IEnumerator PlayerLose() {
          yield return new WaitForSeconds(1.5f);
          Animator anim = gameObject.GetComponent<Animator>();
          if (AnimChoice == 1) {
            anim.Play("BossIdle");
          }
           if (AnimChoice == 2) {
            anim.Play("BossIdle2");
          }
           if (AnimChoice == 3) {
            anim.Play("BossIdle2");
          }
          if (AnimChoice == 4) {
            anim.Play("BossIdle3");
          }

     }

     /// <summary>
     /// The loot threshold is three levels per boss level. For example, AnimChoice 2 with
     /// LootMaker.lvlDone 4 gives 4 &lt; 6, so progress is set to 1.
     /// </summary>
     IEnumerator bossDeath() {
          hpRed.SetActive(false);
          if (AnimChoice == 1 && LootMaker.lvlDone < 3) {
           LootMaker.progress=1;
          }
          if (AnimChoice == 2 && LootMaker.lvlDone < 6) {
           LootMaker.progress=1;
          }
          if (AnimChoice == 3 && LootMaker.lvlDone < 9) {
           LootMaker.progress=1;
          }
          if (AnimChoice == 4 && LootMaker.lvlDone < 12) {
           LootMaker.progress=1;
          }
          if (AnimChoice == 5 && LootMaker.lvlDone < 15) {
           LootMaker.progress=1;
          }
          
          if (AnimChoice == 6 && LootMaker.lvlDone < 18) {
           LootMaker.progress=1;
          }


          // Every object tagged mob1 or mob2 restarts the mob1boom clip from its first frame on
          // layer 0.
          GameObject[] targets = GameObject.FindGameObjectsWithTag("mob1");

          foreach (GameObject target in targets)
          {
              target.GetComponent<Animator>().Play("mob1boom", 0, 0f);
          }

          GameObject[] targets2 = GameObject.FindGameObjectsWithTag("mob2");

          foreach (GameObject target in targets2)
          {
              target.GetComponent<Animator>().Play("mob1boom", 0, 0f);
          }

          // Three explosions appear at 0.3, 0.6 and 1.1 seconds, at different offsets and scales
          // around Boss. Each is parented to this object, so they move with it.
          yield return new WaitForSeconds(0.3f);
          Vector3 spawnPositionDeath =  Boss.transform.position + Vector3.right * 0.5f + Vector3.up * 0.5f;
          GameObject deathEffect1 = Instantiate(deathEffect, spawnPositionDeath, Quaternion.identity);
          deathEffect1.transform.parent = gameObject.transform;
           deathEffect1.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
          yield return new WaitForSeconds(0.3f);
          spawnPositionDeath =  Boss.transform.position + Vector3.right * (-0.7f);
          GameObject deathEffect2 = Instantiate(deathEffect, spawnPositionDeath, Quaternion.identity);
          deathEffect2.transform.parent = gameObject.transform;
          deathEffect2.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
          yield return new WaitForSeconds(0.5f);
          spawnPositionDeath =  Boss.transform.position + Vector3.right * (0.5f) + Vector3.up * (-0.3f);
          GameObject deathEffect3 = Instantiate(deathEffect, spawnPositionDeath, Quaternion.identity);
          deathEffect3.transform.parent = gameObject.transform;
          deathEffect3.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
          yield return new WaitForSeconds(1f);
          // One second after the last explosion, the health bar and all eight warning markers are
          // hidden before the chest appears where this object stands.
          hpRed.SetActive(false);
          warning1.SetActive(false);
          warning2.SetActive(false);
          warning3.SetActive(false);
          warning4.SetActive(false);
          warning5.SetActive(false);
          warning6.SetActive(false);
          warning7.SetActive(false);
          warningD.SetActive(false);
          spawnPositionDeath =  transform.position;
          GameObject chest = Instantiate(Chest, spawnPositionDeath, Quaternion.identity);
          // The chest clone is parented under the Chest object's own transform and then set to
          // unit local scale.
          chest.transform.parent = Chest.transform;
          chest.transform.localScale = new Vector3(1f, 1f, 1f);
          LootLine.indicator = 100;

          yield return new WaitForSeconds(1f);

       }

    /// <summary>
    /// Runs every five seconds while controller.death is 0 and DEATH is not 1.
    /// </summary>
    IEnumerator fivesecond() {
        yield return new WaitForSeconds(5f);
        // The next run is scheduled before this run's spawn check, so the spawn below still
        // happens on the pass where the loop stops.
        if (controller.death == 0 && DEATH!=1) {
          StartCoroutine(fivesecond());
        }
           // A new mob spawns only while fewer than five objects carry targetTag or "mob2". Spawns
           // also stop once DEATH is 1.
           if (GameObject.FindGameObjectsWithTag(targetTag).Length + GameObject.FindGameObjectsWithTag("mob2").Length < 5 && DEATH!=1) {
            // The spawn point is 7 units above the player's capsule centre and 7 units to one
            // random side of it.
            Vector3 spawnPosition = Player.GetComponent<CapsuleCollider2D>().bounds.center;
            spawnPosition +=  transform.up * 7.0f;
            var random = new System.Random();
            // Next(0,2) gives 0 or 1, so the result is -1 (left) or 1 (right). It is also kept in
            // the static rd.
            int randomDirection = random.Next(0,2) * 2 - 1;/// -1 или 1
            rd = randomDirection;
            spawnPosition += transform.right * randomDirection * 7.0f;
            using (RNGCryptoServiceProvider rg = new RNGCryptoServiceProvider()) {
                byte[] rno = new byte[4];    
                rg.GetBytes(rno);    
                // The absolute value of four random bytes, taken modulo 100 and plus one, lands in
                // 1–100.
                int randomvalue = Math.Abs(BitConverter.ToInt32(rno, 0)) % 100 + 1; // For values between 1 - 100
                 // Values 1–50 spawn the mob1 prefab and 51–100 spawn the mob2 prefab, an even
                 // split.
                 if (randomvalue < 51) {
                    GameObject mob1p = Instantiate(mob1, spawnPosition, Quaternion.identity);
                    mob1p.transform.parent = gm.transform;
                    mob1p.tag = "mob1";
                    // Tags follow the spawn side, not the prefab. A mob spawned on the right is
                    // turned 180 degrees about Y and tagged mob2; one on the left keeps mob1.
                    if (randomDirection == 1) {
                        mob1p.transform.Rotate(0.0f, 180.0f, 0.0f, Space.Self);
                        mob1p.tag = "mob2";
                    }
                  }
                if (randomvalue > 50) {
                    GameObject mob2p = Instantiate(mob2, spawnPosition, Quaternion.identity);
                    mob2p.transform.parent = gm.transform;
                     mob2p.tag = "mob1";
                    if (randomDirection == 1) {
                        mob2p.transform.Rotate(0.0f, 180.0f, 0.0f, Space.Self);
                        mob2p.tag = "mob2";
                    }
                  }
            }
       
         }

    }

    /// <summary>
    /// Ticks about once per second. A tick takes 0.2 seconds longer when the drone fires, because
    /// of the wait inside.
    /// </summary>
    IEnumerator onesecond() {
        yield return new WaitForSeconds(1f);
        Collider2D playerCollider = Player.GetComponent<Collider2D>();
        Collider2D point01Collider = point01.GetComponent<Collider2D>();
        Collider2D point02Collider = point02.GetComponent<Collider2D>();
        Collider2D BossCollider = gameObject.GetComponent<Collider2D>();
        Collider2D BossAttackCollider = BossAttack.GetComponent<Collider2D>();
        Collider2D point04Collider = point04.GetComponent<Collider2D>();
        // The drone fires only while droneStart is 2. The missile starts 0.7 below the drone, and
        // the side comes from the sign of the drone's x scale.
        if (droneStart == 2) {
          Vector3 spawnPositionX = drone.transform.position - Vector3.up * 0.7f;
            var lookDir = Mathf.Sign(drone.transform.localScale.x);
         if (lookDir > 0f) {
            ShooterCheckX = 1;
          }
          if (lookDir < 0f) {
           ShooterCheckX = 0;
           }
          Vector3 dronePos = drone.transform.position;
          // Spawn point and facing are read before this wait. The missile therefore starts where
          // the drone was 0.2 seconds earlier, even if the drone has moved or turned since.
          yield return new WaitForSeconds(0.2f);
          GameObject droneMissileClone = Instantiate(droneMissile, spawnPositionX, Quaternion.identity);
          droneMissileClone.transform.parent = gm2.transform;
          droneMissileClone.tag = "missile";
         droneGun.GetComponent<Animator>().Play("gunShoot");
          // The missile is pushed 0.6 units toward the facing side. When the drone faces left, the
          // missile is also turned 180 degrees about Y.
          if (ShooterCheckX == 0) {
            droneMissileClone.transform.position = droneMissileClone.transform.position - Vector3.right * 0.6f;
            droneMissileClone.transform.Rotate(0.0f, 180.0f, 0.0f, Space.Self);
          }
           if (ShooterCheckX == 1) {
            droneMissileClone.transform.position = droneMissileClone.transform.position + Vector3.right * 0.6f;
           }

        }

          // While MoveSkill is 1, the boss turns each tick to face the player by comparing x
          // positions. When both have the same x, it faces left.
          if (MoveSkill == 1) {
                  if (((Vector2)Player.transform.position - (Vector2)transform.position).x > 0f) {
                      transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
                      } else {
                      transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x) * -1, transform.localScale.y, transform.localScale.z);
                  }
     }

        StartCoroutine(onesecond());
    }

       /// <summary>
       /// Every half second both flags return to 0, so a flag set between ticks lasts at most half
       /// a second.
       /// </summary>
       IEnumerator halfsecond() {
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(halfsecond());
        RSCheck = 0;
        MSCheck = 0;
    }


    /// <summary>
    /// Aggressed is checked before the three-second wait, and again with DEATH, controller.death
    /// and Charge after it.
    /// </summary>
    IEnumerator smokebreak() {
        if (!Aggressed) {
          yield return new WaitForSeconds(3);
           if (DEATH != 1 && controller.death == 0) {
           var lookDir = Mathf.Sign(transform.localScale.x);
          // lookDir is read once, so only one branch runs. The boss gets an impulse of 1 toward
          // its current facing, then turns to the other side and sets shooter to 1.
          if (lookDir > 0f && !Aggressed && !Charge) {
          Vector2 rightDirection = transform.right * Mathf.Sign(transform.localScale.x);
            rb.AddForce(rightDirection.normalized * 1, ForceMode2D.Impulse);
            transform.localScale = new Vector3 (Mathf.Abs(transform.localScale.x) * -1, transform.localScale.y, transform.localScale.z);
            shooter=1;
            }
            if (lookDir < 0f && !Aggressed && !Charge) {
            Vector2 rightDirection = transform.right * Mathf.Sign(transform.localScale.x);
            rb.AddForce(rightDirection.normalized * 1, ForceMode2D.Impulse);
            transform.localScale = new Vector3 (Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            shooter=1;
            }
            }
        }
    }
      /// <summary>
      /// Adds another three seconds before smokebreak, six in total, and skips it entirely if
      /// Aggressed is already set.
      /// </summary>
      IEnumerator smokebreak2() {
        yield return new WaitForSeconds(3);
          if (!Aggressed) {
          StartCoroutine(smokebreak()); 
          }

    }
    public void chit1() {
    }
    /// <summary>
    /// Reacts only when this component sits on the Boss object itself. Touching block02 or block03
    /// sends the boss back to point04.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
     if (collision.gameObject == block02 && gameObject == Boss) {
        StartCoroutine(BossReturn());
     }
     if (collision.gameObject == block03 && gameObject == Boss) {
        StartCoroutine(BossReturn());
     }

    }


     /// <summary>
     /// After 0.3 seconds, moves Boss to point04 and spawns a teleport effect there, parented to
     /// this object.
     /// </summary>
     IEnumerator BossReturn() {
        yield return new WaitForSeconds(0.3f);
        Boss.transform.position = point04.transform.position;
        GameObject teleEffect = Instantiate(TeleportEffect, Boss.transform.position, Quaternion.identity);
        teleEffect.transform.parent = gameObject.transform;
     }

   
}
