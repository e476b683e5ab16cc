/*
 * Each test plays the game through Program.Run, as a user of the example would. xUnit makes a
 * fresh instance per test, whose constructor resets the static state these tests touch and
 * registers the scenes. Parallel runs are off because that state is shared. Load asks for a scene
 * and waits 10 frames, Click presses and releases on an object, and DragThief presses on the thief
 * and releases elsewhere. Checks read captured console lines, Engine state and PlayerPrefs.
 */
using System;
using System.IO;
using GooglePlayGames;
using StartApp;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs of ../shared/jobs.md, played through the example's scenes and commands; then the rules
// they rest on. PlayerPrefs.txt lands in the tests' own output folder.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // Captured output holds the "sound", "signed in", "leaderboard" and "ad shown" lines that
        // the checks search.
        Console.SetOut(output);
        Engine.objects.Clear();
        Engine.quit = false;
        Time.timeScale = 1;
        Input.mouseButton = false;
        // This clears memory only; PlayerPrefs.txt keeps what an earlier Save wrote.
        PlayerPrefs.DeleteAll();
        PlayGamesPlatform.activated = false;
        Social.localUser.authenticated = false;
        Social.leaderboards.Clear();
        StartAppWrapper.bannerShown = StartAppWrapper.adLoaded = false;
        Scenes.Register();
    }

    /// <summary>
    /// This finds inactive objects too, unlike FindGameObjectWithTag.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    static void Play(params string[] lines)
    {
        foreach (var line in lines)
            Program.Run(line);
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // 0.5 s at step 0.05 is 10 frames: the first builds the scene at its end, and the next
        // runs Awake and Start.
        Play("wait 0.5");
    }

    static void Click(string button)
    {
        var at = Find(button).transform.position;
        // Move, press and release each take a frame, so the scripts see hover, then down, then up.
        Play($"mouse {at.x} {at.y}", "down", "up");
    }

    static void DragThief(Vector3 to)
    {
        var from = Find("Thief").transform.position;
        Play($"mouse {from.x} {from.y}", "down", $"mouse {to.x} {to.y}", "up");
    }

    [Fact]
    public void StartShowsLoadingThenLevelSelect()
    {
        Load("MainMenu");
        Play("mouse 0 2", "down", "wait 0.5", "up", "wait 1");
        // Splitting on a text gives one more piece than its count, so 2 means Start's sound played
        // once.
        Assert.Equal(2, output.ToString().Split("sound Start").Length);
        Assert.True(Find("Loading").activeSelf);
        Play("wait 2");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void QuitQuits()
    {
        Load("MainMenu");
        Click("Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CreditAndEscapeBack()
    {
        Load("MainMenu");
        Click("Credit");
        Play("wait 3");
        Assert.Equal(2, Application.loadedLevel);
        Play("key Escape", "wait 3");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SignInReportBestScoreShowLeaderboard()
    {
        Load("MainMenu");
        PlayerPrefs.SetInt("HighScoreKey", 500);
        Load("Level1");
        Load("MainMenu");
        Click("Score");
        Assert.Contains("signed in", output.ToString());
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID 500", output.ToString());
    }

    [Fact]
    public void BannerOnMenuAdOnEscapeThenQuitWithNoAd()
    {
        Load("MainMenu");
        Assert.True(StartAppWrapper.bannerShown);
        Load("Credit");
        Assert.False(StartAppWrapper.bannerShown);
        Load("MainMenu");
        // The first Escape shows the loaded ad and keeps running; the second finds no ad loaded
        // and quits.
        Play("key Escape");
        Assert.Contains("ad shown", output.ToString());
        Assert.False(Engine.quit);
        Play("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LevelSelectShowsOnlyUnlockedLevelsAndOpensThem()
    {
        Load("Levels");
        Assert.False(Find("Level2").activeSelf);
        PlayerPrefs.SetInt("Level2", 1);
        Load("Levels");
        Click("Level2");
        Play("wait 3");
        // Index 4 is Level2.
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void ThiefTakesMoneyAndBestScoreIsKept()
    {
        Load("Level1");
        var mony = Find("Mony(Clone)");
        Assert.InRange(mony.transform.position.x, -2.5f, 2.5f);
        Assert.InRange(mony.transform.position.y, -3f, 3.5f);
        DragThief(mony.transform.position);
        // One money is worth 100 coins.
        Assert.Equal(100, Find("Thief").GetComponent<OnmouseDown_Script>().Coin);
        Assert.DoesNotContain(mony, Engine.objects);
        Load("MainMenu");
        Assert.Equal(100, PlayerPrefs.GetInt("HighScoreKey"));
    }

    [Fact]
    public void PoliceCatchThiefThenRestartReloadsLevel()
    {
        Load("Level1");
        DragThief(Find("Police(Clone)").transform.position);
        Play("wait 3");
        Assert.True(Find("PoliceWindow").activeSelf);
        Assert.True(Find("GameOver").activeSelf);
        Play("key Escape");
        Click("Restart");
        Play("wait 3");
        // Index 3 is Level1 again, built fresh.
        Assert.Equal(3, Application.loadedLevel);
        Assert.False(Find("GameOver").activeSelf);
    }

    [Fact]
    public void KeyAfter100SecondsOpensExitThenNextLevel()
    {
        Load("Level1");
        // 99 seconds is 1980 frames; the key must still be hidden, then appear within the next
        // second.
        Play("wait 99");
        Assert.False(Find("Key").activeSelf);
        Play("wait 1");
        Assert.Equal(2, output.ToString().Split("sound KeySound").Length);
        DragThief(Find("Key").transform.position);
        Assert.True(Find("Out").activeSelf);
        Play("wait 6");
        Assert.True(Find("GameWin").activeSelf);
        Click("Next");
        Play("wait 3");
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void EscapePausesResumeGoesOnBackMenuLeaves()
    {
        Load("Level1");
        Play("key Escape");
        // With timeScale 0, each frame adds step times 0 to Time.time, so time stands still.
        float paused = Time.time;
        Play("wait 2");
        Assert.Equal(paused, Time.time);
        Assert.True(Find("Pause").activeSelf);
        Click("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("Pause").activeSelf);
        Play("key Escape");
        Click("BackMenu");
        Play("wait 3");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ButtonTintsAndSendsFunctionToCallOnMouseUp()
    {
        Load("MainMenu");
        var button = Find("Score").GetComponent<Button>();
        var sprite = button.GetComponent<SpriteRenderer>();
        // The button's message is redirected to StartApp with "exit", so Engine.quit proves it was
        // sent on release.
        button.mainObject = Find("StartApp").transform;
        button.functionToCall = "exit";
        Play("mouse 0 0.5");
        Assert.Equal(button.hoverColor, sprite.color);
        Play("down");
        Assert.Equal(button.pressedColor, sprite.color);
        // Moving to (3, 3) leaves the button's 0.5 radius, so its tint returns to normal.
        Play("up", "mouse 3 3");
        Assert.Equal(button.normalColor, sprite.color);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void CaughtThiefCannotTakeKeyAndPoliceCannotCatchThiefWithKey()
    {
        Load("Level1");
        Find("GameControl").GetComponent<GameControl_Script>().timeleft = 100;
        // In the first half, the thief is caught before the key is laid on it, so Out must stay
        // hidden. In the second half, the key is taken before police stand on the thief, so no
        // prison window opens.
        DragThief(Find("Police(Clone)").transform.position);
        Find("Key").transform.position = Find("Thief").transform.position;
        Play("wait 0.1");
        Assert.False(Find("Out").activeSelf);

        Load("Level1");
        Find("GameControl").GetComponent<GameControl_Script>().timeleft = 100;
        DragThief(Find("Key").transform.position);
        Find("Police(Clone)").transform.position = Find("Thief").transform.position;
        Play("wait 2");
        Assert.False(Find("PoliceWindow").activeSelf);
    }

    [Theory]
    [InlineData(500, 500)]
    [InlineData(50, 100)]
    public void BestScoreChangesOnlyWhenCoinsPassIt(int best, int kept)
    {
        // Against a best of 500, 100 coins change nothing; against 50, the best becomes 100.
        PlayerPrefs.SetInt("HighScoreKey", best);
        Load("Level1");
        DragThief(Find("Mony(Clone)").transform.position);
        Load("MainMenu");
        Assert.Equal(kept, PlayerPrefs.GetInt("HighScoreKey"));
    }

    [Fact]
    public void PoliceLeaveTheMoney()
    {
        Load("Level1");
        var mony = Find("Mony(Clone)");
        // Police overlapping the money must not remove it.
        Find("Police(Clone)").transform.position = mony.transform.position;
        Play("wait 0.1");
        Assert.Contains(mony, Engine.objects);
    }
}
