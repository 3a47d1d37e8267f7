// Stand-in for the game engine's player loop: the scene's live objects, input, the frame with its
// Start, FixedUpdate, Update and OnGUI calls, Instantiate, Destroy and scene loading. Nothing is
// rendered: each frame's GUI draws are recorded in order, and what a user must notice is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Draw
    {
        public int depth;
        public string texture, text;
        public Rect rect;
        public float alpha;

        public override string ToString() => texture != null
            ? $"texture {texture} {rect} alpha {alpha.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)}"
            : $"label \"{text.Replace("\n", "\\n")}\" {rect}";
    }

    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        static List<Draw> drawing = new List<Draw>();
        static float time;

        // The scenes in build order, and the code that builds one by name.
        public static string[] scenes = new string[0];
        public static Action<string> build;
        public static string scene, pending;

        // Last frame's draws, back to front, and every line printed.
        public static List<Draw> draws = new List<Draw>();
        public static readonly List<string> log = new List<string>();
        public static Action<string> output = Console.WriteLine;
        public static bool quit;

        // Input for the next frame; the button, keys and touches last one frame.
        public static Vector3 mouse;
        public static bool mouseDown;
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static Touch[] touches = new Touch[0];

        public static void Print(string line)
        {
            log.Add(line);
            output(line);
        }

        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (!behaviour.started && !behaviour.destroyed)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            // FixedUpdate runs once per frame whatever the frame time, and is skipped while
            // timeScale is 0. Unity runs it zero or more times a frame on its fixed time step.
            if (Time.timeScale > 0) CallAll("FixedUpdate");
            CallAll("Update");
            drawing = new List<Draw>();
            // OnGUI is called once per frame here; Unity calls it once for each GUI event, several
            // times a frame.
            foreach (MonoBehaviour behaviour in Started())
            {
                GUI.depth = 0;
                GUI.color = new Color(1, 1, 1, 1);
                GUI.matrix = Matrix4x4.identity;
                Call(behaviour, "OnGUI");
            }
            draws = drawing.OrderByDescending(d => d.depth).ToList();
            time += Time.deltaTime * Time.timeScale;
            foreach (var due in destroys.Where(d => d.due <= time).ToList())
            {
                destroys.Remove(due);
                DestroyNow(due.target);
            }
            mouseDown = false;
            keys.Clear();
            touches = new Touch[0];
            if (pending != null) Load(pending);
        }

        // Every scene object goes, then the builder makes the new scene; timeScale carries over.
        public static void Load(string name)
        {
            pending = null;
            if (!scenes.Contains(name))
            {
                Print("no scene " + name);
                return;
            }
            foreach (GameObject o in objects.ToArray()) DestroyNow(o);
            destroys.Clear();
            scene = name;
            Print("scene " + name + " loaded");
            build(name);
        }

        internal static void Draw(string texture, string text, Rect rect)
        {
            // A mirrored rect (negative scale) is shown as the area it covers.
            Matrix4x4 m = GUI.matrix;
            float x = rect.x * m.m00 + m.m03, width = rect.width * m.m00;
            drawing.Add(new Draw
            {
                depth = GUI.depth, texture = texture, text = text, alpha = GUI.color.a,
                rect = new Rect(Math.Min(x, x + width), rect.y * m.m11 + m.m13, Math.Abs(width), rect.height * m.m11)
            });
        }

        static IEnumerable<MonoBehaviour> Started() => behaviours.ToArray().Where(b => b.started && !b.destroyed);

        static void CallAll(string method)
        {
            foreach (MonoBehaviour behaviour in Started()) Call(behaviour, method);
        }

        // An error in one script is printed, and the frame goes on, as in the engine.
        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo m = behaviour.GetType().GetMethod(method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m == null || behaviour.destroyed) return;
            try
            {
                m.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Exception cause = e.GetBaseException();
                Print($"error in {behaviour.GetType().Name}.{method}: {cause.GetType().Name}: {cause.Message}");
            }
        }

        internal static void Destroy(Object target, float delay) => destroys.Add((target, time + delay));

        static void DestroyNow(Object target)
        {
            target.destroyed = true;
            if (target is Component component)
            {
                component.gameObject.components.Remove(component);
                behaviours.Remove(component as MonoBehaviour);
            }
            if (!(target is GameObject o)) return;
            objects.Remove(o);
            o.transform.parent?.children.Remove(o.transform);
            foreach (Component c in o.components)
            {
                c.destroyed = true;
                behaviours.Remove(c as MonoBehaviour);
            }
            foreach (Transform child in o.transform.children.ToArray()) DestroyNow(child.gameObject);
        }

        internal static void MakeLive(GameObject o)
        {
            o.live = true;
            objects.Add(o);
            behaviours.AddRange(o.components.OfType<MonoBehaviour>());
            foreach (Transform child in o.transform.children) MakeLive(child.gameObject);
        }

        internal static void Unlive(GameObject o)
        {
            o.live = false;
            objects.Remove(o);
            behaviours.RemoveAll(b => b.gameObject == o);
        }

        // Copies the whole hierarchy with a copy of each component; fields that point into the
        // original point at the copies.
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Copy(original, copies);
            copy.name = original.name + "(Clone)";
            // Only public, writable fields declared below MonoBehaviour are set on the clones.
            // Other fields keep the values the parameterless constructor gives, whereas Unity also
            // copies private fields marked SerializeField.
            foreach (var pair in copies.Where(p => p.Key is Component).ToList())
                for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        if (!field.IsInitOnly) field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // No Awake or OnEnable runs here, unlike Unity, which calls Awake during Instantiate.
            // The copy's Start waits for the next Frame.
            MakeLive(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> copies)
        {
            var copy = new GameObject(original.name, false) { tag = original.tag };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                var component = (Component)Activator.CreateInstance(c.GetType());
                copy.Add(component);
                copies[c] = component;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> copies)
        {
            if (value == null) return null;
            if (copies.TryGetValue(value, out object copy)) return copy;
            if (!(value is Array array)) return value;
            var remapped = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++) remapped.SetValue(Remap(array.GetValue(i), copies), i);
            return remapped;
        }
    }
}
