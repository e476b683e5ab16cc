/*
 * Controls the thief the player drags with the mouse. OnMouseDown starts dragging, and any mouse
 * release ends it. Static flags set by other scripts move the thief toward the "Police3" object
 * after a catch, or toward the "Win" object after it takes the key. Trigger contacts add 100 coins
 * for money, start the game-over or win panels, and on taking the key stop the police and
 * spawning. When disabled, it stores the coin total as the new high score if it is higher and
 * reports it to the leaderboard.
 */
using UnityEngine;
using System.Collections;

public class OnmouseDown_Script : MonoBehaviour
{

    public GameObject PoWindow;
    public static bool toPoliceWindow;
    public static bool dragging;
    public int Coin;
    public int HighScore;
    public GameObject GameOver;
    public GameObject gamewine;

    public bool win;
    public GameObject Out;
    public AudioSource[] audio1;
    public static bool canTakeKey;

    private string LeaderBoard = "YOUR_LEADERBOARD_ID";
    private string highScoreKey = "HighScoreKey";
    // Use this for initialization
    void Start()
    {

      // Each scene start puts the thief at a fixed position and resets the static flags, which
      // would otherwise carry over from the last run.
      transform.position = new Vector2(0.39f,-4.45f);
        canTakeKey = true;
        dragging = false;
        toPoliceWindow = false;
        win = false;
        HighScore = PlayerPrefs.GetInt(highScoreKey, 0);


    }

    // Update is called once per frame
    void Update()
    {
           if (Social.localUser.authenticated == true)
        {
            // Reports the stored high score on every frame while the user is signed in.
            Social.ReportScore(HighScore, LeaderBoard, (bool success) => { });
        }


        if (toPoliceWindow == true)
        {
            // FindGameObjectWithTag returns only active objects. The thief then moves toward that
            // object at 1.5 units per second.
            PoWindow = GameObject.FindGameObjectWithTag("Police3");
            transform.position = Vector2.MoveTowards(transform.position, PoWindow.transform.position, 1.5f * Time.deltaTime);
        }


        if (win == true)
        {
            // Out is activated in the key branch before win is set, so the tag search can find it.
            Out = GameObject.FindGameObjectWithTag("Win");
            transform.position = Vector2.MoveTowards(transform.position, Out.transform.position, 1.5f * Time.deltaTime);
        }

        if (dragging)

        {
            transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Rebuilding the position as a Vector2 sets z to 0, dropping the camera-plane depth
            // that ScreenToWorldPoint returns.
            transform.position = new Vector2(transform.position.x, transform.position.y);
        }
        if (Input.GetMouseButtonUp(0))
        {
            dragging = false;
        }




    }

    void OnMouseDown()
    {
        dragging = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Police3")
        {
            // keyLeft 0 also stops GameControl_Script from revealing the key.
            toPoliceWindow = false;
            GameControl_Script.keyLeft = 0;
            StartCoroutine(Prison());

        }
        else if (other.gameObject.tag == "Mony")
        {
            Coin = Coin + 100;
            audio1[0].GetComponent<AudioSource>().Play();
        }
        else if (other.gameObject.tag == "Key" && canTakeKey == true)
        {
            // With CanCatch false, police contacts no longer set Kill, so the escape cannot turn
            // into a capture.
            PoliceMan_Script.CanCatch = false;
            GameControl_Script.keyLeft = 0;
            audio1[1].GetComponent<AudioSource>().playOnAwake = false;
            audio1[1].GetComponent<AudioSource>().loop = false;
            Destroy(other.gameObject);
            Out.SetActive(true);
            win=true;
            PoliceMan_Script.Chase = false;
            GameControl_Script.policeamony = false;
            dragging=false;
            
        }
        else if (other.gameObject.tag == "Win")
        {
         StartCoroutine(WinNow());
        }
    }

    IEnumerator Prison()
    {
        yield return new WaitForSeconds(0.3f);
        audio1[2].GetComponent<AudioSource>().Play();
        toPoliceWindow = false;
        yield return new WaitForSeconds(0.1f);
        GameOver.SetActive(true);


    }

    IEnumerator WinNow()
    {
        yield return new WaitForSeconds(0.5f);
         

        gamewine.SetActive(true);


    }

    void OnDisable()
     {

     // The stored high score only grows. For example, 300 coins against a high score of 500 leaves
     // 500 saved.
     if (Coin > HighScore)
        {
            HighScore = Coin;
            PlayerPrefs.SetInt(highScoreKey, HighScore);
        }

        PlayerPrefs.Save();
        if (Social.localUser.authenticated == true)
        {
            Social.ReportScore(HighScore, LeaderBoard, (bool success) => { });
        }

     }

}
