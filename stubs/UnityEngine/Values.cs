// Stand-in for the game engine (UnityEngine): value types, math and attributes that the scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    // A rotation kept as its Euler angles, which is all the scripts read back.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// The angles are stored exactly as given, with no wrapping, unlike Unity, whose
        /// eulerAngles reads each angle back within 0 to 360.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

        public static Quaternion identity => Euler(0, 0, 0);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax) => new Rect(xmin, ymin, xmax - xmin, ymax - ymin);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    // Only scale and translation on screen, which is what the scripts' GUI matrices hold.
    public struct Matrix4x4
    {
        public float m00, m11, m03, m13;

        public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1 };
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI * 2 / 360);

        public static float Abs(float f) => Math.Abs(f);

        public static float Cos(float f) => (float)Math.Cos(f);

        public static float Sin(float f) => (float)Math.Sin(f);

        public static float Ceil(float f) => (float)Math.Ceiling(f);

        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        static System.Random source = new System.Random();

        public static float value => (float)source.NextDouble();

        public static void InitState(int seed) => source = new System.Random(seed);
    }

    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer }

    public enum TouchPhase { Began, Moved, Ended }

    public enum KeyCode { LeftArrow, RightArrow, Return }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}
