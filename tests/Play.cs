using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a scene as the player does, with the engine's static state made new, and gives
/// input through the player's own commands.
/// </summary>
public abstract class Play : IDisposable
{
    protected Play()
    {
        Engine.output = line => { };
        Engine.log.Clear();
        Engine.draws.Clear();
        Engine.quit = false;
        Engine.pending = null;
        Engine.mouse = Vector3.zero;
        Engine.mouseDown = false;
        Engine.keys.Clear();
        Engine.touches = new Touch[0];
        PlayerPrefs.file = null;
        PlayerPrefs.strings.Clear();
        PlayerPrefs.ints.Clear();
        Time.timeScale = 1;
        id_plugin.signed_in = null;
        id_plugin.best_scores.Clear();
        UnityEngine.Random.InitState(7);
    }

    // A script that failed on the way, or a message that found no receiver, broke the job.
    public void Dispose() => Assert.DoesNotContain(Engine.log, line => line.StartsWith("error in") || line.EndsWith("has no receiver!"));

    protected static void Start(string scene) => Program.Start(scene, "player");

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Command(command);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    protected static object Field(object o, string name) =>
        o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);

    protected static string Scene => Application.loadedLevelName;

    protected static int Drawn(string texture) => Engine.draws.Count(d => d.texture == texture);

    protected static bool Label(string text) => Engine.draws.Any(d => d.text == text);

    protected static bool Printed(string line) => Engine.log.Contains(line);

    // Clicks the middle of a button's rect, as a user would.
    protected static void ClickOn(string name) => Do($"click {Middle(name)}");

    // Taps the middle of a button on a touch device, which also reports the tap as a mouse press.
    protected static void TapOn(string name)
    {
        string middle = Middle(name);
        Engine.mouseDown = true;
        Do($"mouse {middle}", $"touch {middle} began");
    }

    static string Middle(string name)
    {
        Component button = Find(name).GetComponentsInChildren(typeof(MonoBehaviour)).First(b => b.GetType().GetField("x") != null);
        float x = (float)Field(button, "x") + (float)Field(button, "width") / 2;
        float y = (float)Field(button, "y") + (float)Field(button, "height") / 2;
        return FormattableString.Invariant($"{x} {y}");
    }

    // A level after its first serve: the paddle under the mouse at the field's centre, the ball
    // waiting on it.
    protected static controller_s Serve(string scene = "scene0")
    {
        Start(scene);
        Do("mouse 500 300", "run 101");
        return Get<controller_s>("controller");
    }

    // Launches the served ball and runs until it moves.
    protected static ball_s Launch()
    {
        Do("run 5");
        ClickOn("button_ball_start(Clone)");
        Do("run 30");
        return Get<ball_s>("ball(Clone)");
    }

    protected static void Place(string name, float x, float y) => Find(name).transform.position = new Vector3(x, y, 0);
}
