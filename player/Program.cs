// The start: plays the engine's part with the stand-in in stubs/. It builds the scenes, runs the
// frames, takes typed commands for input and prints what the game shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // IndexOf gives -1 when there is no --user flag, and the next two lines read that as "no
        // user".
        int user = Array.IndexOf(args, "--user");
        // The scene is the first argument that is neither the flag nor the word after it. So
        // "--user bob scene3" picks "scene3", and no arguments at all pick "splash".
        string scene = args.Where((arg, i) => user < 0 || i != user && i != user + 1).FirstOrDefault() ?? "splash";
        PlayerPrefs.Open("playerprefs.txt");
        // Without --user, the name "player" is passed on to Scenes.Register.
        Start(scene, user < 0 ? "player" : args[user + 1]);
        // The loop also ends when typed input runs out (ReadLine gives null) or on "quit".
        while (!Engine.quit)
        {
            Console.Write("> ");
            string line = Console.ReadLine();
            if (line == null || line.Trim() == "quit") break;
            Command(line);
        }
        return 0;
    }

    public static void Start(string scene, string user)
    {
        // Register must come first because it sets Engine.scenes and Engine.build. Engine.Load
        // checks the name against the first and calls the second.
        Scenes.Register(user);
        Engine.Load(scene);
    }

    // One typed command; positions are pixels from the top left, as the GUI draws.
    public static void Command(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        // The invariant culture makes "1.5" parse the same whatever the machine's locale.
        float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
        switch (word[0])
        {
            case "run":
                // Runs up to N frames and stops early once the game sets Engine.quit.
                for (int n = int.Parse(word[1]); n > 0 && !Engine.quit; n--) Engine.Frame();
                break;
            case "mouse":
                // Input counts y from the bottom, so the typed GUI y is flipped: with a height of
                // 600, "mouse 100 50" sets (100, 550).
                Engine.mouse = new Vector3(Number(1), Screen.height - Number(2), 0);
                break;
            case "click":
                Engine.mouse = new Vector3(Number(1), Screen.height - Number(2), 0);
                // The engine clears mouseDown, keys and touches at the end of each frame, so a
                // click, key or touch lasts exactly the one frame run here.
                Engine.mouseDown = true;
                Engine.Frame();
                break;
            case "key":
                Engine.keys.Add(word[1]);
                Engine.Frame();
                break;
            case "touch":
                // Any phase word other than "began" or "moved" counts as ended.
                Engine.touches = new[] { new Touch {
                    position = new Vector2(Number(1), Screen.height - Number(2)),
                    phase = word[3] == "began" ? TouchPhase.Began : word[3] == "moved" ? TouchPhase.Moved : TouchPhase.Ended } };
                Engine.Frame();
                break;
            case "load":
                Application.LoadLevel(word[1]);
                Engine.Frame();
                break;
            case "show":
                // Prints the draws recorded by the last frame, already ordered back to front.
                foreach (Draw draw in Engine.draws) Engine.Print(draw.ToString());
                break;
            case "objects":
                foreach (GameObject o in Engine.objects) Engine.Print($"{o.name} [{o.tag}] {o.transform.position}");
                break;
            case "prefs":
                foreach (var pref in PlayerPrefs.strings) Engine.Print($"{pref.Key} = \"{pref.Value}\"");
                foreach (var pref in PlayerPrefs.ints) Engine.Print($"{pref.Key} = {pref.Value}");
                break;
            default:
                Engine.Print("commands: run N, mouse X Y, click X Y, key K, touch X Y began|moved|ended, load SCENE, show, objects, prefs, quit");
                break;
        }
    }
}
