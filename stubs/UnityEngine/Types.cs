// Stands in for the engine: its value types, randomness, logging, input, waits, JSON and the
// inspector's attributes. Not the engine itself.
using System;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            // Components print unrounded here, whereas Unity formats each one to a fixed number of
            // decimals.
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        /// <summary>
        /// Touching edges count as intersecting.
        /// </summary>
        public bool Intersects(Bounds other)
        {
            Vector3 gap = center - other.center;
            return Math.Abs(gap.x) <= (size.x + other.size.x) / 2f
                && Math.Abs(gap.y) <= (size.y + other.size.y) / 2f
                && Math.Abs(gap.z) <= (size.z + other.size.z) / 2f;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// The top is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        /// <summary>
        /// The key the host has pressed this frame; none unless it says so.
        /// </summary>
        public static KeyCode KeyDown = KeyCode.None;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyDown;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // Private fields marked SerializeField keep their defaults here, unlike Unity's
            // JsonUtility, which fills them; public properties, which Unity skips, are filled
            // here.
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName;
    }

    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here, while Unity keeps it in a public header field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }
}
