/*
 * Register hands Engine a table of names and builders, and a scene's place in it is the build
 * index that SceneManager and Application.loadedLevel use: MainMenu 0, Levels 1, Credit 2, Level1
 * 3, Level2 4. Engine runs a builder right after clearing the previous scene's objects. Every
 * builder calls Basics first, which keeps the new camera and Loading object in static fields that
 * the button helpers read. Scripts are wired through their public fields, and inactive objects
 * wait hidden until the scripts show or clone them.
 */
using UnityEngine;

// The game's scenes in build order, set up as the editor would have: only the objects and the field
// values that the scripts read, on the portrait screen (x -3..3, y -5..5). Art is left out.
public static class Scenes
{
    /// <summary>
    /// These are overwritten by each scene's Basics, so NewButton must not run before it.
    /// </summary>
    static Camera camera;
    static GameObject loading;

    public static void Register()
    {
        // The Level lambdas differ in police speed, fire rate and the scene that Next opens:
        // Level1 leads to Level2, and Level2 back to Levels.
        Engine.scenes = new (string, System.Action)[]
        {
            ("MainMenu", MainMenu), ("Levels", Levels), ("Credit", Credit),
            ("Level1", () => Level(0.05f, 5, "Level2")), ("Level2", () => Level(0.2f, 3, "Levels")),
        };
    }

