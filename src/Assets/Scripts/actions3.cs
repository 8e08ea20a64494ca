/*
 * Drives projectiles and one-shot effect objects in a two-player Photon match. Each frame, objects
 * tagged missiles move along their facing at 5 units per second and turn into boom within 0.5
 * units of any player2 collider; missiles2 do the same against player1. The other public methods
 * act on this object: destroying or hiding it, playing an animation, or clearing a room property
 * or MenuManager2.rushCheck. The last two happen only when the object is the slot-1 instance and
 * PlayerCheck is 2, or the slot-2 instance and PlayerCheck is 1.
 */
using System.Collections;
using UnityEngine;
using Photon.Pun;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class actions3 : MonoBehaviour
{

    public GameObject card1;
    public GameObject card2;
    public GameObject rush1;
    public GameObject rush2;

    void Update()
    {
        // A negative localScale.x flips the direction, so a mirrored object travels left. The
        // target is one unit ahead, and MoveTowards never overshoots it.
        Vector3 direction = transform.right * Mathf.Sign(transform.localScale.x);
        Vector3 target = transform.position + direction;
        // Each move line gets a step only for its own tag. Every other tag gets step 0 and stays
        // put.
        transform.position = Vector3.MoveTowards(transform.position, target, gameObject.CompareTag("missiles") ? 5f * Time.deltaTime : 0);
        transform.position = Vector3.MoveTowards(transform.position, target, gameObject.CompareTag("missiles2") ? 5f * Time.deltaTime : 0);


        Collider2D objectCollider = gameObject.GetComponent<Collider2D>();

        if (gameObject.CompareTag("missiles"))
        {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("player2");
            foreach (GameObject enemy in enemies)
            {

                Collider2D enemyCollider = enemy.GetComponent<Collider2D>();
                // Once the tag becomes boom, later frames skip both tag checks, so the object
                // stops moving and stops searching.
                if (Vector2.Distance(objectCollider.bounds.center, enemyCollider.bounds.center) < 0.5)
                {
                    gameObject.tag = "boom";
                    gameObject.GetComponent<Animator>().Play("bullet0");
                }

            }
        }

        if (gameObject.CompareTag("missiles2"))
        {
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("player1");
            foreach (GameObject enemy in enemies)
            {
                Collider2D enemyCollider = enemy.GetComponent<Collider2D>();
                if (Vector2.Distance(objectCollider.bounds.center, enemyCollider.bounds.center) < 0.5)
                {
                    gameObject.tag = "boom";
                    gameObject.GetComponent<Animator>().Play("bullet0");
                }

            }
        }
    }

    public void destr()
    {
        Destroy(this.gameObject);
    }

    public void offf()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears rushCheck only for the matching object and PlayerCheck pair, but always hides the
    /// object.
    /// </summary>
    public void rush()
    {
        if (gameObject == rush1 && MenuManager2.PlayerCheck == 2)
        {
            MenuManager2.rushCheck = 0;
        }
        if (gameObject == rush2 && MenuManager2.PlayerCheck == 1)
        {
            MenuManager2.rushCheck = 0;
        }
        gameObject.SetActive(false);
    }

    public void card()
    {
    }

    public void shield1()
    {
        this.gameObject.GetComponent<Animator>().Play("shield");
    }

    public void cardUse()
    {
    }

    public void cardOff()
    {
        if (gameObject == card1 && MenuManager2.PlayerCheck == 2)
        {
            // Only this key is sent to the room. Photon merges custom properties, so the other
            // keys keep their values.
            Hashtable lobbyRoomProperties = new Hashtable();
            lobbyRoomProperties["p1card"] = 0;
            PhotonNetwork.CurrentRoom.SetCustomProperties(lobbyRoomProperties);
        }
        if (gameObject == card2 && MenuManager2.PlayerCheck == 1)
        {
            Hashtable lobbyRoomProperties = new Hashtable();
            lobbyRoomProperties["p2card"] = 0;
            PhotonNetwork.CurrentRoom.SetCustomProperties(lobbyRoomProperties);
        }

    }



    public void needleAct()
    {
        // Switching to Dynamic lets gravity and collisions start moving the needle.
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision, whatever it hits, plays the same needle2 state for all three needle tags.
        if (gameObject.CompareTag("needle3"))
        {
            gameObject.GetComponent<Animator>().Play("needle2");
        }

        if (gameObject.CompareTag("needle2"))
        {
            gameObject.GetComponent<Animator>().Play("needle2");
        }

        if (gameObject.CompareTag("needle1"))
        {
            gameObject.GetComponent<Animator>().Play("needle2");
        }
    }

}
