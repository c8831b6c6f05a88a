// Stand-in for the Unity engine's value types and static services (vectors, time, prefs, levels,
// logging, screen and video). Not the engine: only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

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
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
    }

    public struct Quaternion
    {
        /// <summary>
        /// identity holds no rotation values in this stub, unlike Unity, whose identity quaternion
        /// has w set to 1.
        /// </summary>
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black => new Color { a = 1 };
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;
        /// <summary>Halves go to the even number, as the engine's does.</summary>
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
    }

    /// <summary>
    /// Range throws when min is greater than max, as System.Random.Next does, unlike Unity, which
    /// returns a value between them without throwing.
    /// </summary>
    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// deltaTime and time are writable fields here, unlike Unity, where both are read-only
    /// properties the engine advances.
    /// </summary>
    public static class Time
    {
        /// <summary>The frame's time times timeScale.</summary>
        public static float deltaTime;
        public static float timeScale = 1;
        /// <summary>Scaled time since the start, which Invoke and WaitForSeconds count.</summary>
        public static float time;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone;
    }

    public static class Application
    {
        public static int loadedLevel;

        public static void LoadLevel(string name) => Engine.RequestLoad(name, false);
        public static void LoadLevel(int index) => Engine.RequestLoad(Engine.Levels[index].name, false);
        public static AsyncOperation LoadLevelAdditiveAsync(string name) => Engine.RequestLoad(name, true);
    }

    /// <summary>Kept across runs of the game in one plain file of key, tab, value lines.</summary>
    public class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        static void Set(string key, IConvertible value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
            // Every set rewrites the whole file at once, unlike Unity, which keeps changes in
            // memory until PlayerPrefs.Save or the application quits.
            File.WriteAllLines(path, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(path);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    /// <summary>No device here: a movie is only logged.</summary>
    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) =>
            Debug.Log("video: " + path + " plays full screen (" + controlMode + ")");
    }
}
