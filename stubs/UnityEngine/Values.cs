// Stand-in for the Unity engine's value types, written only from what the scripts of src/ call.
using System;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    /// <summary>Holds the angles it was made from.</summary>
    public struct Quaternion {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color {
        public float r, g, b;
        public static Color yellow { get { return new Color { r = 1, g = 0.92f }; } }
        public static Color cyan { get { return new Color { g = 1, b = 1 }; } }
    }

    public static class Mathf {
        /// <summary>1 for zero or more, -1 below zero.</summary>
        public static float Sign(float f) { return f >= 0 ? 1 : -1; }
    }

    public static class Random {
        static System.Random generador = new System.Random(0);
        public static void InitState(int seed) { generador = new System.Random(seed); }
        /// <summary>
        /// Values here lie in [0, 1), while Unity's Random.value can also return 1.
        /// </summary>
        public static float value { get { return (float)generador.NextDouble(); } }
    }
}
