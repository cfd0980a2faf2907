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

    // A fresh start at a scene, with no saved progress, writing into this test's output.
    void Start(int scene)
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Program.Start(scene);
    }

    static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    static GameObject Live(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    int Lines(string text) => output.ToString().Split('\n').Count(l => l.StartsWith(text));

    [Fact]
    public void SplashFadesTheLogoInThenOpensTheMenu()
    {
        Start(0);
        Run("wait 1");
        Assert.InRange(Live("Logo").GetComponent<Image>().color.a, 0.45f, 0.55f);
        Assert.Equal("Splash", Scene);
        Run("wait 2.1");
        Assert.Equal("Menu", Scene);
    }
}
