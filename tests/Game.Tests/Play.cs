using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game's scenes on the stand-in engine as the example does, for the tests.</summary>
static class Play
{
    const int EmptyScene = 99;

    /// <summary>Starts the game afresh at a scene of the example's.</summary>
    public static void Start(int scene, string prefsPath = null)
    {
        Screen.width = 1280;
        Screen.height = 720;
        Application.platform = RuntimePlatform.LinuxPlayer;
        PlayerPrefs.path = prefsPath;
        // Statics that the scripts set and a new process would start without.
        enemylength1.pass = enemylength2.pass = enemylength3.pass = enemylength4.pass = false;
        WeaponLauncher2.miss = false;
        WeaponLauncher2.count = 0;
        Scenes.Register();
        Engine.Register(EmptyScene, () => { });
        Engine.Start(scene);
    }

    /// <summary>Starts an empty scene for the test to fill.</summary>
    public static void Empty() => Start(EmptyScene);

    public static GameObject Make(string name, float x = 0, float z = 0, string tag = "Untagged", float y = 0) =>
        new GameObject(name) { tag = tag, transform = { position = new Vector3(x, y, z) } };

    public static T Add<T>(this GameObject o) where T : Component, new() => o.AddComponent<T>();

    public static GameObject Find(string name) => GameObject.Find(name);

    public static void Frames(int count = 1) => Engine.Frames(count);

    public static void Click(float x, float y)
    {
        Input.Click(x, y);
        Engine.Frame();
    }

    /// <summary>Clicks the centre of the button that the last frame drew under that name.</summary>
    public static void Press(string button)
    {
        Rect r = Engine.Drawn.First(d => d.kind == "button" && d.what == button).rect;
        Click(r.x + r.width / 2, r.y + r.height / 2);
    }

    public static void Key(KeyCode key)
    {
        Input.Press(key);
        Engine.Frame();
    }

    public static bool Shows(string what) => Engine.Drawn.Any(d => d.what == what);

    public static int Count(string what) => Engine.Drawn.Count(d => d.what == what);

    public static bool Heard(string line) => Engine.Events.Contains(line);

    public static void Near(float expected, float actual, float within = 0.01f) => Assert.InRange(actual, expected - within, expected + within);
}
