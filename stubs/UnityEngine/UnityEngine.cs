// A plain stand-in for the Unity engine's UnityEngine assembly, which is a whole engine and is not
// rebuilt here: only the members that the scripts in src/ and the example call. Debug writes to
// standard output where the engine would log to its console or draw in its scene view.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get
            {
                return new Vector3(0, 0, 0);
            }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity
        {
            get
            {
                return new Quaternion { w = 1 };
            }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", x, y, z, w);
        }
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

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "DrawLine {0} -> {1} color ({2}, {3}, {4}, {5})", start, end, color.r, color.g, color.b, color.a));
        }
    }
}
