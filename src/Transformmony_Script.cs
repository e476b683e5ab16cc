/*
 * Places the money pickup at a random point within the X and Y ranges when it spawns, and destroys
 * it when the thief touches it.
 */
using UnityEngine;

public class Transformmony_Script : MonoBehaviour 
{

    public float x;
    public float y;


    public float XRigt;
    public float XLeft;
    public float YRight;
    public float YLeft;

	// Use this for initialization
	void Start () 
    {

        // With float arguments, Random.Range can return both ends of the range, so the pickup can
        // land exactly on an edge.
        x =    Random.Range(XLeft, XRigt);
        y = Random.Range(YLeft, YRight);
        transform.position = new Vector2(x, y);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "ThiefMan")
        {

            Destroy(gameObject);
        }

    }


}
