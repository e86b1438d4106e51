/*
 * Tracks players reaching a target trigger or touching a death object, reporting through statics
 * shared by all instances. Once allIn_target matches playersnumbers, each instance copies its own
 * flag to Reachted_target_static.
 */
using UnityEngine;

public class player_reach : MonoBehaviour
{
  static public bool Reachted_target_static = false;
  bool Reached_target;
    public static bool Player_die;
    public int playersnumbers;
    public GameObject[] player;
    public static int allIn_target;

    public string reach_Target = "target";
    public string death_target = "death";

    private void Start()
    {
        Reachted_target_static = Reached_target;
        Player_die = false;
        allIn_target = 0;
    }
    void Update()
    {
            if (allIn_target == playersnumbers)
            {
                Reachted_target_static = Reached_target;
            }
    }

    void OnTriggerStay2D(Collider2D coll)
    {

        // Reached_target lets each player count only once, however long it stays; its body is then
        // frozen as kinematic.
        if (coll.tag == reach_Target && Reached_target == false)
        {
            Reached_target = true;
            this.transform.GetComponent<Rigidbody2D>().isKinematic = true;
            allIn_target++;
        }
            
        }

    void OnCollisionEnter2D(Collision2D coll)
    {

        if (coll.transform.tag == death_target)
        {
            Player_die = true;
        }
    }

}
