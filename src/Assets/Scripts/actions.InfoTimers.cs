/*
 * Fills the shared tooltip panel (info, Name, Desc) with localized text for skills, the maneuver
 * action and items, and holds short timed coroutines that clear a flag, destroy or hide this
 * object, or move a dynamic block. Skill tooltips choose their text by LootMaker.menuXgame, then
 * by MenuManager2.myChar or LootMaker.chosenRobot0, then by MenuManager2.language, where 1 gives
 * the English strings and 2 the Ukrainian ones. Item coroutines copy name and description strings
 * from MenuManager2 and use infoCheck to choose between the full text and a hidden variant. Each
 * coroutine yields once before it writes anything.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public partial class actions : MonoBehaviourPunCallbacks
{
    /// <summary>
    /// Static, so every actions instance shares this one list, and so does any other code that
    /// reads it.
    /// </summary>
    public static List<GameObject> invaders = new List<GameObject>();
    public float angleX = 90;
    /// <summary>
    /// Static list shared by all instances, like invaders.
    /// </summary>
    public static List<GameObject> dusts = new List<GameObject>();

    /// <summary>
    /// Shows the panel and fills it. Mode 1 applies only while skillx is 0 and keys on myChar. Mode
    /// 0 keys on chosenRobot0. The two are separate ifs, so an unmatched character, robot or
    /// language still shows and moves the panel but leaves Name and Desc holding their previous
    /// text.
    /// </summary>
    public void infoS3()
    {
        if (LootMaker.menuXgame == 1 && MenuManager2.skillx == 0)
        {
            Desc.fontSize = 35;
            info.SetActive(true);
            // The panel goes 2.3 units above and 1.85 units left of this object, so an object at
            // (0,0,0) puts it at (-1.85, 2.3, 0).
            info.transform.position = gameObject.transform.position + Vector3.up * 2.3f - Vector3.right * 1.85f;
            // Text is only set when no skill is selected (skill == 0). For any other value the
            // panel stays visible with stale text.
            if (MenuManager2.myChar == 1 && MenuManager2.skill == 0)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "Domination";
                    Desc.text = "<color=#DBFF5A>Deals damage equal to <color=#FFA07A>100%</color> of your rage, <color=#FFA07A>+20</color> for each enemy with a lower rage level.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "Домінаця";
                    Desc.text = "<color=#DBFF5A>Завдає шкоду в розмірі <color=#FFA07A>100%</color> від люті. <color=#FFA07A>+20</color> за кожного ворога з нижчим її показником.</color>";
                }
            }
            if (MenuManager2.myChar == 2 && MenuManager2.skill == 0)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "Imitation of Anger";
                    Desc.text = "<color=#DBFF5A>Deals damage equal to <color=#FFA07A>100%</color> of your rage, <color=#FFA07A>+35</color> for each hit taken during the current turn.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "Імітація Гніву";
                    Desc.text = "<color=#DBFF5A>Завдає шкоду в розмірі <color=#FFA07A>100%</color> від люті, <color=#FFA07A>+35</color> од. за кожен отриманий в поточному ході удар.</color>";
                }
            }
            if (MenuManager2.myChar == 3 && MenuManager2.skill == 0)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "Broken Shackles";
                    Desc.text = "<color=#DBFF5A>Deals minor damage equal to <color=#FFA07A>50%</color> of your rage, but doubles attack power in the next turn.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "Розбиті Кайдани";
                    Desc.text = "<color=#DBFF5A>Завдає незначну шкоду в розмірі <color=#FFA07A>50%</color> від люті, проте, вдвічі збільшує силу атаки в наступному ході.</color>";
                }
            }
        }



        
        // Mode 0 uses a larger font and its own offset: 0.3 up and 2.7 left, so (0,0,0) gives
        // (-2.7, 0.3, 0).
        if (LootMaker.menuXgame == 0)
        {
            Desc.fontSize = 37;
            info.SetActive(true);
            info.transform.position = gameObject.transform.position  + Vector3.up * 0.3f - Vector3.right * 2.7f;
            if (LootMaker.chosenRobot0 == 1)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "Stray Bullet";
                    Desc.text = "<color=#DBFF5A>Deals damage equal to <color=#FFA07A>50%</color> of your rage, +<color=#FFA07A>1-90</color> points of random damage.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "Блукаюча Куля";
                    Desc.text = "<color=#DBFF5A>Завдає шкоду в розмірі <color=#FFA07A>50%</color> від люті, +<color=#FFA07A>1-90</color> од. випадкової шкоди.</color>";
                }
            }
            if (LootMaker.chosenRobot0 == 2)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "Charge Attack";
                    Desc.text = "<color=#DBFF5A>+5 rage. Deals damage equal to <color=#FFA07A>100%</color> of your rage. <color=#FFA07A>+30</color> damage to a target in the front row.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "Атака Напролом";
                    Desc.text = "<color=#DBFF5A>+5 до люті. Завдає шкоду в розмірі <color=#FFA07A>100%</color> від люті. <color=#FFA07A>+30</color> од. по цілі на передній позиції.</color>";
                }
            }
            if (LootMaker.chosenRobot0 == 3)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "Nuclear Ritual";
                    Desc.text = "<color=#DBFF5A>Deals damage equal to <color=#FFA07A>100%</color> of your rage. If HP is below 100, each additional lost HP increases attack power by 1.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "Ядерний Ритуал";
                    Desc.text = "<color=#DBFF5A>Завдає шкоду в розмірі <color=#FFA07A>100%</color> від люті. При оз. нижче 100, кожна наступна втрачена оз. збільшить силу атаки на 1.</color>";
                }
            }
        }
    }

    /// <summary>
    /// Same selection scheme as infoS3, with different skill texts. The mode-1 branch covers only
    /// myChar 1 and 2, so myChar 3 shows the panel with whatever text it held before.
    /// </summary>
    public void infoS4()
    {
        if (LootMaker.menuXgame == 1 && MenuManager2.skillx == 0)
        {
            Desc.fontSize = 35;
            info.SetActive(true);
            // Here the panel is centered 2.3 units straight above the object, with no sideways
            // shift.
            info.transform.position = gameObject.transform.position + Vector3.up * 2.3f;
            if (MenuManager2.myChar == 1 && MenuManager2.skill == 0)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "Force Barrier";
                    Desc.text = "<color=#DBFF5A>Protects you from all attacks in the current turn.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "Силовий Бар єр";
                    // The leading newline, used only in this mode-1 Ukrainian text, pushes the
                    // description down one line.
                    Desc.text = "<color=#DBFF5A>\nЗахищає вас від усіх атак в поточному ході.</color>";
                }
            }
            if (MenuManager2.myChar == 2 && MenuManager2.skill == 0)
            {
                if (MenuManager2.language == 2)
                {
                    Name.text = "3D Принт";
                    Desc.text = "<color=#DBFF5A>\nВідтворює ваше спорядження.</color>";
                }
                if (MenuManager2.language == 1)
                {
                    Name.text = "3D Print";
                    Desc.text = "<color=#DBFF5A>Replicates your equipment.</color>";
                }
            }
        }



        if (LootMaker.menuXgame == 0)
        {
            Desc.fontSize = 37;
            info.SetActive(true);
            // Mode 0 places the panel below and to the right: (0,0,0) gives (2.7, -2.5, 0).
            info.transform.position = gameObject.transform.position - Vector3.up * 2.5f + Vector3.right * 2.7f;
            if (LootMaker.chosenRobot0 == 1)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "Force Barrier";
                    Desc.text = "<color=#DBFF5A>Protects you from all attacks in the current turn.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "Силовий Бар єр";
                    Desc.text = "<color=#DBFF5A>Захищає вас від усіх атак в поточному ході.</color>";
                }
            }
            if (LootMaker.chosenRobot0 == 2)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "3D Print";
                    Desc.text = "<color=#DBFF5A>Replicates your equipment.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "3D Принт";
                    Desc.text = "<color=#DBFF5A>Відтворює ваше спорядження.</color>";
                }
            }
            if (LootMaker.chosenRobot0 == 3)
            {
                if (MenuManager2.language == 1)
                {
                    Name.text = "Mutant Virus";
                    Desc.text = "<color=#DBFF5A>Summons a virus that, when attacked, deals <color=#FFA07A>50</color> damage to the enemy and prevents them from maneuvering in the next turn.</color>";
                }
                if (MenuManager2.language == 2)
                {
                    Name.text = "Вірус-мутант";
                    Desc.text = "<color=#DBFF5A>Викликає віррус, атакувавши якого, ворог отримає <color=#FFA07A>50</color> од. шкоди, і не зможе маневрувати в наступному ході.</color>";
                }
                Desc.fontSize = 37;
            }
        }
    }

    /// <summary>
    /// Unlike infoS3 and infoS4, this ignores menuXgame. It needs a chosen character (myChar not 0)
    /// and both skill and skillx at 0.
    /// </summary>
    public void infoS5()
    {
            // The font size is set before the check, so it changes even when the panel is not
            // shown.
            Desc.fontSize = 35;
        if (MenuManager2.myChar != 0 && MenuManager2.skill == 0 && MenuManager2.skillx == 0)
        {
            info.SetActive(true);
            info.transform.position = gameObject.transform.position + Vector3.up * 2.3f + Vector3.right * 0.05f;
            if (MenuManager2.language == 2)
            {
                Name.text = "Маневр";
                Desc.text = "\n<color=#DBFF5A>Переміститись на дану позицію. + 20 шкоди, +3 до люті.</color>";
            }
            if (MenuManager2.language == 1)
            {
                Name.text = "Maneuver";
                Desc.text = "\n<color=#DBFF5A>Move to this position. +20 damage, +3 to rage.</color>";
            }
        }

    }

    public static int rev2 = 1;
    private float lastCollisionTime = -1f;

    /// <summary>
    /// Clears controller.trapCheck two seconds after start. Each started copy clears it at its own
    /// time, so a second start does not extend an earlier one.
    /// </summary>
    private IEnumerator trapC()
    {
        yield return new WaitForSeconds(2f);
        controller.trapCheck = 0;
    }

    /// <summary>
    /// Destroys this whole GameObject 0.1 s after start.
    /// </summary>
    private IEnumerator bulletDestroy()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Hides this object after 1.1 s. Inactive objects stay in the scene and can be re-enabled
    /// later.
    /// </summary>
    private IEnumerator FBdestr()
    {
        yield return new WaitForSeconds(1.1f);
        gameObject.SetActive(false);
    }
   
    /// <summary>
    /// Moves dinamicBlock2 to where dinamicBlock1's collider was 0.1 s after start. The center is
    /// captured before the second wait, so motion of block 1 during the next 1.1 s does not change
    /// the destination.
    /// </summary>
    private IEnumerator db3()
    {
        yield return new WaitForSeconds(0.1f);
        // Stores the collider in the db1 field as well as using it here.
        db1 = dinamicBlock1.GetComponent<BoxCollider2D>();
        Vector3 db1Center = db1.bounds.center;
        yield return new WaitForSeconds(1.1f);
        dinamicBlock0.GetComponent<Animator>().Play("none");
        // Keeps targetTransform's depth: a center of (3,1) with target z -2 places block 2 at
        // (3,1,-2).
        dinamicBlock2.GetComponent<BoxCollider2D>().transform.position = new Vector3(db1Center.x, db1Center.y, targetTransform.position.z);
    }
    
    /// <summary>
    /// Swaps in the localized placeholder description and leaves Name untouched.
    /// </summary>
    private IEnumerator hidden()
    {
        yield return new WaitForSeconds(0);
        Desc.fontSize = 35;
        if (MenuManager2.language == 2)
        {
            Desc.text = "<color=#FFA07A>приховано</color>";
        }
        if (MenuManager2.language == 1)
        {
            Desc.text = "<color=#FFA07A>hidden</color>";
        }
    }
    /// <summary>
    /// infoCheck 1 shows the full name and description from MenuManager2. Value 2 shows the name
    /// and hides the description. Any other value changes nothing. itemD2 to itemD12 follow the
    /// same pattern with their own numbered strings.
    /// </summary>
    private IEnumerator itemD1()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName1;
            Desc.text = MenuManager2.iDesc1;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName1;
            // hidden runs as a nested coroutine with its own yield, so Desc keeps its previous
            // text until that later step.
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD2()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName2;
            Desc.text = MenuManager2.iDesc2;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName2;
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD3()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName3;
            Desc.text = MenuManager2.iDesc3;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName3;
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD4()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName4;
            Desc.text = MenuManager2.iDesc4;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName4;
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD5()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName5;
            Desc.text = MenuManager2.iDesc5;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName5;
            // For this item, the hidden view shows a fixed localized heal line instead of the
            // placeholder. It does not reset the font size.
            if (MenuManager2.language == 1)
            {
                Desc.text = "Heals you for 40 HP if you break this item.";
            }
            if (MenuManager2.language == 2)
            {
                Desc.text = "Сцілить вас на 40 оз. шкоди, якщо розбити цей предмет.";
            }
        }
    }
    private IEnumerator itemD6()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName6;
            Desc.text = MenuManager2.iDesc6;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName6;
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD7()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName7;
            Desc.text = MenuManager2.iDesc7;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName7;
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD8()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName8;
            Desc.text = MenuManager2.iDesc8;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName8;
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD9()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            // Only this item shrinks the font to 33. Later tooltips stay at 33 until something
            // sets the size again.
            Desc.fontSize = 33;
            Name.text = MenuManager2.iName9;
            Desc.text = MenuManager2.iDesc9;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName9;
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD10()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName10;
            Desc.text = MenuManager2.iDesc10;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName10;
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD11()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName11;
            Desc.text = MenuManager2.iDesc11;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName11;
            StartCoroutine(hidden());
        }
    }
    private IEnumerator itemD12()
    {
        yield return new WaitForSeconds(0);
        if (infoCheck == 1)
        {
            Name.text = MenuManager2.iName12;
            Desc.text = MenuManager2.iDesc12;
        }
        if (infoCheck == 2)
        {
            Name.text = MenuManager2.iName12;
            StartCoroutine(hidden());
        }
    }
    /// <summary>
    /// Ignores infoCheck and always shows the localized blocked-position text.
    /// </summary>
    private IEnumerator itemD88()
    {
        yield return new WaitForSeconds(0);
        if (MenuManager2.language == 1)
        {
            Name.text = "Curse of Voodoo";
            Desc.text = "<color=#EC5B81>The position is blocked.</color>";
        }
        if (MenuManager2.language == 2)
        {
            Name.text = "Прокляття Вуду";
            Desc.text = "<color=#EC5B81>Позиція заблокована.</color>";
        }
    }
}
