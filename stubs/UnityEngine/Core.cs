// Stand-in for the Unity engine's core types that the game calls: math, time, PlayerPrefs (in
// memory), the console, the application and screen settings, GUI buttons and the attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>
        /// Exact comparison of each part here, whereas Unity's == counts vectors within a tiny
        /// distance of each other as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }

        internal Numerics.Vector3 ToNumerics() { return new Numerics.Vector3(x, y, z); }
        internal static Vector3 From(Numerics.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        Numerics.Quaternion ToNumerics() { return new Numerics.Quaternion(x, y, z, w); }
        static Quaternion From(Numerics.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.ToNumerics() * b.ToNumerics()); }
        public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(Numerics.Vector3.Transform(v.ToNumerics(), q.ToNumerics())); }

        public static Quaternion Inverse(Quaternion q) { return From(Numerics.Quaternion.Inverse(q.ToNumerics())); }

        /// <summary>
        /// The rotation whose forward (z) axis points along forward, with y kept near up.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            Numerics.Vector3 f = Numerics.Vector3.Normalize(forward.ToNumerics());
            Numerics.Vector3 r = Numerics.Vector3.Cross(Numerics.Vector3.UnitY, f);
            r = r == Numerics.Vector3.Zero ? Numerics.Vector3.UnitX : Numerics.Vector3.Normalize(r);
            Numerics.Vector3 u = Numerics.Vector3.Cross(f, r);
            Numerics.Matrix4x4 m = new Numerics.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
            return From(Numerics.Quaternion.CreateFromRotationMatrix(m));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }

        public override string ToString()
        {
            // Names white and red and prints other colours plainly, unlike Unity, which prints
            // every colour as RGBA with three decimals.
            return this.Equals(white) ? "white" : this.Equals(red) ? "red" : string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so values vanish when the process ends, whereas Unity's PlayerPrefs
        /// are saved on the device.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// A fixed identifier, and a reachability that can be set, where Unity reads both from the
        /// build and the device.
        /// </summary>
        public static string identifier = "com.company.game";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }

        public static void LoadLevel(string name)
        {
            Host.LoadScene(name);
        }

        public static string loadedLevelName { get { return Host.activeScene; } }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed height, where Unity reports the real screen's.
        /// </summary>
        public static int height = 1080;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// Excludes max, as Unity's int overload does.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class GUI
    {
        /// <summary>
        /// True in the frame in which the host presses the button with this label.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            // The position is ignored and nothing is drawn or clicked by mouse.
            return Host.pressed == text;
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

    public class Coroutine
    {
    }

    public class AsyncOperation
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
