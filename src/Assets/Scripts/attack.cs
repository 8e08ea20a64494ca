/*
 * Deactivates this object when it hits an enemy- or block-tagged collider. An enemy hit also logs
 * the enemy's name and plays its hurt animation.
 */
using UnityEngine;

public class attack : MonoBehaviour
{

    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.CompareTag("enemy"))
        {
            Debug.Log("Зіткнення з: " + collision.gameObject.name);
            collision.gameObject.GetComponent<Animator>().Play("hurt");
            gameObject.SetActive(false);
        }

        if (collision.gameObject.CompareTag("block"))
        {
            gameObject.SetActive(false);
        }
    }

}
