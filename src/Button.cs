/*
 * Turns a sprite into a clickable button. Each frame it casts a ray from the mouse point through
 * uiCamera and sets the state to Normal, Hover or Pressed; it calls UpdateState only when that
 * state changes. UpdateState tints the sprite, and when the button is pressed it runs the action
 * of the first true flag, checked in the order Start1, Restart, Quit, BackMenu, Next, Score,
 * Resume, Credit. If no flag is set, it does nothing, not even the tint. The scene-changing
 * actions show the Loading object for about two seconds before loading the new scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Button : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key that the Next action sets to 1. Menulevel_Script treats a nonzero value
    /// under the same key as an unlocked level.
    /// </summary>
    public string LevelTags;
    public GameObject Loading;
    public enum State {
        None, Normal, Hover, Pressed
    };
    /// <summary>
    /// Name of the method sent to mainObject when the mouse is released over this sprite, on top of
    /// any flag action.
    /// </summary>
    public string functionToCall;
    public Transform mainObject;

    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// Compared with the state from the previous frame, so UpdateState runs only on transitions.
    /// </summary>
    private State currState;

    // Color tints when the mouse hovers and clicks the sprite
    public Color normalColor = Color.white, hoverColor = Color.white, pressedColor = Color.white;
    public Camera uiCamera;
    public GameObject GameOver;
    public GameObject PoliceHouse;

    //bool----
    public bool Start1;
    public bool Restart;
    public bool Quit;
    public bool BackMenu;
    public bool Score;
    public bool Next;
    public bool Resume;
    /// <summary>
    /// Scene name loaded by the Next action.
    /// </summary>
    public string NextLevel;
    public bool Credit;

    // Use this for initialization
    void Start()
    {
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    void Awake()
    {
        // The sprite renderer is cached in Awake, before the first Update can tint it.
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // The ray starts at the mouse's world point and has zero length. It hits only the
        // Collider2D under that point, so the sprite needs a 2D collider.
        var mousePos = uiCamera.ScreenToWorldPoint(Input.mousePosition);
        RaycastHit2D hit2D = Physics2D.Raycast(mousePos, Vector2.zero);

        State lastState = currState;
        currState = State.Normal;
        // If nothing is hit, hit2D.transform is null and the state stays Normal. For example,
        // hovering and then clicking goes Normal to Hover, then Hover to Pressed (the action
        // runs), then back to Hover on release.
        if (hit2D.transform == transform)
        {
            currState = State.Hover;
            if (Input.GetMouseButton(0))
                currState = State.Pressed;
            // GetMouseButtonUp is true only on the frame of release, so the message is sent once
            // per click over the button.
            if (Input.GetMouseButtonUp(0))
            {
                 mainObject.SendMessage(functionToCall);
            }
        }
        // While the button is held, the state stays Pressed, so the action below runs only once
        // per press.
        if (currState != lastState)
            UpdateState();
    }

    public void UpdateState()
    {
        if(Start1)
        {
        switch (currState)
        {
            case State.Normal:
                spriteRenderer.color = normalColor;
                break;
            case State.Hover:
                spriteRenderer.color = hoverColor;
                break;
            case State.Pressed:
                spriteRenderer.color = pressedColor;
                GetComponent<AudioSource>().Play();
                StartCoroutine(Load());
                break;
        }
        }
        else if(Restart)
        {
            switch (currState)
        {
            case State.Normal:
                spriteRenderer.color = normalColor;
                break;
            case State.Hover:
                spriteRenderer.color = hoverColor;
                break;
            case State.Pressed:
                spriteRenderer.color = pressedColor;
                // WaitForSeconds runs on scaled time, so timeScale is restored first. Otherwise,
                // after a pause (timeScale 0), the coroutine would never reach the scene load.
                Time.timeScale = 1.0f;
                StartCoroutine(Restart_Level());
                break;
        }
        }
        else if(Quit)
        {
            switch (currState)
        {
            case State.Normal:
                spriteRenderer.color = normalColor;
                break;
            case State.Hover:
                spriteRenderer.color = hoverColor;
                break;
            case State.Pressed:
                spriteRenderer.color = pressedColor;
                GetComponent<AudioSource>().Play();
                Application.Quit();
                break;
        }
        }
        else if(BackMenu)
        {
            switch (currState)
        {
            case State.Normal:
                spriteRenderer.color = normalColor;
                break;
            case State.Hover:
                spriteRenderer.color = hoverColor;
                break;
            case State.Pressed:
                spriteRenderer.color = pressedColor;
                GetComponent<AudioSource>().Play();
                Time.timeScale = 1;
                StartCoroutine(Back_Menu());
                break;
        }
        }
        else if(Next)
        {
            switch (currState)
        {
            case State.Normal:
                spriteRenderer.color = normalColor;
                break;
            case State.Hover:
                spriteRenderer.color = hoverColor;
                break;
            case State.Pressed:
                spriteRenderer.color = pressedColor;
                GetComponent<AudioSource>().Play();
                Time.timeScale = 1.0f;
                // The unlock is saved before the next level loads, so the level menu sees it on
                // its next Start.
                PlayerPrefs.SetInt(LevelTags, 1);
                StartCoroutine(Next_Level());
                break;
        }
        }
        else if(Score)
        {
              switch (currState)
        {
            case State.Normal:
                spriteRenderer.color = normalColor;
                break;
            case State.Hover:
                spriteRenderer.color = hoverColor;
                break;
            case State.Pressed:
                spriteRenderer.color = pressedColor;
                 GetComponent<AudioSource>().Play();
                Time.timeScale = 1.0f;
                Social.ShowLeaderboardUI(); 
                break;
        }
        }
        else if(Resume)
        {
            switch (currState)
        {
            case State.Normal:
                spriteRenderer.color = normalColor;
                break;
            case State.Hover:
                spriteRenderer.color = hoverColor;
                break;
            case State.Pressed:
                spriteRenderer.color = pressedColor;
                GetComponent<AudioSource>().Play();
                Time.timeScale = 1;
                // GameControl_Script reads this flag in its Update, hides the Pause panel and
                // clears the flag again.
                GameControl_Script.Resumed=true;
                break;
        }
        }
        else if(Credit)
        {
              switch (currState)
        {
            case State.Normal:
                spriteRenderer.color = normalColor;
                break;
            case State.Hover:
                spriteRenderer.color = hoverColor;
                break;
            case State.Pressed:
                spriteRenderer.color = pressedColor;
                GetComponent<AudioSource>().Play();
                StartCoroutine(Credit_Scene());
                break;
        }
        }
    }

   /// <summary>
   /// Waits 0.3 s so the click sound can start, shows the Loading overlay for 2 s, then loads the
   /// "Levels" scene.
   /// </summary>
   IEnumerator Load()
    {
        yield return new WaitForSeconds(0.3f);
        Loading.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Levels");
        yield return new WaitForSeconds(0.3f);
        Loading.SetActive(false);
    }
    IEnumerator Back_Menu()
    {
        yield return new WaitForSeconds(0.03f);
        Loading.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("MainMenu");
        yield return new WaitForSeconds(0.3f);
        Loading.SetActive(false);
    }
  /// <summary>
  /// Unlike the other loaders, this one shows Loading at once. It hides GameOver and PoliceHouse,
  /// then reloads the current scene by its build index.
  /// </summary>
  IEnumerator Restart_Level()
    {
        Loading.SetActive(true);
        yield return new WaitForSeconds(2);
        GameOver.SetActive(false);
        
        PoliceHouse.SetActive(false);
        SceneManager.LoadScene(Application.loadedLevel);
        yield return new WaitForSeconds(0.3f);
       
        Time.timeScale = 1.0f;
        Loading.SetActive(false);
    }
    IEnumerator Credit_Scene()
    {
        Loading.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Credit");
        yield return new WaitForSeconds(0.3f);
        Loading.SetActive(false);
    }
 /// <summary>
 /// Same timing as Load, but the target scene comes from NextLevel.
 /// </summary>
 IEnumerator Next_Level()
    {
         yield return new WaitForSeconds(0.3f);
        Loading.SetActive(true);
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(NextLevel);
         yield return new WaitForSeconds(0.3f);
        Loading.SetActive(false);
    }


}
