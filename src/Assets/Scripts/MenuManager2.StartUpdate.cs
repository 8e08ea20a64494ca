/*
 * Sets up a networked menu-or-match scene at startup and then runs per-frame input and movement.
 * Start fills a name-to-coroutine table and loads stored values through LoadScore2, writing
 * defaults back on first run. It then branches on LootMaker.menuXgame: 0 fills the menu view, and
 * 1 prepares the match with animation names, skill icons and mirrored right-side players. After
 * either branch it resets a long list of per-match counters. Update handles Space, polls flags set
 * elsewhere and, in a match, eases players, health bars, mobs, elevators and a box toward targets
 * stored in fields. Jumps go through Jump, which spends a charge from jumpLimit and broadcasts the
 * jumpN RPC for myPlace, while skip and TypeText step a dialogue through the masageCheck stages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    void Start()
    {
        // Lets a skill coroutine be started from a string key; each entry is a method group, so
        // invoking it yields a fresh IEnumerator every time.
        coroutines = new Dictionary<string, System.Func<IEnumerator>>();
        coroutines["skill1"] = skill1;
        coroutines["skill2"] = skill2;
        coroutines["skill3"] = skill3;
        coroutines["skill4"] = skill4;
        coroutines["skill5"] = skill5;
        coroutines["skill6"] = skill6;

        myKills = LoadScore2("myKills");

        // A stored value of 0 is treated as unset, so the default is written to both the field and
        // storage and is read back on the next launch.
        mySkill1 = LoadScore2("mySkill1");
        if (mySkill1 == 0)
        {
            mySkill1 = 1;
            SaveScore2("mySkill1", 1);
        }

        // With the defaults, the match branch later builds the icon paths "ui/skill1" and
        // "ui/skill5" from these two values.
        mySkill2 = LoadScore2("mySkill2");
        if (mySkill2 == 0)
        {
            mySkill2 = 5;
            SaveScore2("mySkill2", 5);
        }

        // One-time grant: setting cellGift to 1 means this block runs only while cellGift still
        // reads 0, and it seeds boxCell, the same key skip later saves boxCount into.
        if (LoadScore2("cellGift") == 0)
        {
            SaveScore2("cellGift", 1);
            SaveScore2("boxCell", 1);
        }

        // Unlike the skill values, the fallback to 1 is not saved back. Only 1 and 2 have text
        // below, so any other value leaves the dealer names as they are.
        language = LoadScore2("L");
        if (language == 0)
        {
            language = 1;
        }
        Debug.Log("language: " + language);
        // Ldescs is also restarted from Update whenever statsOn is set to 1.
        StartCoroutine(Ldescs());


        // Kept on LootMaker so both branches read the same choice. Values 1 to 3 select sprites
        // "ava1" to "ava3", and any other value leaves the avatar image unchanged.
        LootMaker.AvaChoice = LoadScore2("ava");
        StartCoroutine(onesecond());

        // Value 0 is the menu branch and 1 the match branch below. Any other value skips both, yet
        // the counter resets after the match block still run.
        if (LootMaker.menuXgame == 0)
        {
            // Update starts JoinRoom only when this flag becomes 2, and then sets it to 1 so the
            // join starts once.
            serverCheck = 0;

            charFrame.transform.Find("myKills/count")
            .gameObject.GetComponentInChildren<Text>().text = myKills.ToString();

            ver.GetComponentInChildren<Text>().text = "v " + Application.version;
            StartCoroutine(cityGlows());
            myCorePos = LoadScore2("myCorePos");
            Nickname = LoadScore("ScoreNick");
            Name.text = Nickname;
            warning = LoadScore2("ScoreX");

            if (LootMaker.AvaChoice == 1)
            {
                ava1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava1");
            }
            if (LootMaker.AvaChoice == 2)
            {
                ava1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava2");
            }
            if (LootMaker.AvaChoice == 3)
            {
                ava1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava3");
            }

        }
        // These two coroutines start in both branches. This tenthsecond start is not stored in
        // tenthSec, which is the handle cXXX stops.
        StartCoroutine(NickC());
        StartCoroutine(tenthsecond());
        if (LootMaker.menuXgame == 1)
        {
            StartCoroutine(lobbyN());
            energy.indicator = 0;
            currentEnergy = 100;
            Text Nick1 = newMain.transform.Find("gubby name 1")
           .gameObject.GetComponentInChildren<Text>();
            if (language == 1)
            {
                Nick1.text = "Dealer";
            }
            if (language == 2)
            {
                Nick1.text = "Дилер";
            }
            Text Nick2 = newMain.transform.Find("gubby name 2")
            .gameObject.GetComponentInChildren<Text>();
            if (language == 1)
            {
                Nick2.text = "Dealer";
            }
            if (language == 2)
            {
                Nick2.text = "Дилер";
            }
            masage.text = "";
            findsRcount = 60;
            // Selects animation state names and the s1MP/s2MP pair per robot. A value outside 1 to
            // 3 leaves these fields at whatever they held before.
            if (LootMaker.chosenRobot0 == 1)
            {
                idleA = "BossIdle";
                moveA = "BossWalk";
                attackA = "char1attack";
                jumpA = "BossWalk";
                deathA = "char1death";
                legsA = "legs1";
                legsxA = "legs1x";
                s1MP = 70;
                s2MP = 30;
            }
            if (LootMaker.chosenRobot0 == 2)
            {
                idleA = "char2idle";
                moveA = "char2walk";
                attackA = "char2attack";
                jumpA = "char2jump";
                deathA = "char2death";
                legsA = "legs2";
                legsxA = "legs2x";
                s2MP = 30;
                s1MP = 70;
            }
            if (LootMaker.chosenRobot0 == 3)
            {
                idleA = "MageIdle";
                moveA = "MageWalk";
                attackA = "MageAttack";
                jumpA = "char2jump";
                deathA = "char3death";
                legsA = "legs3";
                legsxA = "legs3";
                s1MP = 50;
                s2MP = 90;
            }

            // FindObjectsOfType returns only active objects, so inactive "block" objects are not
            // added to dusts. The list is appended to and not cleared.
            foreach (GameObject obj in GameObject.FindObjectsOfType<GameObject>())
            {
                if (obj.tag == "block")
                {
                    dusts.Add(obj);
                }
            }


            // The path is built from the loaded skill number, for example mySkill2 = 5 gives
            // "ui/skill5". Resources.Load returns null when no sprite exists at that path.
            GameObject skill1 = myUI.transform.Find("joystick 2/skill1")
        .gameObject;
            string sk1 = "ui/skill" + mySkill1;
            skill1.GetComponent<Image>().sprite = Resources.Load<Sprite>(sk1);

            GameObject skill2 = myUI.transform.Find("joystick 2/skill2")
         .gameObject;
            string sk2 = "ui/skill" + mySkill2;
            skill2.GetComponent<Image>().sprite = Resources.Load<Sprite>(sk2);

            cooldowns = 0;
            cooldown1 = 0;
            cooldown2 = 0;
            cooldown3 = 0;
            cooldown7 = 0;

            win = 0;

            // arrowS shows placeArrows after 1 s and sets coin to 0 after another 0.7 s, so coin
            // (set to 2 near the end of Start) stays 2 for about 1.7 s.
            StartCoroutine(arrowS());
            myChar = LootMaker.chosenRobot;
            // Players 4 to 6 and the avatar frames are turned 180 degrees about Y so they face the
            // opposite side from players 1 to 3.
            Player4.transform.Rotate(0f, 180f, 0f);
            Player5.transform.Rotate(0f, 180f, 0f);
            Player6.transform.Rotate(0f, 180f, 0f);

            GameObject form1 = ui.transform.Find("form1/Name/Ava")
                .gameObject;
            form1.transform.Rotate(0f, 180f, 0f);
            GameObject form2 = ui.transform.Find("form2/Name/Ava")
                .gameObject;
            form2.transform.Rotate(0f, 180f, 0f);
            GameObject form3 = ui.transform.Find("form3/Name/Ava")
                .gameObject;
            form3.transform.Rotate(0f, 180f, 0f);


            GameObject form0 = newMain.transform
            .Find("Gubby")
        .gameObject;
            form0.transform.Rotate(0f, 180f, 0f);

            // PlayerCheck 1 or 2 decides whether the local avatar goes on form1 or form2. form3
            // gets no avatar here.
            if (PlayerCheck == 1)
            {
                if (LootMaker.AvaChoice == 1)
                {
                    form1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava1");
                }
                if (LootMaker.AvaChoice == 2)
                {
                    form1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava2");
                }
                if (LootMaker.AvaChoice == 3)
                {
                    form1.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava3");
                }
            }
            if (PlayerCheck == 2)
            {
                if (LootMaker.AvaChoice == 1)
                {
                    form2.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava1");
                }
                if (LootMaker.AvaChoice == 2)
                {
                    form2.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava2");
                }
                if (LootMaker.AvaChoice == 3)
                {
                    form2.GetComponent<Image>().sprite = Resources.Load<Sprite>("ava3");
                }
            }


            vBoxCheck1 = 0;
            vBoxCheck2 = 0;
            vBoxCheck3 = 0;
            vBoxCheck4 = 0;
            vBoxCheck5 = 0;
            vBoxCheck6 = 0;
        }
        // Item stats are derived from item levels, mostly as a base plus a step per level: item2
        // level 3 gives 50 + 15 = 65. item7S falls instead: level 5 gives 70 - 20 = 50, and it
        // turns negative from level 18.
        item1S = 18 + LootMaker.item1;
        item2S = 50 + (LootMaker.item2 * 5);
        item3S = 20 + LootMaker.item3;
        item4S = LootMaker.item4;
        item5S = 40 + (LootMaker.item5 * 5);
        item6S = 35 + (LootMaker.item6 * 3);
        item6Sx = 40 + (LootMaker.item6 * 3);

        item7S = 70 - (LootMaker.item7 * 4);
        item8S = LootMaker.item8 + 15;


        item9S = 35 + (LootMaker.item9 * 3);


        item10S = 35 + (LootMaker.item10 * 2);

        // item11 feeds two values: at level 2, item11Sx = 1 + 14 = 15 and item11S = 35 + 6 = 41.
        item11Sx = 1 + LootMaker.item11 * 7;
        item11S = 35 + (LootMaker.item11 * 3);

        item12S = 40 + LootMaker.item12 * 3;

        // Resets run in every mode. jumpLimit 3 is the starting number of jump charges that Jump
        // spends and jLimit restores.
        startBeam = 0;
        jumpLimit = 3;
        timeX = 0;
        attackChecker = 0;
        timeY = 0;
        speedBcheck = 0;
        targetsP1 = 0;
        speedBcheck2 = 0;
        targetsP2 = 0;
        killsChecker = 0;
        targetRL = 0;
        tCrypto2 = 111111;
        pCrypto2 = 111111;
        damaged = 0;
        parts = 111111;
        chosen = 0;
        chosen1 = 0;
        damageDelay = 0;
        cardsX = 0;

        card01 = 0;
        card02 = 0;
        card03 = 0;
        changerChecker = 0;
        rounds = 0;
        delay = 0;
        dead = 0;
        started = 0;
        penalty = 0;
        iBoxCount = 0;
        useCheck = 0;
        mpBlock = 1;
        playAnimCheck = 0;
        masageCheck = 0;
        m1c = 0;
        m2c = 0;
        m1t = 0;
        m2t = 0;
        toxicBombCheck = 0;
        // Update moves a mob only while its HP is above 0, so both mobs start movable.
        mobHP01 = 200;
        mobHP02 = 200;
        // These are the x targets Update eases each present player toward: slots 1 to 3 start at
        // -26 and slots 4 to 6 at 60.
        X1 = -26;
        X2 = -26f;
        X3 = -26f;
        X4 = 60;
        X5 = 60f;
        X6 = 60f;

        // Each D pair gives the first three slots 0 and the last three 180, matching the
        // left/right split of the X values.
        D1 = 0f;
        D4 = 180;

        D2 = 0f;
        D5 = 180;

        D3 = 0f;
        D6 = 180;

        regen = 0;
        skillStop = 0;
        tt1 = 0;
        tt2 = 0;
        coin = 2;
        vBoxCheck = 0;
        // vBoxCheck1 to vBoxCheck6 are also zeroed in the match branch, so in a match they are
        // cleared twice.
        vBoxCheck1 = 0;
        vBoxCheck2 = 0;
        vBoxCheck3 = 0;
        vBoxCheck4 = 0;
        vBoxCheck5 = 0;
        vBoxCheck6 = 0;
// Update moves virusBox only when this flag is 2, so 0 holds the box still.
vBoxCheckX = 0;
vBoxCheckT = 0;

    }

    /// <summary>
    /// Sends the x position of "Gubby2" to every client through the RPC named "position" plus
    /// myPlace; for example, myPlace 3 calls "position3".
    /// </summary>
    public void testTeleport()
    {
        GameObject form0 = newMain.transform
         .Find("Gubby2")
     .gameObject;
        tempX = form0.transform.position.x;
        photonView.RPC("position"+myPlace, RpcTarget.All, tempX);
    }

    /// <summary>
    /// Starts a new LeaveC every 2 seconds. The loop has no exit, so it runs until stopped or until
    /// the component or its GameObject is disabled or destroyed.
    /// </summary>
    IEnumerator losedCoin()
    {
        while (true)
        {
            yield return new WaitForSeconds(2);
            StartCoroutine(LeaveC());
        }
    }

    public void TypeTextB()
    {
        StartCoroutine(TypeTextX());
    }

    /// <summary>
    /// The zero-second wait still defers the text change to a later frame rather than applying it
    /// on the call.
    /// </summary>
    IEnumerator TypeTextX()
    {
        yield return new WaitForSeconds(0f);
        masage2.text = fullText4;
    }

    /// <summary>
    /// masageCheck picks which text is typed. Each character is appended, plays sound "s33" and
    /// waits delayT. The separate ifs are checked in sequence against the current values.
    /// </summary>
    IEnumerator TypeText()
    {
        if (masageCheck == 5)
        {
            masage.text = "";
            foreach (char c in fullText5)
            {
                masage.text += c;
                soundX = "s" + 33;
                StartCoroutine(addSoundxC());
                yield return new WaitForSeconds(delayT);
            }
        }
        if (masageCheck == 2)
        {
            masage.text = "";
            foreach (char c in fullText3)
            {
                masage.text += c;
                soundX = "s" + 33;
                StartCoroutine(addSoundxC());
                yield return new WaitForSeconds(delayT);
            }
        }
        // The mCheck2 test inside the loop lets skip halt typing. Once skip sets mCheck2 to 2, the
        // remaining iterations append nothing and do not wait, so the coroutine ends at once.
        if (masageCheck == 1 && mCheck2 == 1)
        {
            masage.text = "";
            foreach (char c in fullText2)
            {
                if (mCheck2 == 1)
                {
                    soundX = "s" + 33;
                    StartCoroutine(addSoundxC());
                    masage.text += c;
                    yield return new WaitForSeconds(delayT);
                }
            }
        }
        if (masageCheck == 0 && mCheck2 == 0)
        {
            masage.text = "";
            foreach (char c in fullText1)
            {
                if (mCheck2 == 0)
                {
                    soundX = "s" + 33;
                    StartCoroutine(addSoundxC());
                    masage.text += c;
                    yield return new WaitForSeconds(delayT);
                }
            }
        }
    }

    /// <summary>
    /// Runs only from the match branch of Start. Its final step releases the coin value set at the
    /// end of Start.
    /// </summary>
    IEnumerator arrowS()
    {
        yield return new WaitForSeconds(1);
        ui.transform.Find("placeArrows")
        .gameObject.SetActive(true);
        yield return new WaitForSeconds(.7f);
        coin = 0;
    }

    /// <summary>
    /// Each stage takes two presses: a press while typing fills in the full text and changes
    /// mCheck2, and a press once the text is complete advances. Stage 1 is tested before stage 0. A
    /// press that moves 0 to 1 therefore starts typing fullText2 without also being treated as a
    /// fill-in press for stage 1.
    /// </summary>
    public void skip()
    {
        soundX = "s" + 1;
        StartCoroutine(addSoundxC());
        if (masageCheck == 1 && masage.text == fullText2)
        {
            GameObject diaframe1 = newMain.transform
    .Find("dialogue frame 1")
.gameObject;
            diaframe1.SetActive(false);
            masageCheck = 2;
            mCheck2 = 2;
            myUI.SetActive(true);
            diaframe1.transform.Find("skip")
       .gameObject.SetActive(false);
        }
        if (masageCheck == 1 && masage.text != fullText2)
        {
            masage.text = "";
            masage.text = fullText2;
            mCheck2 = 2;
        }
        // StartCoroutine runs TypeText up to its first wait, so masage.text already holds the
        // first character of fullText2 when the stage-0 fill-in check below runs. masageCheck is
        // also 1 by then, so that check is skipped.
        if (masageCheck == 0 && masage.text == fullText1)
        {
            masageCheck = 1;
            mCheck2 = 1;
            StartCoroutine(TypeText());
        }
        if (masageCheck == 0 && masage.text != fullText1)
        {
            masage.text = "";
            masage.text = fullText1;
            mCheck2 = 1;
        }
        // Stage 5 has no fill-in branch, so presses during typing only play the click sound. Once
        // complete, the press restores the UI and turns Gubby back, and ret moves the stage to 2
        // after 2 s. It also plays the pick animation at this player's char object and adds one
        // box.
        if (masage.text == fullText5 && masageCheck == 5)
        {
            myUI.SetActive(true);
            GameObject form0 = newMain.transform
            .Find("Gubby")
        .gameObject;
            form0.transform.Rotate(0f, 180f, 0f);
            StartCoroutine(ret());
            pickA.transform.parent = newMain.transform;
            GameObject pick = newMain.transform
            .Find("pick")
        .gameObject;
            GameObject pickAnim = newMain.transform
            .Find("pick/pick anim")
        .gameObject;
            GameObject myCharObject = newMain.transform
                .Find("char" + myPlace)
            .gameObject;
            GameObject diaframe1 = newMain.transform
                 .Find("dialogue frame 1")
             .gameObject;
            pickAnim.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("items/item1");
            pick.transform.position = myCharObject.transform.position;
            pickAnim.SetActive(true);
            pickAnim.GetComponent<Animator>().Play("pick anim", 0, 0);
            // The count is capped at 99 before saving: 99 plus one press gives 100, which is
            // stored back as 99.
            boxCount++;
            if (boxCount > 99)
            {
                boxCount = 99;
                SaveScore2("boxCell", 99);
            }
            else
            {
                SaveScore2("boxCell", boxCount);
            }

            diaframe1.SetActive(false);
        }





    }

    /// <summary>
    /// Keeps a single tracked tenthsecond by stopping the previous instance held in tenthSec before
    /// starting a new one.
    /// </summary>
    private void cXXX()
    {
        if (tenthSec != null)
        {
            StopCoroutine(tenthSec);
        }
        tenthSec = StartCoroutine(tenthsecond());
    }

    /// <summary>
    /// Same pattern as cXXX for onesecond, tracked in oneSec.
    /// </summary>
    private void cOneSec()
    {
        if (oneSec != null)
        {
            StopCoroutine(oneSec);
        }
        oneSec = StartCoroutine(onesecond());
    }

    IEnumerator ret()
    {
        yield return new WaitForSeconds(2);
        masageCheck = 2;
    }

    /// <summary>
    /// Runs on every client through Jump's RPC. The impulse uses this component's transform.up, not
    /// the player's. A copy of "jumpEff" is placed 0.6 units below the player, parented under
    /// newMain and activated.
    /// </summary>
    [PunRPC]
    void jump1()
    {
        rb = Player1.GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * 120, ForceMode2D.Impulse);

        GameObject newParticle = Instantiate(newMain.transform
        .Find("jumpEff")
    .gameObject, Player1.transform.position -
    Vector3.up * .6f, Quaternion.identity);
        newParticle.transform.parent =
        newMain.transform;
        newParticle.SetActive(true);
    }
    /// <summary>
    /// Same as jump1 for Player2. jump3 to jump6 repeat this for their player slots.
    /// </summary>
    [PunRPC]
    void jump2()
    {
        rb = Player2.GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * 120, ForceMode2D.Impulse);

        GameObject newParticle = Instantiate(newMain.transform
        .Find("jumpEff")
    .gameObject, Player2.transform.position -
    Vector3.up * .6f, Quaternion.identity);
        newParticle.transform.parent =
        newMain.transform;
        newParticle.SetActive(true);
    }
    [PunRPC]
    void jump3()
    {
        rb = Player3.GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * 120, ForceMode2D.Impulse);

        GameObject newParticle = Instantiate(newMain.transform
        .Find("jumpEff")
    .gameObject, Player3.transform.position -
    Vector3.up * .6f, Quaternion.identity);
        newParticle.transform.parent =
        newMain.transform;
        newParticle.SetActive(true);
    }
    [PunRPC]
    void jump4()
    {
        rb = Player4.GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * 120, ForceMode2D.Impulse);

        GameObject newParticle = Instantiate(newMain.transform
        .Find("jumpEff")
    .gameObject, Player4.transform.position -
    Vector3.up * .6f, Quaternion.identity);
        newParticle.transform.parent =
        newMain.transform;
        newParticle.SetActive(true);
    }
    [PunRPC]
    void jump5()
    {
        rb = Player5.GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * 120, ForceMode2D.Impulse);

        GameObject newParticle = Instantiate(newMain.transform
        .Find("jumpEff")
    .gameObject, Player5.transform.position -
    Vector3.up * .6f, Quaternion.identity);
        newParticle.transform.parent =
        newMain.transform;
        newParticle.SetActive(true);
    }
    [PunRPC]
    void jump6()
    {
        rb = Player6.GetComponent<Rigidbody2D>();
        rb.AddForce(transform.up * 120, ForceMode2D.Impulse);

        GameObject newParticle = Instantiate(newMain.transform
        .Find("jumpEff")
    .gameObject, Player6.transform.position -
    Vector3.up * .6f, Quaternion.identity);
        newParticle.transform.parent =
        newMain.transform;
        newParticle.SetActive(true);
    }

    /// <summary>
    /// The wait is taken from the charges left after the jump: 3 to 2 waits 1 s, 2 to 1 waits 2 s,
    /// 1 to 0 waits 3 s. Each coroutine returns exactly one spent charge.
    /// </summary>
    IEnumerator jLimit()
    {
        yield return new WaitForSeconds(3f - jumpLimit);
        jumpLimit++;
    }

    /// <summary>
    /// Space triggers the same Jump path used by any UI button.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Jump();
        }
        if (serverCheck == 2)
        {
            serverCheck = 1;
            StartCoroutine(JoinRoom());
        }
        // Only x is eased toward the slot's target, at 5 * deltaTime, so y stays with physics. At
        // 60 fps that is about 8% of the remaining gap per frame. Health bars ease at twice that
        // rate toward 1.8 units above their player.
        if (LootMaker.menuXgame == 1)
        {
            if (char1 != 0)
            {
                Vector3 newPosition = new Vector3(
                    X1,
                    Player1.transform.position.y,
            0f);

                Player1.transform.position = Vector3.Lerp(
            Player1.transform.position, newPosition, 5f * Time.deltaTime);

                hpBar1.transform.position = Vector3.Lerp(
    hpBar1.transform.position, Player1.transform.position + Player1.transform.up * 1.8f,
    10f * Time.deltaTime);
            }
            if (char2 != 0)
            {
                Vector3 newPosition = new Vector3(
                    X2,
                    Player2.transform.position.y,
            0f);

                Player2.transform.position = Vector3.Lerp(
            Player2.transform.position, newPosition, 5f * Time.deltaTime);

                hpBar2.transform.position = Vector3.Lerp(
    hpBar2.transform.position, Player2.transform.position + Player2.transform.up * 1.8f,
    10f * Time.deltaTime);
            }
            if (char3 != 0)
            {
                Vector3 newPosition = new Vector3(
                    X3,
                    Player3.transform.position.y,
            0f);

                Player3.transform.position = Vector3.Lerp(
            Player3.transform.position, newPosition, 5f * Time.deltaTime);

                hpBar3.transform.position = Vector3.Lerp(
    hpBar3.transform.position, Player3.transform.position + Player3.transform.up * 1.8f,
    10f * Time.deltaTime);
            }
            if (char4 != 0)
            {
                Vector3 newPosition = new Vector3(
                    X4,
                    Player4.transform.position.y,
            0f);

                Player4.transform.position = Vector3.Lerp(
            Player4.transform.position, newPosition, 5f * Time.deltaTime);

                hpBar4.transform.position = Vector3.Lerp(
    hpBar4.transform.position, Player4.transform.position + Player4.transform.up * 1.8f,
    10f * Time.deltaTime);
            }
            if (char5 != 0)
            {
                Vector3 newPosition = new Vector3(
                    X5,
                    Player5.transform.position.y,
            0f);

                Player5.transform.position = Vector3.Lerp(
            Player5.transform.position, newPosition, 5f * Time.deltaTime);

                hpBar5.transform.position = Vector3.Lerp(
    hpBar5.transform.position, Player5.transform.position + Player5.transform.up * 1.8f,
    10f * Time.deltaTime);
            }
            if (char6 != 0)
            {
                Vector3 newPosition = new Vector3(
                    X6,
                    Player6.transform.position.y,
            0f);

                Player6.transform.position = Vector3.Lerp(
            Player6.transform.position, newPosition, 5f * Time.deltaTime);

                hpBar6.transform.position = Vector3.Lerp(
    hpBar6.transform.position, Player6.transform.position + Player6.transform.up * 1.8f,
    10f * Time.deltaTime);
            }

            // A mob moves only while its state string is "m1Move" and its HP is above 0. Its
            // health bar keeps following either way.
            if (mob1 != null)
            {
                if (mobA1 == "m1Move" && mobHP01 > 0)
                {
                    Vector3 newPositionM1 = new Vector3(
                                    mobPosX1,
                                    mob1.transform.position.y,
                            0f);

                    mob1.transform.position = Vector3.Lerp(
                    mob1.transform.position, newPositionM1, 5f * Time.deltaTime);
                }
                mobHP1.transform.position = Vector3.Lerp(
         mobHP1.transform.position, mob1.transform.position + mob1.transform.up * 1.5f,
         5f * Time.deltaTime);

            }

            if (mob2 != null)
            {
                if (mobA2 == "m1Move" && mobHP02 > 0)
                {
                    Vector3 newPositionM2 = new Vector3(
                                    mobPosX2,
                                    mob2.transform.position.y,
                            0f);

                    mob2.transform.position = Vector3.Lerp(
                    mob2.transform.position, newPositionM2, 5f * Time.deltaTime);
                }
                mobHP2.transform.position = Vector3.Lerp(
         mobHP2.transform.position, mob2.transform.position + mob2.transform.up * 1.5f,
         5f * Time.deltaTime);

            }
            if (mob1 != null) mob1.transform.rotation = Quaternion.Euler(0f, mDir1, 0f);
            if (mob2 != null) mob2.transform.rotation = Quaternion.Euler(0f, mDir2, 0f);
            // Elevators are eased only along y, toward ePoint1y and ePoint2y, and keep their x and
            // z.
            Vector3 newPosition1 = new Vector3(
                    elevator1.transform.position.x,
                    ePoint1y, elevator1.transform.position.z);

            elevator1.transform.position = Vector3.Lerp(
                elevator1.transform.position, newPosition1,
                5f * Time.deltaTime);
            Vector3 newPosition2 = new Vector3(
                    elevator2.transform.position.x,
                    ePoint2y, elevator2.transform.position.z);

            elevator2.transform.position = Vector3.Lerp(
                elevator2.transform.position, newPosition2,
                5f * Time.deltaTime);

            // The box drifts slowly, at 0.5 * deltaTime, toward 2.8 units above its target while
            // vBoxCheckX is 2.
            if (vBoxTarget != null && vBoxCheckX == 2)
            {
                virusBox.transform.position = Vector3.Lerp(
                    virusBox.transform.position, vBoxTarget.transform.position + vBoxTarget.transform.up * 
                    2.8f, 0.5f * Time.deltaTime);
            }


        }

        // statsOn is a one-shot flag: it is cleared right after Ldescs starts, so each set
        // triggers one run.
        if (statsOn == 1)
        {

            StartCoroutine(Ldescs());
            statsOn = 0;
            Debug.Log("statsoncheck ");
        }


        // Reflection looks up a field named "ch" plus myPlace, for example "ch2". GetField with no
        // binding flags finds only public fields, so that field must be public.
        if (boxOn == 1)
        {
            boxOn = 0;
            string player = "ch" + myPlace;

            GameObject hero = (GameObject)this.GetType()
            .GetField(player).GetValue(this);



            GameObject iBox = hero.transform.Find("Top/itemBox")
       .gameObject;
            iBox.SetActive(true);

            iBox.GetComponent<Animator>().Play("iBoxBase", 0, 0);


            soundX = "s" + 4;
            StartCoroutine(addSoundxC());
        }
        // Plays "damaged0" from its first frame and hides the three piece objects under Top.
        if (boxOn == 2)
        {
            boxOn = 0;
            string player = "ch" + myPlace;

            GameObject hero = (GameObject)this.GetType()
            .GetField(player).GetValue(this);

            hero.transform.Find("Top")
            .gameObject.GetComponent<Animator>().Play("damaged0", 0, 0);

            GameObject piece1 = hero.transform.Find("Top/piece1")
       .gameObject;
            GameObject piece2 = hero.transform.Find("Top/piece2")
       .gameObject;

            GameObject piece3 = hero.transform.Find("Top/piece3")
       .gameObject;

            piece1.SetActive(false);
            piece2.SetActive(false);
            piece3.SetActive(false);
        }
        // Gives checker hysteresis: it becomes 2 above 49 and 1 below 1, and between those bounds
        // it keeps its previous value.
        if (Rage.indicator > 49)
        {
            checker = 2;
        }
        if (Rage.indicator < 1)
        {
            checker = 1;
        }
    }

    /// <summary>
    /// Both guards must pass: a charge is left and skillStop is 0. The RPC also reaches the local
    /// client, so the local player jumps through the same jumpN path. The decrement comes before
    /// jLimit starts because jLimit's wait is based on the new count.
    /// </summary>
    public void Jump()
    {
        if (jumpLimit > 0 && skillStop == 0)
        {
            photonView.RPC("jump" + myPlace, RpcTarget.All);
            jumpLimit--;
            StartCoroutine(jLimit());
        }
    }
}
