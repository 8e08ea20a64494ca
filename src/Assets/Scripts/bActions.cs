/*
 * Handles a pickup bonus. Each frame it looks for the main character within 0.8 units, marks
 * itself collected by retagging to bonus0 and playing bonus2, and updates LootMaker.collectedB1 to
 * B3. Those fields record which of bonus1, bonus2 and bonus3 were picked and whether the same one
 * repeated. A second pass destroys this bonus when a different bonus0 object is within 0.8 units.
 * The remaining methods step the Animator and, for bonusX objects, retag to bonus after a delay so
 * the pickup check can match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class bActions : MonoBehaviour
{
   
    /// <summary>
    /// Static, so one value is shared by every bonus. nextAnim2 reads it.
    /// </summary>
    public static int BanimCheck = 0;
    public GameObject bonus1;
    public GameObject bonus2;
    public GameObject bonus3;
    public GameObject buff;
    public GameObject BDestroy;

    public GameObject gm;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Collects every collider whose shape overlaps a 0.8-unit circle around this object's
        // pivot.
        Collider2D[] hits2 = Physics2D.OverlapCircleAll(transform.position, 0.8f);
        foreach (Collider2D hit in hits2)
        {
            if (hit.CompareTag("MainChar") && gameObject.CompareTag("bonus"))
            {
                // When AirAttackCheck is 666, a BDestroy copy is spawned at this collider's center
                // and parented under gm.
                if (controller.AirAttackCheck == 666)
                {
                    GameObject createBDestroy = Instantiate(BDestroy, gameObject.GetComponent<Collider2D>().bounds.center, Quaternion.identity);
                    createBDestroy.transform.parent = gm.transform;
                }
                

                // Retagging first means later frames no longer match the bonus tag, so a pickup is
                // processed only once.
                gameObject.tag = "bonus0";
                gameObject.GetComponent<Animator>().Play("bonus2");

                // With AirAttackCheck at 1 the bonus is still consumed, but no buff is shown and
                // no sequence is recorded.
                if (controller.AirAttackCheck != 1)
                {
                    buff.SetActive(true);
                    // Handles the third pick. A match to the repeated id sets B3. A mismatch
                    // zeroes B1 and B2, and the all-zero block below then records the new pick in
                    // the same pass. Example: B1=2, B2=2, picking bonus3 ends with B1=3, B2=0.
                    // Every block requires B0 == 0 and B3 == 0, so once B3 is set, later pickups
                    // change nothing.
                    if (LootMaker.collectedB1 != 0 && LootMaker.collectedB2 != 0 && LootMaker.collectedB3 == 0 && LootMaker.collectedB0 == 0)
                    {
                        if (gameObject == bonus1)
                        {
                            if (LootMaker.collectedB2 == 1)
                            {
                                LootMaker.collectedB3 = 1;
                            }
                            else
                            {
                                LootMaker.collectedB1 = 0;
                                LootMaker.collectedB2 = 0;
                            }

                        }
                        if (gameObject == bonus2)
                        {
                            if (LootMaker.collectedB2 == 2)
                            {
                                LootMaker.collectedB3 = 2;
                            }
                            else
                            {
                                LootMaker.collectedB1 = 0;
                                LootMaker.collectedB2 = 0;
                            }

                        }
                        if (gameObject == bonus3)
                        {
                            if (LootMaker.collectedB2 == 3)
                            {
                                LootMaker.collectedB3 = 3;
                            }
                            else
                            {
                                LootMaker.collectedB1 = 0;
                                LootMaker.collectedB2 = 0;
                            }

                        }
                    }


                    // Handles the second pick. Repeating the first id copies it into B2, for
                    // example B1=3, picking bonus3 gives B2=3. A different pick restarts with that
                    // id as the new B1.
                    if (LootMaker.collectedB1 != 0 && LootMaker.collectedB2 == 0 && LootMaker.collectedB3 == 0 && LootMaker.collectedB0 == 0)
                    {
                        if (gameObject == bonus1)
                        {
                            if (LootMaker.collectedB1 == 1)
                            {
                                LootMaker.collectedB2 = 1;
                            }
                            else
                            {
                                LootMaker.collectedB1 = 1;
                                LootMaker.collectedB2 = 0;
                            }

                        }
                        if (gameObject == bonus2)
                        {
                            if (LootMaker.collectedB1 == 2)
                            {
                                LootMaker.collectedB2 = 2;
                            }
                            else
                            {
                                LootMaker.collectedB1 = 2;
                                LootMaker.collectedB2 = 0;
                            }

                        }
                        if (gameObject == bonus3)
                        {
                            if (LootMaker.collectedB1 == 3)
                            {
                                LootMaker.collectedB2 = 3;
                            }
                            else
                            {
                                LootMaker.collectedB1 = 3;
                                LootMaker.collectedB2 = 0;
                            }

                        }
                    }

                    // Handles the first pick in an empty sequence: bonus1, bonus2 and bonus3
                    // record 1, 2 and 3.
                    if (LootMaker.collectedB1 == 0 && LootMaker.collectedB2 == 0 && LootMaker.collectedB3 == 0 && LootMaker.collectedB0 == 0)
                    {
                        if (gameObject == bonus1)
                        {
                            LootMaker.collectedB1 = 1;
                        }
                        if (gameObject == bonus2)
                        {
                            LootMaker.collectedB1 = 2;
                        }
                        if (gameObject == bonus3)
                        {
                            LootMaker.collectedB1 = 3;
                        }
                    }
                }
            }
        }

        // Excluding itself matters, because this object's own bonus0 tag would otherwise destroy
        // it immediately after pickup.
        Collider2D[] hits3 = Physics2D.OverlapCircleAll(transform.position, 0.8f);
        foreach (Collider2D hit in hits3)
        {
            if (hit.CompareTag("bonus0") && hit.gameObject != gameObject)
            {
                Destroy(this.gameObject);
            }
        }
    }



    /// <summary>
    /// Makes this object collectable again 0.1 s after start.
    /// </summary>
    private IEnumerator changeTag()
    {
        yield return new WaitForSeconds(0.1f);
        gameObject.tag = "bonus";
        Debug.Log("        bonusssssssssssssssssssssssssssssssssssssssssssssssssssss : ");
    }

    public void nextAnim()
    {
        gameObject.GetComponent<Animator>().Play("bonus1");
    }

    /// <summary>
    /// A bonus-tagged object moves to bonus2 only while BanimCheck is 1. A bonusX object instead
    /// starts bonusChange.
    /// </summary>
    public void nextAnim2()
    {
        if (BanimCheck == 1 && gameObject.CompareTag("bonus"))
        {
            gameObject.GetComponent<Animator>().Play("bonus2");
        }
        if (gameObject.CompareTag("bonusX"))
        {
            StartCoroutine(bonusChange());
        }
    }

    /// <summary>
    /// The pickup check needs the bonus tag, so the object can be collected 0.2 s in. Two seconds
    /// later bonus2 plays whether or not it was collected in the meantime.
    /// </summary>
    private IEnumerator bonusChange()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.tag = "bonus";
        yield return new WaitForSeconds(2f);
        gameObject.GetComponent<Animator>().Play("bonus2");
    }

    public void xAnim()
    {
        Destroy(this.gameObject);
    }

}
