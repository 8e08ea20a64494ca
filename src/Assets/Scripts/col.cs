/*
 * Turns 2D collisions on the six slot colliders, named col1 to col6, into contact flags and
 * rush-skill damage that is shared through Photon room properties. OnCollisionEnter2D reads the
 * other object's name and this collider's name into static slot numbers and sets the touching
 * flags. While the slot's MenuManager2 action is "skill1", it starts one of three result
 * coroutines for each object that slot hits for the first time. Each coroutine copies the statics,
 * subtracts damage from a MenuManager2 HP field read by reflection, lets only the client whose
 * place matches the hitting slot publish the new HP, and spawns a hit effect and a damage number.
 * OnCollisionExit2D clears the flags, and a one-second coroutine that restarts itself empties a
 * slot's hit list once its action is no longer "skill1".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All instances share the static fields below, so a collision on any slot overwrites the numbers
/// and damage another slot has just set.
/// </summary>
public class col : MonoBehaviour
{
    public Collider2D targetCollider;
    /// <summary>
    /// Per-slot contact flag: 1 after slot N's collider enters a collision with anything but charN,
    /// and 0 after it leaves one. It is a flag, not a count, so with two overlapping contacts the
    /// first exit clears it.
    /// </summary>
    public static int touching1;
    public static int touching2;
    public static int touching3;
    public static int touching4;
    public static int touching5;
    public static int touching6;
    /// <summary>
    /// Objects slot 1 has already damaged during its current "skill1" use. An object in the list is
    /// not hit again until onesecond clears the list. Lists 2 to 6 do the same for their slots.
    /// </summary>
    List<GameObject> rushCheckList1 = new List<GameObject>();
    List<GameObject> rushCheckList2 = new List<GameObject>();
    List<GameObject> rushCheckList3 = new List<GameObject>();
    List<GameObject> rushCheckList4 = new List<GameObject>();
    List<GameObject> rushCheckList5 = new List<GameObject>();
    List<GameObject> rushCheckList6 = new List<GameObject>();
    /// <summary>
    /// Same as touchingN, but updated only by the slot equal to MenuManager2.myPlace.
    /// </summary>
    public static int touching;
    /// <summary>
    /// Damage of the current hit, taken from MenuManager2.skillDMGN for the hitting slot. The team
    /// coroutines may double their own copy of it.
    /// </summary>
    public static int tempDMG;
    public static int tempSdmg;
    public GameObject UI;
    public GameObject newMain;
    /// <summary>
    /// Slot of the last charN object collided with. A collision with any other name leaves the
    /// earlier value in place, and the team results use that value.
    /// </summary>
    public static int tempNumber;
    /// <summary>
    /// Slot of the collider that handled the most recent collision.
    /// </summary>
    public static int myNumber;
    /// <summary>
    /// 1 or 2, from the last mob collided with; it starts at 0.
    /// </summary>
    public static int mobNumber;
    /// <summary>
    /// Last HP bar found by a result coroutine; the damage number spawns at its position.
    /// </summary>
    public GameObject tempHpBar;
    public GameObject gotRush;
    /// <summary>
    /// Object of the most recent collision on this instance; the hit effect spawns at its position.
    /// </summary>
    public GameObject tempTarget;
    // Start is called before the first frame update
    void Start()
    {
        // Starts the self-repeating hit-list check.
        StartCoroutine(onesecond());
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Every second, empties the hit list of each slot whose action is no longer "skill1".
    /// </summary>
    IEnumerator onesecond()
    {
        yield return new WaitForSeconds(1);
        // Chaining the next run here keeps the check going once a second until the GameObject is
        // deactivated or the component is destroyed.
        StartCoroutine(onesecond());
        // A list is emptied only when a check finds the action off "skill1". A rush that ends and
        // starts again between two checks therefore keeps its earlier hits.
        if (MenuManager2.A1 != "skill1" && rushCheckList1.Count != 0)
        {
            rushCheckList1.Clear();
        }
        if (MenuManager2.A2 != "skill1" && rushCheckList2.Count != 0)
        {
            rushCheckList2.Clear();
        }
        if (MenuManager2.A3 != "skill1" && rushCheckList3.Count != 0)
        {
            rushCheckList3.Clear();
        }
        if (MenuManager2.A4 != "skill1" && rushCheckList4.Count != 0)
        {
            rushCheckList4.Clear();
        }
        if (MenuManager2.A5 != "skill1" && rushCheckList5.Count != 0)
        {
            rushCheckList5.Clear();
        }
        if (MenuManager2.A6 != "skill1" && rushCheckList6.Count != 0)
        {
            rushCheckList6.Clear();
        }
    }
    /// <summary>
    /// The shared numbers are set first because the rush blocks below compare against mobNumber.
    /// The result coroutines also copy tempNumber, myNumber, tempDMG and tempTarget as soon as they
    /// start.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        tempTarget = collision.gameObject;
        // Matches the name exactly; for example, hitting "char4" sets tempNumber to 4.
        if (collision.gameObject.name == "char1")
        {
            tempNumber = 1;
        }
        if (collision.gameObject.name == "char2")
        {
            tempNumber = 2;
        }
        if (collision.gameObject.name == "char3")
        {
            tempNumber = 3;
        }
        if (collision.gameObject.name == "char4")
        {
            tempNumber = 4;
        }
        if (collision.gameObject.name == "char5")
        {
            tempNumber = 5;
        }
        if (collision.gameObject.name == "char6")
        {
            tempNumber = 6;
        }
        // Only mob1 and mob2 are recognised; any other name keeps the previous mobNumber.
        if (collision.gameObject.name == "mob1")
        {
            mobNumber = 1;
        }
        if (collision.gameObject.name == "mob2")
        {
            mobNumber = 2;
        }
        // This collider's own slot; for example, col5 gives myNumber 5.
        if (this.gameObject.name == "col1")
        {
            myNumber = 1;
        }
        if (this.gameObject.name == "col2")
        {
            myNumber = 2;
        }
        if (this.gameObject.name == "col3")
        {
            myNumber = 3;
        }
        if (this.gameObject.name == "col4")
        {
            myNumber = 4;
        }
        if (this.gameObject.name == "col5")
        {
            myNumber = 5;
        }
        if (this.gameObject.name == "col6")
        {
            myNumber = 6;
        }
        // touching follows only the slot at MenuManager2.myPlace, and that slot's own charN is
        // ignored. With myPlace 3, col3 touching char3 leaves touching unchanged.
        if (MenuManager2.myPlace == 1 && this.gameObject.name == "col1")
        {
            if (collision.gameObject.name != "char1")
            {
                touching = 1;
            }
        }
        if (MenuManager2.myPlace == 2 && this.gameObject.name == "col2")
        {
            if (collision.gameObject.name != "char2")
            {
                touching = 1;
            }
        }
        if (MenuManager2.myPlace == 3 && this.gameObject.name == "col3")
        {
            if (collision.gameObject.name != "char3")
            {
                touching = 1;
            }
        }
        if (MenuManager2.myPlace == 4 && this.gameObject.name == "col4")
        {
            if (collision.gameObject.name != "char4")
            {
                touching = 1;
            }
        }
        if (MenuManager2.myPlace == 5 && this.gameObject.name == "col5")
        {
            if (collision.gameObject.name != "char5")
            {
                touching = 1;
            }
        }
        if (MenuManager2.myPlace == 6 && this.gameObject.name == "col6")
        {
            if (collision.gameObject.name != "char6")
            {
                touching = 1;
            }
        }
        // First contact with an object during slot 1's "skill1": the object is recorded so that
        // staying in contact or entering again does not hit it twice, and slot 1's damage is
        // taken.
        if (rushCheckList1.Contains(collision.gameObject) == false && MenuManager2.A1 == "skill1" && this.gameObject.name == "col1")
        {
            rushCheckList1.Add(collision.gameObject);
            tempDMG = MenuManager2.skillDMG1;
            // mobNumber was just set from this same collision, so this is true for a mob1 or mob2
            // hit.
            if (collision.gameObject.name == "mob" + mobNumber)
            {
                // StartCoroutine runs mobResult up to its first yield right away, so its copy of
                // the statics is taken here, before a later block can change tempDMG.
                StartCoroutine(mobResult());
            }
            // Slots 1 to 3 damage objects tagged team2; slots 4 to 6 below damage objects tagged
            // team1.
            if (collision.gameObject.CompareTag("team2"))
            {
                StartCoroutine(team2Result());
            }
        }
        if (rushCheckList2.Contains(collision.gameObject) == false && MenuManager2.A2 == "skill1" && this.gameObject.name == "col2")
        {
            rushCheckList2.Add(collision.gameObject);
            tempDMG = MenuManager2.skillDMG2;
            if (collision.gameObject.name == "mob" + mobNumber)
            {
                StartCoroutine(mobResult());
            }
            if (collision.gameObject.CompareTag("team2"))
            {
                StartCoroutine(team2Result());
            }
        }
        if (rushCheckList3.Contains(collision.gameObject) == false && MenuManager2.A3 == "skill1" && this.gameObject.name == "col3")
        {
            rushCheckList3.Add(collision.gameObject);
            tempDMG = MenuManager2.skillDMG3;
            if (collision.gameObject.name == "mob" + mobNumber)
            {
                StartCoroutine(mobResult());
            }
            if (collision.gameObject.CompareTag("team2"))
            {
                StartCoroutine(team2Result());
            }
        }
        if (rushCheckList4.Contains(collision.gameObject) == false && MenuManager2.A4 == "skill1" && this.gameObject.name == "col4")
        {
            rushCheckList4.Add(collision.gameObject);
            tempDMG = MenuManager2.skillDMG4;
            if (collision.gameObject.name == "mob" + mobNumber)
            {
                StartCoroutine(mobResult());
            }
            if (collision.gameObject.CompareTag("team1"))
            {
                StartCoroutine(team1Result());
            }
        }
        if (rushCheckList5.Contains(collision.gameObject) == false && MenuManager2.A5 == "skill1" && this.gameObject.name == "col5")
        {
            rushCheckList5.Add(collision.gameObject);
            tempDMG = MenuManager2.skillDMG5;
            if (collision.gameObject.name == "mob" + mobNumber)
            {
                StartCoroutine(mobResult());
            }
            if (collision.gameObject.CompareTag("team1"))
            {
                StartCoroutine(team1Result());
            }
        }
        if (rushCheckList6.Contains(collision.gameObject) == false && MenuManager2.A6 == "skill1" && this.gameObject.name == "col6")
        {
            rushCheckList6.Add(collision.gameObject);
            tempDMG = MenuManager2.skillDMG6;
            if (collision.gameObject.name == "mob" + mobNumber)
            {
                StartCoroutine(mobResult());
            }
            if (collision.gameObject.CompareTag("team1"))
            {
                StartCoroutine(team1Result());
            }
        }
        // The per-slot flags are set for every slot, whatever myPlace is.
        if (this.gameObject.name == "col1")
        {
            if (collision.gameObject.name != "char1")
            {
                touching1 = 1;
            }
        }
        if (this.gameObject.name == "col2")
        {
            if (collision.gameObject.name != "char2")
            {
                touching2 = 1;
            }
        }
        if (this.gameObject.name == "col3")
        {
            if (collision.gameObject.name != "char3")
            {
                touching3 = 1;
            }
        }
        if (this.gameObject.name == "col4")
        {
            if (collision.gameObject.name != "char4")
            {
                touching4 = 1;
            }
        }
        if (this.gameObject.name == "col5")
        {
            if (collision.gameObject.name != "char5")
            {
                touching5 = 1;
            }
        }
        if (this.gameObject.name == "col6")
        {
            if (collision.gameObject.name != "char6")
            {
                touching6 = 1;
            }
        }
    }
    /// <summary>
    /// Mirrors the flag updates in OnCollisionEnter2D but sets them to 0. The hit lists and slot
    /// numbers are left untouched.
    /// </summary>
    void OnCollisionExit2D(Collision2D collision)
    {
        if (MenuManager2.myPlace == 1 && this.gameObject.name == "col1")
        {
            if (collision.gameObject.name != "char1")
            {
                touching = 0;
            }
        }
        if (MenuManager2.myPlace == 2 && this.gameObject.name == "col2")
        {
            if (collision.gameObject.name != "char2")
            {
                touching = 0;
            }
        }
        if (MenuManager2.myPlace == 3 && this.gameObject.name == "col3")
        {
            if (collision.gameObject.name != "char3")
            {
                touching = 0;
            }
        }
        if (MenuManager2.myPlace == 4 && this.gameObject.name == "col4")
        {
            if (collision.gameObject.name != "char4")
            {
                touching = 0;
            }
        }
        if (MenuManager2.myPlace == 5 && this.gameObject.name == "col5")
        {
            if (collision.gameObject.name != "char5")
            {
                touching = 0;
            }
        }
        if (MenuManager2.myPlace == 6 && this.gameObject.name == "col6")
        {
            if (collision.gameObject.name != "char6")
            {
                touching = 0;
            }
        }
        if (this.gameObject.name == "col1")
        {
            if (collision.gameObject.name != "char1")
            {
                touching1 = 0;
            }
        }
        if (this.gameObject.name == "col2")
        {
            if (collision.gameObject.name != "char2")
            {
                touching2 = 0;
            }
        }
        if (this.gameObject.name == "col3")
        {
            if (collision.gameObject.name != "char3")
            {
                touching3 = 0;
            }
        }
        if (this.gameObject.name == "col4")
        {
            if (collision.gameObject.name != "char4")
            {
                touching4 = 0;
            }
        }
        if (this.gameObject.name == "col5")
        {
            if (collision.gameObject.name != "char5")
            {
                touching5 = 0;
            }
        }
        if (this.gameObject.name == "col6")
        {
            if (collision.gameObject.name != "char6")
            {
                touching6 = 0;
            }
        }
    }
    /// <summary>
    /// Applies a rush hit on mob1 or mob2 and shows its effects.
    /// </summary>
    IEnumerator mobResult()
    {
        int mobNumber = col.mobNumber, myNumber = col.myNumber, tempDMG = col.tempDMG; GameObject tempTarget = this.tempTarget; // this hit's, before a later collision changes them
        yield return new WaitForSeconds(0);
        // Looks up hpMob1 or hpMob2 under UI. Find returns null when the child is missing, and
        // reading .gameObject then throws.
        tempHpBar = UI.transform.Find("hpMob" + mobNumber).gameObject;
        // Only the client whose place equals the hitting slot writes the room property, so HP
        // drops once per hit instead of once for every client that sees the collision.
        if (myNumber == MenuManager2.myPlace)
        {
            int newHp;
            string hpField = "mobHP0" + mobNumber;
            // Reads the public static field mobHP0N by name; for example, mobHP01 = 100 with
            // tempDMG 30 gives 70. A missing field makes GetValue run on null and throw, and a
            // field that is not an int fails the cast.
            newHp = (int)typeof(MenuManager2).GetField(hpField).GetValue(null) - tempDMG;
            ExitGames.Client.Photon.Hashtable ht = new ExitGames.Client.Photon.Hashtable();
            ht["mobHP0" + mobNumber] = newHp;
            // Only the room custom property with the same name is written here; the MenuManager2
            // field keeps the value that was read.
            Photon.Pun.PhotonNetwork.CurrentRoom.SetCustomProperties(ht);
        }

        // The hit effect is a copy of newMain's dmgEff, turned like this collider and parented to
        // the target so it moves with it. SetActive(true) shows the copy even if the template is
        // inactive.
        GameObject Eff = Instantiate(newMain.transform.Find("dmgEff").gameObject, tempTarget.transform.position, Quaternion.identity);
        Eff.transform.rotation = this.gameObject.transform.rotation;
        Eff.transform.parent = tempTarget.transform;
        Eff.SetActive(true);

        // The damage number clones UI's dmg2 at the HP bar, scaled to 0.005 and tagged dmgEff1.
        // Its rich-text color differs for mob, team1 and team2 hits.
        GameObject Colored = Instantiate(UI.transform.Find("dmg2").gameObject, tempHpBar.transform.position, Quaternion.identity);
        Colored.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
        Colored.tag = "dmgEff1";
        Colored.GetComponentInChildren<UnityEngine.UI.Text>().text = "<color=#FF7E91>-" + tempDMG + " dmg</color>";
    }
    /// <summary>
    /// Applies a rush hit by slot 4, 5 or 6 on a team1 object to the player slot held in
    /// tempNumber.
    /// </summary>
    IEnumerator team1Result()
    {
        int tempNumber = col.tempNumber, myNumber = col.myNumber, tempDMG = col.tempDMG; GameObject tempTarget = this.tempTarget; // this hit's, before a later collision changes them
        yield return new WaitForSeconds(0);
        {
            float targetRotation;
            float myRotation;
            string targetField = "D" + tempNumber;
            targetRotation = (float)typeof(MenuManager2).GetField(targetField).GetValue(null);
            string myField = "D" + myNumber;
            myRotation = (float)typeof(MenuManager2).GetField(myField).GetValue(null);
            if (targetRotation == myRotation)
            {
                tempDMG = tempDMG * 2;
            }
        }

        // As in mobResult, only the client whose place equals the hitting slot publishes the new
        // HP.
        if (myNumber == MenuManager2.myPlace)
        {
            int newHp;
            // HP is read from the field hpN but published under the key pNHP, for example hp2 and
            // p2HP.
            string hpField = "hp" + tempNumber;
            newHp = (int)typeof(MenuManager2).GetField(hpField).GetValue(null) - tempDMG;
            ExitGames.Client.Photon.Hashtable ht = new ExitGames.Client.Photon.Hashtable();
            ht["p" + tempNumber + "HP"] = newHp;
            Photon.Pun.PhotonNetwork.CurrentRoom.SetCustomProperties(ht);
        }

        tempHpBar = UI.transform.Find("hpBar" + tempNumber).gameObject;

        // Uses dmgEff2 and parents it to newMain, not to the target, so unlike the mob effect it
        // stays where the hit happened.
        GameObject Eff = Instantiate(newMain.transform.Find("dmgEff2").gameObject, tempTarget.transform.position, Quaternion.identity);
        Eff.transform.rotation = this.gameObject.transform.rotation;
        Eff.transform.parent = newMain.transform;
        Eff.SetActive(true);

        GameObject Colored = Instantiate(UI.transform.Find("dmg2").gameObject, tempHpBar.transform.position, Quaternion.identity);
        Colored.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
        Colored.tag = "dmgEff1";
        Colored.GetComponentInChildren<UnityEngine.UI.Text>().text = "<color=#01FCB2>-" + tempDMG + " dmg</color>";
    }
    /// <summary>
    /// Same steps as team1Result, for team2 objects hit by slots 1 to 3, using dmgEff3 and a
    /// different damage-number color.
    /// </summary>
    IEnumerator team2Result()
    {
        int tempNumber = col.tempNumber, myNumber = col.myNumber, tempDMG = col.tempDMG; GameObject tempTarget = this.tempTarget; // this hit's, before a later collision changes them
        yield return new WaitForSeconds(0);
        {
            float targetRotation;
            float myRotation;
            string targetField = "D" + tempNumber;
            targetRotation = (float)typeof(MenuManager2).GetField(targetField).GetValue(null);
            string myField = "D" + myNumber;
            myRotation = (float)typeof(MenuManager2).GetField(myField).GetValue(null);
            // Same exact float comparison as in team1Result; equal D values double the damage.
            if (targetRotation == myRotation)
            {
                tempDMG = tempDMG * 2;
            }
        }

        if (myNumber == MenuManager2.myPlace)
        {
            int newHp;
            string hpField = "hp" + tempNumber;
            newHp = (int)typeof(MenuManager2).GetField(hpField).GetValue(null) - tempDMG;
            ExitGames.Client.Photon.Hashtable ht = new ExitGames.Client.Photon.Hashtable();
            ht["p" + tempNumber + "HP"] = newHp;
            Photon.Pun.PhotonNetwork.CurrentRoom.SetCustomProperties(ht);
        }

        // hpBarN of the target slot positions the damage number.
        tempHpBar = UI.transform.Find("hpBar" + tempNumber).gameObject;

        GameObject Eff = Instantiate(newMain.transform.Find("dmgEff3").gameObject, tempTarget.transform.position, Quaternion.identity);
        Eff.transform.rotation = this.gameObject.transform.rotation;
        Eff.transform.parent = newMain.transform;
        Eff.SetActive(true);

        GameObject Colored = Instantiate(UI.transform.Find("dmg2").gameObject, tempHpBar.transform.position, Quaternion.identity);
        Colored.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);
        Colored.tag = "dmgEff1";
        Colored.GetComponentInChildren<UnityEngine.UI.Text>().text = "<color=#B27EFF>-" + tempDMG + " dmg</color>";
    }
}
