/*
 * Drives a level. Escape pauses the game, and the static Resumed flag set by Button hides the
 * Pause panel again. A timer reveals the key after 100 seconds, and while policeamony is true,
 * police and money are spawned at fixed intervals. When PoliceMan_Script sets Kill, dragging and
 * chasing stop, PoliceWindow is shown, and after 1 s OnmouseDown_Script is told to walk the thief
 * to the police window. The static flags are reset in Start because statics keep their values
 * across scene reloads.
 */
using UnityEngine;
using System.Collections;

public class GameControl_Script : MonoBehaviour
{
    public Transform Pos;
    public Transform PosMony;
    public GameObject PoliceMan;
    public float fireRate = 1f;
    public float NextTime;
    public float NextTimeMony;
    public float FireMony;

    public GameObject Mony;
    public GameObject PoliceWindow;

   public static bool policeamony;

    public GameObject theifmanperson;

    public GameObject Pause;

    public static bool Kill;
    /// <summary>
    /// Stays 1 until the thief reaches the police window or takes the key.
    /// </summary>
    public static int keyLeft=1;
    public float timeleft;

    public GameObject key;
    public static bool Resumed;


    public AudioSource KeySound;
    // Use this for initialization
    void Start()
    {
        StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
        Resumed = false;
        policeamony=true;
        Kill = false;
        keyLeft=1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // With timeScale 0, deltaTime and Time.time stop, so the timer and the spawning below
            // freeze while paused.
            Time.timeScale = 0;
            Pause.SetActive(true);

        }
         if (Resumed ==true)
        {
            Pause.SetActive(false);
            Resumed = false;

        }

        timeleft += 1.0f * Time.deltaTime;

        // The activeSelf check makes the sound play only on the frame the key first appears.
        if (timeleft >= 100 && keyLeft == 1 && !key.activeSelf)
        {
            KeySound.GetComponent<AudioSource>().Play();
            key.SetActive(true);
        }
       

        if (policeamony == true)
        {
            // NextTime starts at 0, so the first policeman spawns on the first frame. With
            // fireRate 1, a spawn at Time.time 5.02 sets the next one for after 6.02.
            if (Time.time > NextTime)
            {
                NextTime = Time.time + fireRate;
                Instantiate(PoliceMan, Pos.position, Pos.rotation);
            }
            if (Time.time > NextTimeMony)
            {
                NextTimeMony = Time.time + FireMony;
                Instantiate(Mony, PosMony.position, PosMony.rotation);
            }
        }

        
        if (Kill == true)
        {
          OnmouseDown_Script.dragging=false;
          PoliceMan_Script.Chase = false;
            PoliceWindow.SetActive(true);
            GetComponent<AudioSource>().playOnAwake = false;
            GetComponent<AudioSource>().loop =false;
            StartCoroutine(theifwindow());
        }

    }
      IEnumerator theifwindow()
    {

        yield return new WaitForSeconds(1f);
        OnmouseDown_Script.toPoliceWindow=true;

        
    }

}
