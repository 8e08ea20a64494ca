/*
 * Moves an object each frame according to its tag: dmgEff drifts up and right, dmgEff1 drifts up
 * and dmgEff2 sinks. It also offers methods that destroy or hide the object.
 */
using UnityEngine;
using TMPro;
public class ChestX : MonoBehaviour
{
    public GameObject exception;
    public GameObject vamp; 
    
   private void Update()
    {
          // Directions come from the object's own rotated axes. dmgEff moves at 0.6 units per
          // second along the diagonal of its local up and right.
          if (gameObject.CompareTag("dmgEff")) {
        Vector3 upDirection = transform.up;
        Vector3 rightDirection = transform.right;
        Vector3 destination = transform.position + upDirection + rightDirection;
        transform.position = Vector3.MoveTowards(transform.position, destination, 0.6f*Time.deltaTime);
        }
         if (gameObject.CompareTag("dmgEff1")) {
        Vector3 upDirection = transform.up;
        Vector3 destination = transform.position + upDirection;
        transform.position = Vector3.MoveTowards(transform.position, destination, 0.6f*Time.deltaTime);
        }
         if (gameObject.CompareTag("dmgEff2")) {
        Vector3 upDirection = transform.up;
        Vector3 destination = transform.position - upDirection;
        transform.position = Vector3.MoveTowards(transform.position, destination, 0.4f*Time.deltaTime);
        }

    }
   
    public void off()
    {
       // Objects tagged dmgEff0 survive this call; every other tag is destroyed.
       if (!gameObject.CompareTag("dmgEff0")){
        Destroy(gameObject);
       }
    }
    public void slimeDeath()
    {
        Destroy(gameObject);
    }
    public void buffDeath()
    {
         // Only deactivates the object, unlike buffDeath2, which destroys it.
         gameObject.SetActive(false);
    }
    public void buffDeath2()
    {
         Destroy(gameObject);
    }
     public void ZvampX()
    {
        // Hides this object only when it is the one assigned to vamp.
        if (gameObject == vamp) {
        gameObject.SetActive(false);
        }

      
    }
}
