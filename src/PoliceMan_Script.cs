/*
 * Each instance chases the "ThiefMan" object at speedmovetowards units per second while the static
 * Chase flag is true. On touching the thief while CanCatch is true, it blocks key pickup, stops
 * spawning and sets Kill for GameControl_Script. Start sets both statics back to true, so every
 * newly spawned policeman turns them on again.
 */
using UnityEngine;

public class PoliceMan_Script : MonoBehaviour
{

    public static bool Chase =true;
    public float speedmovetowards;

    GameObject Thiefman;
    public static bool CanCatch;

  

    // Use this for initialization
    void Start()
    {
        Chase = true;
        CanCatch = true;

    }

    // Update is called once per frame
    void Update()
    {
        if (Chase == true)
        {
            Thiefman = GameObject.FindGameObjectWithTag("ThiefMan");
            transform.position = Vector2.MoveTowards(transform.position, Thiefman.transform.position, speedmovetowards * Time.deltaTime);

        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (CanCatch == true)
        {
        if (other.gameObject.tag == "ThiefMan")
        {
        OnmouseDown_Script.canTakeKey=false;

            GameControl_Script.policeamony =false;

            GameControl_Script.Kill = true;

        }
        }
    }

}
