/*
 * Declares the fields of the match manager, a Photon MonoBehaviourPunCallbacks whose skill methods
 * live in the same partial class. Public GameObject and Text fields are serialized by Unity, so
 * they can be set in the Inspector and are null when left unset. Much of the game state sits in
 * public static fields: one value for the whole process, starting at 0 or null, and kept when the
 * component is destroyed. Groups with suffixes 1 to 6 hold one value per player place; some are
 * found by reflection on a name built at run time, so renaming them or changing their type breaks
 * only at run time. Random is aliased to UnityEngine.Random because System also declares a Random
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using Photon.Pun;
using UnityEngine.UI;
using Photon.Realtime;
using ExitGames.Client.Photon;
using TMPro;

public partial class MenuManager2 : MonoBehaviourPunCallbacks
{
    public GameObject charFrame;

    /// <summary>
    /// Place-numbered scene references; like every public GameObject field here, each stays null if
    /// not assigned in the Inspector.
    /// </summary>
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;
    public GameObject Player5;
    public GameObject Player6;
    public GameObject Player0;

    public Text p1HP;
    public Text p2HP;
    public Text p3HP;
    public Text p4HP;
    public Text p5HP;
    public Text p6HP;

    public Text RoundTimer;
    public GameObject RoundT;

    public GameObject bIcon;

    public GameObject yourTurn1;
    public GameObject yourTurn2;

    public GameObject P1targets;
    public GameObject P2targets;

    public GameObject LobbyR;

    /// <summary>
    /// Static ints such as these are shared by every MenuManager2 instance and by any other class,
    /// and they keep their values across scene loads within one run.
    /// </summary>
    public static int PlayerCheck;
    public static int timeX;
    public static int timeY;

    public static int targetsT1;
    public static int targetsP1;
    public static int targetsP2;
    public static int targetRL;

    public static int damaged;
    /// <summary>
    /// chosen and chosen1 are private instance fields, so unlike the static fields around them each
    /// component has its own copy.
    /// </summary>
    private int chosen, chosen1;
    public static int damageDelay;
    public static int LobbyV;
    public static int Lv;

    public static int server;
    public static int player0;
    public string playerId1;
    public string playerId2;

    public static int inServer;
    public static int ServerKing;
    public static int StartGameCheck;
    public static int gameStart;
    public static int roomConnect;

    public static int inCheck1;
    public static int inCheck2;

    public TMP_InputField inputField;
    public string Nickname;
    public string EnemyNick;

    public Text Name;
    public Text NameS1;

    public GameObject Nname;
    public GameObject IFobj;

    public GameObject Robot;
    public GameObject Pcell1;
    public GameObject Pcell2;
    public GameObject play;
    public GameObject cards;
    public Text NameP1;
    public Text NameP2;
    public Text NameP3;
    public Text NameP4;
    public Text NameP5;
    public Text NameP6;
    public Text dmgText;

    private Rigidbody2D rb;

    public static int p1RobotV;
    public static int p2RobotV;
    public static int AvaChoice;

    public GameObject ava1;
    public GameObject ava2;
    public GameObject ava3;
    public GameObject ava4;
    public GameObject ava5;
    public GameObject ava6;

    public static int TwoPlayers;

    public static int cardsX;
    public static int card01;
    public static int card02;
    public static int card03;
    public static int card0;
    public static int ava02;
    public static int dmg;
    public static int dmgPlus;
    public static int eSkill1;
    public static int eSkill2;

    public GameObject dmg01;
    public GameObject dmg02;
    public GameObject dmg03;
    public GameObject p1Card;
    public GameObject p2Card;

    public static int blocked;
    public static int tempCard;
    public static int skillCheck;
    public static int serverCheck;
    public static int rushCheck;

    public GameObject needle;
    public GameObject Platform;

    public static int dmgX;

    public GameObject ui;
    /// <summary>
    /// The local player's place number. It keys nearly every per-player lookup in the skills code:
    /// the "char", "point", "A", "buff" and "position" names and the reflected jumpCheck, X and D
    /// fields all append it, so place 2 gives "char2", "A2" and jumpCheck2.
    /// </summary>
    public static int myPlace;

    public static int char1;
    public static int char2;
    public static int char3;
    public static int char4;
    public static int char5;
    public static int char6;

    public static int rage1;
    public static int rage2;
    public static int rage3;
    public static int rage4;
    public static int rage5;
    public static int rage6;

    public static int rage1x;
    public static int rage2x;
    public static int rage3x;
    public static int rage4x;
    public static int rage5x;
    public static int rage6x;

    public static int sp1;
    public static int sp2;
    public static int sp3;
    public static int sp4;
    public static int sp5;
    public static int sp6;

    public static int shield1;
    public static int shield2;
    public static int shield3;
    public static int shield4;
    public static int shield5;
    public static int shield6;

    public GameObject ch1;
    public GameObject ch2;
    public GameObject ch3;
    public GameObject ch4;
    public GameObject ch5;
    public GameObject ch6;

    public static int hp1;
    public static int hp2;
    public static int hp3;
    public static int hp4;
    public static int hp5;
    public static int hp6;

    public static int tp1;
    public static int tp2;
    public static int tp3;
    public static int tp4;
    public static int tp5;
    public static int tp6;

    public GameObject items;
    public static int item1;
    public static int item2;
    public static int item3;
    public static int item4;
    public static int item5;
    public static int item6;

    public GameObject place1;
    public GameObject place2;
    public GameObject place3;
    public GameObject place4;
    public GameObject place5;
    public GameObject place6;

    public GameObject target01;
    public GameObject target02;
    public GameObject target03;
    public GameObject target04;
    public GameObject target05;
    public GameObject target06;
    public GameObject targetAnim;
    public GameObject targets;

    public GameObject skills;
    public GameObject skills2;
    public GameObject skills3;

    public static int timerR;
    public static int target;
    public static int team;
    public static int started;
    public static int action;
    public static int skill;
    public static int line;
    public static int attackSkill;
    public static int supportSkill;
    public static int targetT1;
    public static int targetT2;
    public static int players;

    public GameObject ActionGO;
    public GameObject point1;
    public GameObject point2;
    public GameObject point3;
    public GameObject point4;
    public GameObject point5;
    public GameObject point6;

    public static int aDMG;
    public static int dmg1;
    public static int dmg2;
    public static int dmg3;
    /// <summary>
    /// Selects the description field for each slot: skillDesc plus myChar for slot one and
    /// skillDesc plus (myChar + 3) for slot two. skillTarget1 also compares it with 3 for the bomb
    /// preview.
    /// </summary>
    public static int myChar;

    public GameObject skill1B;
    public GameObject rageS1;
    public GameObject rageS2;
    public GameObject rageS3;
    public GameObject rageS4;
    public GameObject rageS5;
    public GameObject rageS6;

    public GameObject Base;

    public static int rageTemp;
    public static int changer;
    public static int changerChecker;
    public static int itemDMG;
    public GameObject tempPic;
    public GameObject gPic1;
    public GameObject gPic2;
    public GameObject gPic3;
    public GameObject tempPlayer;
    public GameObject tempPlayerX;
    public GameObject tempPlayerX2;
    public GameObject tempTarget;
    public static int tempRage;
    public static int tempRageX;
    public static int tempShield;
    public static int tempChar;
    public static int tempTeam;
    public static int tempEnemy;
    public static int tempSkill;
    public GameObject tempEnemyX;
    public GameObject tempEnemyX1;
    public GameObject tempEnemyX2;
    public static int hp;
    public static int tempHP;
    public static int tempDamage;
    public static int cooldown1;
    public static int cooldown2;
    public static int cooldown3;
    public static int cooldown7;
    public static int cooldown5;
    public static int cooldowns;
    public static int tempPlace;
    public static int tempPlaceX;
    public static string tempAva;
    public static string tempName;
    public static string tempCharX;
    public static int tempCharXx;
    public static int tempCharxXx;
    public GameObject teleport;
    public GameObject alarm;
    public static int animationCheck;

    public static int myItem;
    public static int myItemX;

    public static int myItem1;
    public static int myItem2;
    public static int myItem3;
    public static int myItem4;
    public static int myItem5;
    public static int myItem6;
    public static int myTempItem;

    public static int tempItemValue;
    public static int tempItemValueX;

    public static int targetItem;
    public static int targetItemX;

    public static int buff1;
    public static int buff2;
    public static int buff3;
    public static int buff4;
    public static int buff5;
    public static int buff6;

    public static int buffB1;
    public static int buffB2;
    public static int buffB3;
    public static int buffB4;
    public static int buffB5;
    public static int buffB6;

    public static int tempBuffx;

    public static int tempHPx;

    public static int cursedPlace1;
    public static int cursedPlace2;
    public static int cursedPlace3;
    public static int cursedPlace4;
    public static int cursedPlace5;
    public static int cursedPlace6;
    public static int ezhik;
    public static int voodoo;
    public static int zombie;
    public static int zombieX;

    public static int alarmCheck;
    public static int alarmX;

    public GameObject info;
    public GameObject bloodD;
    public GameObject en;
    public GameObject ua;

    public static int damageOK;
    public static int virusD1;
    public static int virusD2;
    public GameObject smallBase;
    public GameObject winScreen;
    public GameObject gift;
    public GameObject winText;

    public GameObject start;
    /// <summary>
    /// Private instance ints like these are not serialized by Unity and start at 0 for each new
    /// component.
    /// </summary>
    int playersx;
    int leaveCheck;
    public GameObject you;
    public GameObject d1;
    public GameObject d2;
    public GameObject d3;
    public GameObject d4;
    public GameObject d5;
    public GameObject d6;
    public GameObject bomb;
    public GameObject sound1;
    public GameObject sound0;
    public GameObject buffed0;
    public GameObject buffed;
    public GameObject mainTheme;

    public GameObject placeArrows;

    int disc1x;
    int disc2x;
    int disc3x;
    int disc4x;
    int disc5x;
    int disc6x;

    int coin1;
    int coin2;
    int coin3;
    int coin4;
    int coin5;
    int coin6;

    int leaveChack;
    int players1;
    int players2;
    int fiveCheck;
    int dead;
    int modulPlus;
    int droneBoom;
    int serverGrow;

    int leaveCheckX;
    int discCheck;
    int discCheckN;

    public static int skillx;
    public static int win;

    public static int item1S;
    public static int item1Sx;
    public static int item2S;
    public static int item3S;
    public static int item4S;
    public static int item5S;
    public static int item6S;
    public static int item6Sx;
    public static int item7S;
    public static int item8S;
    public static int item9S;
    public static int item10S;
    public static int item11S;
    public static int item11Sx;
    public static int item12S;

    public static string buffedX;

    public static int itemS1;
    public static int itemS2;
    public static int itemS3;
    public static int itemS4;
    public static int itemS5;
    public static int itemS6;

    public static int iLVL1;
    public static int iLVL2;
    public static int iLVL3;
    public static int iLVL4;
    public static int iLVL5;
    public static int iLVL6;
    int myItemS;
    public static int itemVcheck;

    public static string iDesc1;
    public static string iDesc2;
    public static string iDesc3;
    public static string iDesc4;
    public static string iDesc5;
    public static string iDesc6;
    public static string iDesc7;
    public static string iDesc8;
    public static string iDesc9;
    public static string iDesc10;
    public static string iDesc11;
    public static string iDesc12;

    public static string iDescWeapon;
    public static string iDescArmor;
    public static string iDescReagent;
    public static string iDescCase;
    public static string iTempDesc;

    public static string iName1;
    public static string iName2;
    public static string iName3;
    public static string iName4;
    public static string iName5;
    public static string iName6;
    public static string iName7;
    public static string iName8;
    public static string iName9;
    public static string iName10;
    public static string iName11;
    public static string iName12;
    public static string iName13;
    public static string iName14;
    public static string iName15;
    public static string iName16;
    public static string iName17;
    public static string iName18;
    public static string iName19;
    public static string iName20;
    public static string iName21;
    public static string iName22;
    public static string iName23;
    public static string iName24;
    public static string iName25;
    public static string iName26;
    public static string iName27;
    public static string iName28;
    public static string iName29;
    public static string iName30;
    public static string iNameWeapon;
    public static string iNameArmor;

    public static string rDesc1;
    public static string rDesc2;
    public static string rDesc3;

    public static string cDesc1;
    public static string cDesc2;
    public static string cDesc3;

    public GameObject cardC;
    int buffBonus;
    public static int shieldX;
    int refreshCkeck;

    public string animChoice;
    public static int language;
    public static int s1choice;
    public static int warning;
    public static int frame;
    public static int iBoxCount;
    public static int delay;
    public static int statsOn;
    public static int boxOn;
    public GameObject iDesc;
    public GameObject iLVL;
    public GameObject sphere;
    public GameObject needleAnim;
    public string tAnim;
    int dChecker;
    int turnXx;
    int winCheck;

    public static int iGift0;
    public static int iGift1;
    public static int iGift3;

    /// <summary>
    /// Names the sound addSoundxC should play; the skill menus set it to "s1" just before starting
    /// that coroutine.
    /// </summary>
    public string soundX;
    public int startBeam;

    int spawnCheck1;
    int spawnCheck2;
    int spawnCheck3;
    int spawnCheck4;
    int spawnCheck5;
    int spawnCheck6;
    int tempBonus;
    int rounds;
    int tchar1;
    int tchar2;
    int thp1;
    int thp2;
    int moveChecker;
    public static int attackChecker;
    int penalty;

    public static string version;
    int frontBonus;

    public GameObject ver;

    /// <summary>
    /// D1 to D3 are read by skill5 through reflection as "D" plus myPlace and unboxed with a
    /// (float) cast, so an int or double field here would throw InvalidCastException. A D value of
    /// 0 sends the rush toward +x; any other value sends it toward -x.
    /// </summary>
    public static float Y1;
    public static float D1;
    public static float Y2;
    public static float D2;
    public static float Y3;
    public static float D3;
    public static float Y4;
    public static float Y5;
    public static float Y6;
    
    public static int stop1;
    public static int stop2;
    public static int stop3;
    public static int stop4;
    public static int stop5;
    public static int stop6;
    int arrowChecker;
    int invOnOff;
    int cInvOnOff;

    /// <summary>
    /// Set by skillsCells1 from the clicked object's name and its parsed number; because they are
    /// static, the last click stays readable after the handler returns.
    /// </summary>
    public static string buttonName;
    public static int buttonNameN;

    /// <summary>
    /// Maps a name to a function that creates a coroutine. Calling the function gives a fresh
    /// IEnumerator each time, which matters because a finished enumerator cannot be run again.
    /// </summary>
    private Dictionary<string, Func<IEnumerator>> coroutines;

    public static float mobPos2;
    public static float mobPos3;
    public static float mobPos4;
    public static float mobPos5;
    public static float mobPos6;
    public static float mobPos7;
    public static float mobPos8;

    public static float mDir1;
    public static float mDir3;
    public static float mDir4;

    public static int respCheck1;
    public static int respCheck2;
    public static int respCheck3;
    public static int respCheck4;

    public static int tempCount;

    public GameObject mob1;
    /// <summary>
    /// m1Target and m2Target are static while m3Target and m4Target are per instance. A static
    /// reference outlives its scene, and once its object is destroyed Unity's == reports it as
    /// null.
    /// </summary>
    public static GameObject m1Target;
    public GameObject spawnPoint1;
    public GameObject mobDmg1;

    public GameObject mob2;
    public static GameObject m2Target;
    public GameObject spawnPoint2;
    public GameObject mobDmg2;

    public GameObject mob3;
    public GameObject m3Target;
    public GameObject spawnPoint3;
    public GameObject mobDmg3;

    public GameObject mob4;
    public GameObject m4Target;
    public GameObject spawnPoint4;
    public GameObject mobDmg4;

    public GameObject inventory;
    public GameObject hpBar1;
    public GameObject hpBar2;
    public GameObject hpBar3;
    public GameObject hpBar4;
    public GameObject hpBar5;
    public GameObject hpBar6;
    public GameObject mobHP1;
    public GameObject mobHP2;
    public GameObject mobHP3;
    public GameObject mobHP4;

    public static int mobHP03;
    public static int mobHP04;

    /// <summary>
    /// The root under which the skills find "char" plus myPlace, its "front sight" and "front
    /// sight/next" children, and "point" plus myPlace, so those child names must match the place
    /// numbers.
    /// </summary>
    public GameObject newMain;
    public GameObject chosenI;

    public static int startCheck;
    public static int lootCheck;
    public static int lootCheck1;
    public static int lootCheck2;
    public static int lootCheck3;
    public static int lootCheck4;

    public static int cellN;
    public static int cell1;
    public static int cell2;
    public static int cell3;
    public static int cell4;
    public static int cell5;
    public static int cell6;
    public static int cell7;
    public static int cell8;
    public static int cell9;
    public static int cell10;
    public static int cell11;
    public static int cell12;

    public static int cell1b;
    public static int cell2b;
    public static int cell3b;
    public static int cell4b;
    public static int cell5b;
    public static int cell6b;
    public static int cell7b;
    public static int cell8b;
    public static int cell9b;
    public static int cell10b;
    public static int cell11b;
    public static int cell12b;

    public static int rarity1;
    public static int rarity2;
    public static int rarity3;
    public static int rarity1X;
    public static int rarity2X;
    public static int rarity3X;

    public static int tempCell;
    public static int tempCella;
    public static int tempCellb;
    public static int tempCellc;
    public static int tempCelld;
    public static int tempCelle;
    public static int tempItype;
    public static int tempCellg;
    public static int tempValue;

    public static int itemType;

    public static int myWeapon;
    public static int myHead;
    public static int myBody;
    public static int myHands;
    public static int myLegs;

    public static int myWeaponPos;
    public static int myHeadPos;
    public static int myBodyPos;
    public static int myHandsPos;
    public static int myLegsPos;

    public static int gearCount;
    public static int chipCount;
    public static int handCount;

    public static int weapon1;
    public static int weapon2;
    public static int weapon3;
    public static int weapon4;
    public static int weapon5;
    public static int weapon6;

    public static int head1;
    public static int head2;
    public static int head3;
    public static int head4;
    public static int head5;
    public static int head6;

    public static int body1;
    public static int body2;
    public static int body3;
    public static int body4;
    public static int body5;
    public static int body6;

    public static int hands1;
    public static int hands2;
    public static int hands3;
    public static int hands4;
    public static int hands5;
    public static int hands6;

    public static int myDMG;
    public static int myAddHP;
    public static int myAddMP;

    public static int DMG1;
    public static int DMG2;
    public static int DMG3;
    public static int DMG4;
    public static int DMG5;
    public static int DMG6;

    public static int bonus1;
    public static int bonus2;
    public static int bonus3;
    public static int bonus4;
    public static int bonus5;
    public static int bonus6;
    int useCheck;

    /// <summary>
    /// The pool every skill spends. A skill fires when currentEnergy &gt; cost - 1, which for ints
    /// is currentEnergy &gt;= cost, and the cost is subtracted only when it fires.
    /// </summary>
    public static int currentEnergy;
    public static int tempDMG;

    public Text itemName;
    public Text itemDesc;
    public Text coreName;
    public Text coreDesc;

    public Text Name1;
    public Text Name2;
    public Text Name3;
    public Text Name4;
    public Text Name5;
    public Text Name6;

    public Text Name1x;
    public Text Name2x;
    public Text Name3x;
    public Text Name4x;
    public Text Name5x;
    public Text Name6x;

    public Text HP1;
    public Text HP2;
    public Text HP3;
    public Text HP4;
    public Text HP5;
    public Text HP6;

    public Text mHP1;
    public Text mHP2;

    string tempDesc;

    public static string tempDesc1;
    public static string tempDesc2;
    public static string tempDesc3;
    public static string tempDesc4;
    public static string tempDesc5;
    public static string tempDesc6;
    public static string tempDesc7;
    public static string tempDesc8;
    public static string tempDesc9;
    public static string tempDesc10;
    public static string tempDesc11;
    public static string tempDesc12;
    public static string tempDesc13;
    public static string tempDesc14;
    public static string tempDesc15;
    public static string tempDesc16;
    public static string tempDesc17;
    public static string tempDesc18;
    public static string tempDesc19;

    public static string tempDesc1x;
    public static string tempDesc2x;
    public static string tempDesc3x;
    public static string tempDesc4x;
    public static string tempDesc5x;
    public static string tempDesc6x;
    public static string tempDesc7x;
    public static string tempDesc8x;
    public static string tempDesc9x;
    public static string tempDesc10x;
    public static string tempDesc11x;
    public static string tempDesc12x;
    public static string tempDesc13x;
    public static string tempDesc14x;
    public static string tempDesc15x;
    public static string tempDesc16x;
    public static string tempDesc17x;
    public static string tempDesc18x;
    public static string tempDesc19x;

    /// <summary>
    /// Looked up by name through reflection in Bskill1, Bskill2, skill1C and skill2C, so these must
    /// stay public static strings named skillDesc plus a number from 1 to 6.
    /// </summary>
    public static string skillDesc1;
    public static string skillDesc2;
    public static string skillDesc3;
    public static string skillDesc4;
    public static string skillDesc5;
    public static string skillDesc6;

    public string ChosenSkill;

    /// <summary>
    /// speedBcheck counts buff timers started and speedBcheck2 counts those finished. shieldBuff
    /// and speedBuff clear their buff only when the two are equal, so a recast before expiry
    /// postpones the reset.
    /// </summary>
    public static int speedBcheck;
    public static int speedBcheck2;
    /// <summary>
    /// rootCheck1 counts rootBuff starts and rootCheck2 counts finishes; rootCheck0 is set to 0
    /// when the two match.
    /// </summary>
    public static int rootCheck0;
    public static int rootCheck1;
    public static int rootCheck2;

    public GameObject LoseScreen;
    public GameObject myUI;
    public GameObject useB;
    public GameObject destrB;
    public GameObject coreb;
    /// <summary>
    /// Parent of the skill bar children found by name: "attack", "hp", "mp", "skillDMG", "vamp",
    /// "limites", "skillDesc", "base", "skill1", "skill2", "Bskill1" and "Bskill2". A renamed child
    /// makes Find return null and the handler throw.
    /// </summary>
    public GameObject midleJoystick;
    public GameObject pickAnim;
    /// <summary>
    /// Each plate needs children "base", "itemDesc" and slots "1" to "6", because skill1C, skill2C
    /// and skillsCells1 map a skill number to a slot by its name.
    /// </summary>
    public GameObject skillsPlate1;
    public GameObject skillsPlate2;

    /// <summary>
    /// Set to 1 by Bskill1 and Bskill2 while a description is open, and back to 0 by Bskill1x and
    /// Bskill2x.
    /// </summary>
    public static int sPlateCheck;
    /// <summary>
    /// Set to 2 by skill1, skill2, skill3, skill5 and skill6 each time one of them fires.
    /// </summary>
    public static int skillStop;
    public static int use1;
    /// <summary>
    /// s1MP is the cost of skill1, skill2 and skill3 and of the skillTarget1 preview check; s2MP is
    /// the cost of skill4, skill5 and skill6.
    /// </summary>
    public static int s1MP;
    public static int s2MP;
    public static int rushX;
    public static int uCheck;

    public static int openCheck;
    public static int myUse;
    public static int usage;
    private string tempI;
    bool foundObjectWithTag;
    public static int effects1;
    public static int effects2;
    public static int effects3;
    public static int effects4;
    public static int effects5;
    public static int effects6;
    
    public static int skillDMG1;
    public static int skillDMG2;
    public static int skillDMG3;
    public static int skillDMG4;
    public static int skillDMG5;
    public static int skillDMG6;

    public static int vamp1;
    public static int vamp2;
    public static int vamp3;
    public static int vamp4;
    public static int vamp5;
    public static int vamp6;
    public static int vamp;
    public static int limites;

    public static int skillAddDMG;
    public static int limCheck;

    public static int myCore;
    public static int myCorePos;
    public static int tempGear;
    public static int tempChip;
    public static int tempHand;
    public static int tempCountb;
    public static int tempCountc;
    public static int tempCountd;

    public static int tempCorea;
    public static int tempCoreb;
    public static int tempCorec;
    public static int tempCored;

    /// <summary>
    /// The one field here with an initializer, so it starts at 1 when the class is first used,
    /// while the other static ints start at 0.
    /// </summary>
    public static int proc = 1;
    public static int procX;
    public static int CCheck;
    public static int DCheck;
    public static int UCheck;

    public static int myCore1;
    public static int myCore2;
    public static int myCore3;
    public static int myCoreC1;
    public static int myCoreC2;
    public static int myCoreC3;
    public static int playAnimCheck;

    public static int stationCheck;
    public static int stationCheck1;
    public static int stationCheck2;
    public static int stationCheck3;
    public static int stationCheck4;
    /// <summary>
    /// Read by skill1 through reflection as "jumpCheck" plus myPlace and unboxed as int; any
    /// nonzero value stops skill1 from firing.
    /// </summary>
    public static int jumpCheck1;
    public static int jumpCheck2;
    public static int jumpCheck3;
    public static int jumpCheck4;
    public static int jumpCheck5;
    public static int jumpCheck6;

    public static int M1;
    public static int M2;
    public static int M3;
    public static int M4;
    public static int M5;
    public static int M6;
    int tTeam;
    public static string idleA;
    public static string moveA;
    public static string attackA;
    public static string jumpA;
    public static string deathA;

    public static string legsA;
    /// <summary>
    /// Copied into tempN and sent as the third argument of every "legs" RPC the skills make.
    /// </summary>
    public static string legsxA;
    public static string legsiA;

    public static string move1;
    public static string move2;
    public static string move3;
    public static string move4;
    public static string move5;
    public static string move6;

    public string skillDesc;

    public GameObject elevator1;
    public GameObject upP1;
    public GameObject downP1;

    public GameObject upP2;
    public GameObject downP2;
    public GameObject elevator2;

    public GameObject tempHPbar;
    public GameObject rushTarget;
    public static float ePoint2;
    public static float ePoint1;
    public static float ePoint2y;
    public static float ePoint1y;

    public static int m1Mode;
    public static int m2Mode;
    public static int m1t;
    public static int m2t;
    public static int m3t;
    public static int m4t;
    /// <summary>
    /// Mark which skill button is shown pressed at 80 % size. Bskill1 and Bskill2 set their own
    /// flag to 1 and the other to 0; Bskill1x and Bskill2x clear both.
    /// </summary>
    public int pressedS1;
    public int pressedS2;

    /// <summary>
    /// Set to 2 by skill3 when a bomb is cast.
    /// </summary>
    public static int targetCheck;
    CapsuleCollider2D myColl;

    private string fullText1;
    private string fullText2;
    private string fullText3;
    private string fullText4;
    private string fullText5;
    public Text masage;
    public Text masage2;
    public Text jCount;
    public Text fRCount;
    int masageCheck;

    int gubbyCheck;

    int tempBox;
    int boxCount;
    int emptyPos;

    int myHP;
    /// <summary>
    /// Hidden inside skill5 by a local of the same name, so skill5 leaves this field unchanged.
    /// </summary>
    float tempX;
    public static int regen;

    /// <summary>
    /// Scratch values filled just before an RPC. skill4 sends tempParameter 6 with tValue 2 to
    /// apply its effect, and shieldBuff sends 6 with 0 to clear it.
    /// </summary>
    int tempParameter;
    int tempSkillDMG;

    int tValue;
    float fValue;
    int tempMe;

    int tempHPreg;

    int findsRcount;
    public static int bbCheck;
    /// <summary>
    /// skill1 resets this to 0 each time it fires.
    /// </summary>
    public static int shootCount;
    public static int pookCheck;

    public static int newLoot;
    /// <summary>
    /// Hold the world position of the caster's point marker when skill3 fires, and are sent with
    /// the "toxicB" RPC.
    /// </summary>
    public static float toxicBx;
    public static float toxicBy;

    /// <summary>
    /// Static string that the skills fill from legsxA before each "legs" RPC.
    /// </summary>
    public static string tempN;

    public static int m1c;
    public static int m2c;

    public static int myMaxHP;
    public static int tempMaxHP;
    /// <summary>
    /// 0 while skill3 may fire, and 1 after a bomb is cast; both skill3 and the skillTarget1
    /// preview test it.
    /// </summary>
    public static int toxicBombCheck;
    public static int destrLine;
    int destrCheck;
    int host;

    int limites1;
    int limites2;
    int limites3;
    int limites4;
    int limites5;
    int limites6;
    int limX;

    /// <summary>
    /// Like tempX, hidden inside skill5 by a local of the same name.
    /// </summary>
    float tempD;

    public static int tt1;
    public static int tt2;

    public GameObject usedF;
    public GameObject pickA;

    public GameObject virusBox;
    public Button bLeft;

    int arrowsPlus;
    int tempV1;
    int tempV2;
    int tempNumber;

    /// <summary>
    /// Keeping the Coroutine handles lets StopCoroutine stop that specific running coroutine.
    /// </summary>
    Coroutine tenthSec;
    Coroutine oneSec;
    int mCheck2;

    public static int servCheck;

    public static int vBoxCheck;
    public static int vBoxCheck1;
    public static int vBoxCheck2;
    public static int vBoxCheck3;
    public static int vBoxCheck4;
    public static int vBoxCheck5;
    public static int vBoxCheck6;
    public static int myKills;
    public static int killsChecker;
    public static int vBoxCheckX;
    public static int vBoxCheckT;
    int virusCheck;

    int virusRoll;
    int stepXRoll;
    int stepYRoll;
    int directionRoll;
    int sizeStepRoll;
    int par6;

    float tScale;
    float vDx;
    float vDy;

    public GameObject vBoxTarget;

    float deltaTime;
}