    /// <summary>
    /// The object joins Engine.objects on construction, so creation order decides which of two
    /// same-named objects a search finds first.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y);
        o.SetActive(active);
        return o;
    }

    // What the thief touches has a tag and a collider.
    static GameObject Thing(string name, string tag, float x, float y, bool active)
    {
        var o = Make(name, x, y, active);
        o.tag = tag;
        o.AddComponent<Collider2D>();
        return o;
    }

    static void Basics()
    {
        // The MainCamera tag lets Camera.main find this camera.
        camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        loading = Make("Loading", 0, 0, false);
    }

    static Button NewButton(string name, float x, float y, GameObject window = null)
    {
        var o = Make(name, x, y);
        // A window parent makes the button live only while the window is active, since
        // activeInHierarchy checks parents.
        o.transform.parent = window?.transform;
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<AudioSource>();
        // The collider lets clicks reach the button; its 0.5 radius is why menu buttons stand 1.5
        // apart.
        o.AddComponent<Collider2D>();
        var button = o.AddComponent<Button>();
        button.uiCamera = camera;
        button.Loading = loading;
        button.hoverColor = new Color(0.8f, 0.8f, 0.8f);
        button.pressedColor = new Color(0.5f, 0.5f, 0.5f);
        // By default the button messages its own object.
        // ButtonTintsAndSendsFunctionToCallOnMouseUp points these fields elsewhere to watch the
        // message go out.
        button.mainObject = o.transform;
        button.functionToCall = "UpdateState";
        return button;
    }

    static GameObject NextButton(string name, float x, string levelTag, string nextLevel, GameObject window = null)
    {
        var button = NewButton(name, x, 0, window);
        // Per KeyAfter100SecondsOpensExitThenNextLevel, clicking such a button stores 1 under
        // LevelTags in PlayerPrefs and opens NextLevel.
        button.Next = true;
        button.LevelTags = levelTag;
        button.NextLevel = nextLevel;
        return button.gameObject;
    }

    static void Back()
    {
        var back = Make("Back");
        // CreditAndEscapeBack shows Escape on this object returning to MainMenu.
        back.AddComponent<Button_Back>().Loading = loading;
        back.AddComponent<StartApp_Hide>();
    }

    static void MainMenu()
    {
        Basics();
        // The tests press "mouse 0 2" for Start and "mouse 0 0.5" for Score, so these positions
        // are fixed.
        NewButton("Start", 0, 2).Start1 = true;
        NewButton("Score", 0, 0.5f).Score = true;
        NewButton("Credit", 0, -1).Credit = true;
        NewButton("Quit", 0, -2.5f).Quit = true;
        Make("PlayGames").AddComponent<LogInPlay>();
        var startApp = Make("StartApp");
        startApp.AddComponent<StartApp_veiw>();
        startApp.AddComponent<StartAppBackPlugin>();
    }

    static void Levels()
    {
        Basics();
        NextButton("Level1", -1, "Level1", "Level1");
        var level2 = NextButton("Level2", 1, "Level2", "Level2");
        // Hidden Level2 is shown once PlayerPrefs holds 1 under "Level2", as
        // LevelSelectShowsOnlyUnlockedLevelsAndOpensThem checks. LevelTags, Locks and LevelUnlocks
        // are parallel arrays of the same length.
        level2.SetActive(false);
        var menu = Make("LevelMenu").AddComponent<Menulevel_Script>();
        menu.LevelTags = new[] { "Level2" };
        menu.Locks = new[] { level2 };
        menu.LevelUnlocks = new bool[1];
        Back();
    }

    static void Credit()
    {
        Basics();
        Back();
    }

    static void Level(float policeSpeed, float fireRate, string nextLevel)
    {
        Basics();
        var control = Make("GameControl").AddComponent<GameControl_Script>();
        control.gameObject.AddComponent<AudioSource>();
        control.Pos = Make("PoliceSpawn", 0, 4.5f).transform;
        control.PosMony = Make("MonySpawn").transform;
        // Police and Mony are inactive templates that the tests find cloned as "Police(Clone)" and
        // "Mony(Clone)". The money's area below is the x -2.5..2.5, y -3..3.5 range the tests
        // assert.
        control.PoliceMan = Thing("Police", "Police", 0, 0, false);
        control.PoliceMan.AddComponent<PoliceMan_Script>().speedmovetowards = policeSpeed;
        control.fireRate = fireRate;
        control.Mony = Thing("Mony", "Mony", 0, 0, false);
        var area = control.Mony.AddComponent<Transformmony_Script>();
        area.XLeft = -2.5f;
        area.XRigt = 2.5f;
        area.YLeft = -3;
        area.YRight = 3.5f;
        control.FireMony = 3;
        control.KeySound = Make("KeySound").AddComponent<AudioSource>();
        // The key stays hidden until 100 seconds of play, when KeySound plays.
        control.key = Thing("Key", "Key", -2, -2, false);
        control.PoliceWindow = Thing("PoliceWindow", "Police3", 0, 3, false);
        control.Pause = Make("Pause", 0, 0, false);
        // Both pause buttons are children of Pause, so they are clickable only while it is shown.
        NewButton("Resume", -1, 0, control.Pause).Resume = true;
        NewButton("BackMenu", 1, 0, control.Pause).BackMenu = true;

        var thief = Thing("Thief", "ThiefMan", 0.39f, -4.45f, true);
        var script = thief.AddComponent<OnmouseDown_Script>();
        script.audio1 = new[] { Make("CoinSound").AddComponent<AudioSource>(), Make("RunSound").AddComponent<AudioSource>(), Make("PrisonSound").AddComponent<AudioSource>() };
        script.Out = Thing("Out", "Win", -2.5f, 4.5f, false);
        script.GameOver = Make("GameOver", 0, -1, false);
        var restart = NewButton("Restart", -1, -1, script.GameOver);
        restart.Restart = true;
        restart.GameOver = script.GameOver;
        restart.PoliceHouse = control.PoliceWindow;
        // This is the second object named BackMenu; Find in the tests returns the Pause one, made
        // earlier.
        NewButton("BackMenu", 1, -1, script.GameOver).BackMenu = true;
        script.gamewine = Make("GameWin", 0, 0, false);
        NextButton("Next", 0, "Level2", nextLevel, script.gamewine);
        // As in Credit, StartApp_Hide keeps the banner off, which
        // BannerOnMenuAdOnEscapeThenQuitWithNoAd checks there.
        Make("StartApp").AddComponent<StartApp_Hide>();
    }
}
