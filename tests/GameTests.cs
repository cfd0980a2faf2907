/*
 * Drives the game as the console host does, through Program.Start and Program.Command, and checks
 * scene names, live objects, saved preferences and the console lines the run writes. Scene indexes
 * follow Program's build list, so 1 is Menu, 3 is Scene1, 6 is Scene4 and 14 is Settings. Timings
 * count frames of 0.02 seconds: each input command runs one frame, and wait adds whole frames.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: the tests of this one class run one at a time.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    // A fresh start at a scene, with no saved progress and an empty output.
    void Start(int scene)
    {
        // Saved progress would otherwise carry over between tests, as PlayerPrefs is static.
        PlayerPrefs.DeleteAll();
        output.GetStringBuilder().Clear();
        // Routed before the boot so the first Loaded scene line is captured; a restart of Scene4
        // then shows as a second such line.
        Console.SetOut(output);
        Program.Start(scene);
    }

    static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Searches all registered objects, inactive ones too, unlike GameObject.Find, and gives null
    /// once an object is destroyed.
    /// </summary>
    static GameObject Live(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    static int Count(string name) => Engine.objects.Count(o => o.name == name);

    // The time scale, whether the overlay is shown and whether the pause button is.
    static (float, bool, bool) Overlay(string name) => (Time.timeScale, Live(name).activeSelf, Live("PauseButton").activeSelf);

    static (bool, bool) Shock() => (Live("Shock").GetComponent<SpriteRenderer>().enabled, Live("Shock").GetComponent<BoxCollider2D>().enabled);

    /// <summary>
    /// A prefix match, so a trailing carriage return on Windows does not matter.
    /// </summary>
    int Lines(string text) => output.ToString().Split('\n').Count(l => l.StartsWith(text));

    [Fact]
    public void SplashFadesTheLogoInThenOpensTheMenu()
    {
        Start(0);
        // After 50 frames the logo is expected to be about half faded in.
        Run("wait 1");
        Assert.InRange(Live("Logo").GetComponent<Image>().color.a, 0.45f, 0.55f);
        Assert.Equal("Splash", Scene);
        Run("wait 2.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void MainMenuOpensEachScreenAndQuitsOnTheSecondEscape()
    {
        foreach (var (button, scene) in new[] { ("Play", "LevelSelection"), ("Setting", "Settings"), ("Credits", "Credits") })
        {
            Start(1);
            Run("click Menu " + button);
            Assert.Equal(scene, Scene);
        }
        Start(1);
        Run("click Menu FB", "click Menu onclick", "key Escape");
        Assert.Equal(1, Lines("OpenURL https://www.facebook.com/"));
        Assert.Equal(1, Lines("PlayOneShot click"));
        Assert.False(Engine.quit);
        // The first Escape must not quit; the second must.
        Run("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MusicSurvivesItsOwnScenesOnly()
    {
        Start(1);
        Run("click Menu Play", "click LevelSelection OnExit", "click Menu Setting");
        Assert.Equal(1, Count("MenuSound"));
        Run("click Settings OnMenu", "click Menu Play", "click LevelSelection OnClick1", "wait 0.02");
        Assert.Null(Live("MenuSound"));
        Run("touch Flag", "wait 0.02");
        Assert.Equal("Scene2", Scene);
        Assert.Equal(1, Count("LevelMusic"));
        Run("click Game OnExit", "wait 0.02");
        Assert.Null(Live("LevelMusic"));
    }

    [Fact]
    public void LevelSelectionUnlocksUpToTheSavedLevel()
    {
        Start(2);
        PlayerPrefs.SetInt("NextLevel", 4);
        // Set after the scene loads but before its first frame, which is where Start methods run.
        Run("wait 0.02");
        for (int i = 1; i <= 9; i++)
        {
            // NextLevel 4 opens Level2 to Level4 and the three sticks before them; the rest stay
            // locked.
            Assert.Equal(i <= 3, Live("Level" + (i + 1)).GetComponent<Button>().interactable);
            Assert.Equal(i <= 3 ? "unlocked" : "locked", Live("Stick" + i).GetComponent<SpriteRenderer>().sprite.name);
        }
        Run("key Space");
        Assert.Equal(0, PlayerPrefs.GetInt("NextLevel"));
        Run("click LevelSelection OnClick7");
        Assert.Equal("Scene7", Scene);
        Start(2);
        Run("click LevelSelection OnExit");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void StrokesDrawLinesInWorldUnits()
    {
        Start(6);
        // At 48 pixels a unit from the screen centre, with the camera over the bike at x -2, (400,
        // 240) is (-2, 0), (448, 240) is (-1, 0) and (448, 288) is (-1, 1); the point at 450 is
        // not expected among the points.
        Run("wait 0.02", "mouse 400 240", "down", "mouse 448 240", "mouse 450 240", "mouse 448 288", "up");
        var line = Live("Line(Clone)");
        Assert.Equal(new[] { new Vector2(-2, 0), new Vector2(-1, 0), new Vector2(-1, 1) }, line.GetComponent<EdgeCollider2D>().points);
        Assert.Equal(3, line.GetComponent<LineRenderer>().positionCount);
        // A stroke made while paused is expected to add no line.
        Run("down", "mouse 400 300", "up", "click Game Pause", "down", "up");
        Assert.Equal(2, Count("Line(Clone)"));
    }

    [Fact]
    public void CameraFollowsTheBikeAndAFallRestarts()
    {
        Start(6);
        // The push frame and 25 wait frames run at velocity 5, moving 0.1 each: 26 times 0.1 is
        // 2.6, so x goes from -2 to 0.6, and the second push stops the bike.
        Run("push 5 0", "wait 0.5", "push 0 0");
        Assert.Equal(0.6f, Live("Bike").transform.position.x, 3);
        Assert.Equal(0.6f, Live("Main Camera").transform.position.x, 3);
        Run("push 0 -20", "wait 0.4");
        // Two Loaded lines: one from the boot and one from the restart after the fall.
        Assert.Equal(2, Lines("Loaded scene Scene4"));
    }

    [Fact]
    public void PauseMenuStopsTimeAndLeaves()
    {
        Start(6);
        Run("wait 0.02", "click Game Pause");
        Assert.Equal((0f, true, false), Overlay("PausePanel"));
        Run("click Game resume");
        Assert.Equal((1f, false, true), Overlay("PausePanel"));
        Run("click Game OnRestart");
        Assert.Equal(2, Lines("Loaded scene Scene4"));
        foreach (var button in new[] { "menu", "OnExit" })
        {
            Start(6);
            Run("click Game " + button);
            Assert.Equal("LevelSelection", Scene);
        }
    }

    [Fact]
    public void ClearingALevelSavesProgressOnlyForward()
    {
        foreach (var (saved, kept) in new[] { (0, 2), (3, 3) })
        {
            Start(3);
            PlayerPrefs.SetInt("NextLevel", saved);
            Run("wait 0.02", "touch Flag");
            // Clearing Scene1 saves 2 over a saved 0 but leaves a saved 3 as it is.
            Assert.Equal(kept, PlayerPrefs.GetInt("NextLevel"));
            Assert.Equal("Scene2", Scene);
        }
    }

    [Fact]
    public void CrashesDestroyTheBikeAndRestart()
    {
        Start(6);
        Run("wait 0.02");
        Assert.Equal(0, Live("LeftWheel").transform.rotation.eulerAngles.z);
        Run("down", "up");
        Assert.NotEqual(0, Live("LeftWheel").transform.rotation.eulerAngles.z);
        Run("touch Spike");
        Assert.Equal(new Vector3(-2, 4, 0), Live("Debris(Clone)").transform.position);
        Assert.Null(Live("Bike"));
        // 59 frames after the touch's own frame the level is still there, and the next frame
        // reloads it.
        Run("wait 1.18");
        Assert.Equal(1, Lines("Loaded scene Scene4"));
        Run("wait 0.02");
        Assert.Equal(2, Lines("Loaded scene Scene4"));
        Assert.Equal(1, Lines("PlayOneShot crash"));
        // A script touching the destroyed bike's transform would print an
        // InvalidOperationException message containing destroyed.
        Assert.DoesNotContain("destroyed", output.ToString());

        Start(6);
        // The bike is expected to last until the 0.98-second wait ends and to be gone one frame
        // later.
        Run("wait 1.2", "push 20 0", "wait 0.3", "push 0 0", "wait 0.98");
        Assert.NotNull(Live("Bike"));
        Run("wait 0.02");
        Assert.Null(Live("Bike"));

        Start(6);
        Run("push 50 0", "wait 0.6");
        Assert.Equal(2, Lines("Loaded scene Scene4"));
    }

    [Fact]
    public void TutorialPausesItsLevelsUntilDismissed()
    {
        Start(3);
        Run("wait 0.02");
        Assert.Equal((0f, true, false), Overlay("TutorialTile"));
        Run("click Tutorial clickedoff");
        Assert.Equal((1f, false, true), Overlay("TutorialTile"));
        Start(3);
        Run("wait 0.02", "click Game OnExit", "click LevelSelection OnClick4", "wait 0.02");
        // Scene4 has no tutorial, so time runs and the pause button shows.
        Assert.Equal((1f, true), (Time.timeScale, Live("PauseButton").activeSelf));
    }

    [Fact]
    public void SceneryTurnsAndFloatsBackAndForth()
    {
        Start(6);
        Run("wait 1");
        // After 50 frames the square has turned 5 degrees one way and the rectangle 5 degrees the
        // other.
        Assert.Equal(5, Live("Square").transform.rotation.eulerAngles.z, 3);
        Assert.Equal(-5, Live("Rectangle").transform.rotation.eulerAngles.z, 3);
        Assert.Equal(7, Live("FloatingRect").transform.position.x, 3);
        Run("wait 1");
        Assert.Equal(7, Live("FloatingRect").transform.position.x, 1);
    }

    [Fact]
    public void SettingsShockBlinksAndMusicToggles()
    {
        // The shock is expected to be shown at 1.9 seconds, hidden at 2.1 and shown again at 4.1.
        Start(14);
        Run("wait 1.9");
        Assert.Equal((true, true), Shock());
        Run("wait 0.2");
        Assert.Equal((false, false), Shock());
        Run("wait 2");
        Assert.Equal((true, true), Shock());
        Run("click Settings ontogglemusic");
        Assert.True(Live("MenuSound").GetComponent<AudioSource>().mute);
        Run("click Settings ontogglemusic", "click Settings onrate", "click Settings OnMenu");
        Assert.False(Live("MenuSound").GetComponent<AudioSource>().mute);
        // A prefix match only: the id after it is not checked.
        Assert.Equal(1, Lines("OpenURL https://play.google.com/store/apps/details?id="));
        Assert.Equal("Menu", Scene);
    }
}
