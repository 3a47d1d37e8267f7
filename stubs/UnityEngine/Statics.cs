// Stand-in for the game engine (UnityEngine): the static services the scripts call. Input, screen
// and scene state are set by the frame loop in Engine.cs and by whoever drives it.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1000, height = 600;
        public static bool fullScreen;
        public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
            Engine.Print($"resolution {width}x{height} {(fullscreen ? "fullscreen" : "window")}");
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsWebPlayer;
        public static int targetFrameRate;

        public static string loadedLevelName => Engine.scene;

        public static int loadedLevel => System.Array.IndexOf(Engine.scenes, Engine.scene);

        public static void LoadLevel(string name) => Engine.pending = name;

        public static void LoadLevel(int index) => Engine.pending = Engine.scenes[index];

        public static void OpenURL(string url) => Engine.Print("open " + url);

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }
    }

    public static class Input
    {
        // Counted from the bottom left, as the engine reports it.
        public static Vector3 mousePosition => Engine.mouse;

        public static bool GetMouseButton(int button) => button == 0 && Engine.mouseDown;

        /// <summary>
        /// True on every frame that button 0 is held in this stub, unlike Unity, where
        /// GetMouseButtonDown is true only in the frame the button goes down.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;

        public static bool GetKeyDown(string name) => Engine.keys.Contains(name);

        public static bool GetKeyDown(KeyCode key) =>
            GetKeyDown(key == KeyCode.LeftArrow ? "left" : key == KeyCode.RightArrow ? "right" : "return");

        public static Touch[] touches => Engine.touches.ToArray();

        public static int touchCount => Engine.touches.Length;

        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    // String and int values are kept apart; a missing key reads "" or 0. With a file set, every
    // change is written to it.
    public static class PlayerPrefs
    {
        public static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        public static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static string file;

        public static string GetString(string key) => strings.TryGetValue(key, out string value) ? value : "";

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetString(string key, string value) { strings[key] = value; Save(); }

        public static void SetInt(string key, int value) { ints[key] = value; Save(); }

        public static void Open(string path)
        {
            file = path;
            if (!File.Exists(path)) return;
            foreach (string[] row in File.ReadAllLines(path).Select(line => line.Split('\t')))
                if (row[0] == "int") ints[row[1]] = int.Parse(row[2]);
                else strings[row[1]] = row[2];
        }

        static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, strings.Select(p => $"string\t{p.Key}\t{p.Value}")
                .Concat(ints.Select(p => $"int\t{p.Key}\t{p.Value}")));
        }
    }

    public class GUIStyle { }

    public static class GUI
    {
        public static int depth;
        public static Color color = new Color(1, 1, 1, 1);
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawTexture(Rect position, Texture image) => Engine.Draw(image?.name, null, position);

        /// <summary>
        /// The style is ignored in this stub, unlike Unity, where it sets the font and look of the
        /// label.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => Engine.Draw(null, text, position);
    }

    public static class GUIUtility
    {
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
        {
            Matrix4x4 m = GUI.matrix;
            GUI.matrix = new Matrix4x4
            {
                m00 = m.m00 * scale.x, m11 = m.m11 * scale.y,
                m03 = pivot.x + scale.x * (m.m03 - pivot.x), m13 = pivot.y + scale.y * (m.m13 - pivot.y)
            };
        }

        // Rotation is not shown by this stand-in, which draws nothing.
        public static void RotateAroundPivot(float angle, Vector2 pivot) { }
    }
}
