// Stand-in for the game engine (UnityEngine): scene objects and the components the scripts use.
// The frame loop that runs them, Instantiate and Destroy are in Engine.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        internal bool destroyed;

        public virtual string name { get => ownName; set => ownName = value; }

        // A destroyed object compares equal to null, as the scripts expect.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : !(b is null || b.destroyed) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Instantiate((GameObject)original, position, rotation);

        public static void Destroy(Object obj, float delay = 0) => Engine.Destroy(obj, delay);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool live;

        // A live scene object; Engine.Prefab makes one that the scene only holds.
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (live) Engine.MakeLive(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            component.transform = transform ?? (Transform)component;
            components.Add(component);
            if (live && component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        // This object's components first, then its children's, depth first.
        public Component[] GetComponentsInChildren(Type type) =>
            components.Where(type.IsInstanceOfType)
                .Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren(type)))
                .ToArray();

        public void SendMessage(string method) => SendMessage(method, new object[0]);

        public void SendMessage(string method, object value) => SendMessage(method, new[] { value });

        void SendMessage(string method, object[] args)
        {
            if (!Send(method, args)) Engine.Print($"SendMessage {method} has no receiver!");
        }

        // Calls the method of that name, whatever its visibility, on every component, converting the
        // values to its parameter types; tells whether any component had it.
        internal bool Send(string method, params object[] args)
        {
            bool found = false;
            foreach (Component component in components.ToArray())
            {
                MethodInfo receiver = component.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (receiver == null) continue;
                found = true;
                ParameterInfo[] parameters = receiver.GetParameters();
                receiver.Invoke(component, args.Select((value, i) =>
                    Convert.ChangeType(value, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
            }
            return found;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && !o.destroyed);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && !o.destroyed).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Engine.Print(message?.ToString());
    }

    // A child's position is its parent's plus its own local one; rotations are kept as given.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Parent rotation and scale are ignored here, unlike Unity, where a child's world position
        /// turns and scales with its parent.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>
        /// localRotation and rotation are the same field here, while in Unity rotation is the world
        /// rotation, including the parent's.
        /// </summary>
        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                // A null parent throws here, while in Unity it detaches the object to the scene
                // root.
                value.children.Add(this);
                if (!value.gameObject.live && gameObject.live) Engine.Unlive(gameObject);
            }
        }

        public void Rotate(float x, float y, float z) => rotation = Quaternion.Euler(
            rotation.eulerAngles.x + x, rotation.eulerAngles.y + y, rotation.eulerAngles.z + z);
    }

    // A plain perspective view from the camera's position looking along +z.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            Vector3 from = point - transform.position;
            float halfHeight = from.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            return new Vector3(0.5f + from.x / (2 * halfWidth), 0.5f + from.y / (2 * halfHeight), from.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Print($"music {clip?.name} plays on {name}");
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Print($"music stops on {name}");
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(string name) : base(name) { }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }
}
