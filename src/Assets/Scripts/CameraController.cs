/*
 * Each frame the camera follows the player slot chosen by MenuManager2.myPlace. Values 1 to 6 map
 * to player1 through player6; any other non-zero value keeps the previous target. Nothing moves
 * while myPlace is 0.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private Vector3 pos;
    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject player4;
    public GameObject player5;
    public GameObject player6;
    public GameObject player;


    void Awake()
    {
    }

    void Update()
    {    if(MenuManager2.myPlace!=0)
     {  string h = "player" + MenuManager2.myPlace.ToString();
         if (h == "player1") {player = player1;}
           if (h == "player2") {player = player2;}
             if (h == "player3") {player = player3;}
               if (h == "player4") {player = player4;}
                 if (h == "player5") {player = player5;}
                   if (h == "player6") {player = player6;}
        pos = player.transform.position;
        // A fixed z of -10 keeps the camera in front of the 2D scene, whatever the player's z.
        pos.z = -10f;
        // Lerp by deltaTime covers that fraction of the remaining gap each frame. At 60 fps that
        // is about 1/60 of the distance per frame, so the camera eases in and lags behind fast
        // movement.
        transform.position = Vector3.Lerp(transform.position, pos, Time.deltaTime);
     }
    }

}
