// Stand-in for the Unity engine: value types and static services (vectors, rotation about z only, colours,
// maths, random numbers, time, keyboard input, PlayerPrefs, logging, scene loading).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up => new Vector2(0, 1);
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 diff = target - current;
            float distance = diff.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + diff * (maxDistanceDelta / distance);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3(0, 0, 0);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    // 2D のゲームなので z 軸まわりの回転だけを持つ
    public struct Quaternion
    {
        float angle;
        /// <summary>
        /// Only z is kept; x and y are ignored, unlike Unity, which combines rotations about all
        /// three axes.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angle = z };
        public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
            => Euler(0, 0, (MathF.Atan2(toDirection.y, toDirection.x) - MathF.Atan2(fromDirection.y, fromDirection.x)) * 180 / MathF.PI);

        public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(0, 0, a.angle + b.angle);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float r = q.angle * MathF.PI / 180;
            return new Vector3(v.x * MathF.Cos(r) - v.y * MathF.Sin(r), v.x * MathF.Sin(r) + v.y * MathF.Cos(r), v.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
        public static Color operator -(Color x, Color y) => new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
        public static Color operator *(Color x, float d) => new Color(x.r * d, x.g * d, x.b * d, x.a * d);
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
        public static float Abs(float f) => MathF.Abs(f);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => minInclusive >= maxExclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
        /// <summary>
        /// NextDouble never reaches 1, so the maximum is never returned, unlike Unity, where it is
        /// inclusive.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Time
    {
        const float Frame = 1f / 60;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        internal static double now, fixedNow;
        static float frameDelta;
        static bool inFixed;
        public static float time => (float)now;
        public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta;
        /// <summary>
        /// Always 1/60 here, unlike Unity, which gives the real time since the last frame.
        /// </summary>
        public static float unscaledDeltaTime => Frame;

        internal static void BeginFrame()
        {
            frameDelta = Frame * timeScale;
            now += frameDelta;
        }

        // 拡大縮小された時間で 0.02 秒ごとに FixedUpdate
        internal static bool FixedStep()
        {
            if (fixedNow + fixedDeltaTime > now + 1e-9) return false;
            fixedNow += fixedDeltaTime;
            inFixed = true;
            return true;
        }

        internal static void EndFixed() => inFixed = false;

        internal static void Reset()
        {
            timeScale = 1;
            now = fixedNow = 0;
            frameDelta = 0;
        }
    }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        /// <summary>
        /// An unknown key name gives false here, unlike Unity, which throws.
        /// </summary>
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyUp(string name) => up.Contains(name);
    }

    // メモリ上に持ち、Save で作業フォルダの PlayerPrefs.txt に書く（最初に使うときに読む）
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values => values ??= Load();

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (!File.Exists(FileName)) return loaded;
            foreach (string line in File.ReadAllLines(FileName))
            {
                string[] part = line.Split('\t', 3);
                if (part.Length < 3) continue;
                loaded[part[0]] = part[1] == "i" ? int.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
            }
            return loaded;
        }

        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
        internal static void Clear() => values = new Dictionary<string, object>();

        public static void Save()
        {
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "i" : "s";
                lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FileName, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
            // Also records the message in Engine.Errors, which Unity does not do.
            Engine.Errors.Add(message.ToString());
        }

        internal static void LogException(Exception exception) => LogError(exception);
    }

    public static class Application
    {
        /// <summary>
        /// Setting this has no effect here, since Time fixes each frame at 1/60 s.
        /// </summary>
        public static int targetFrameRate;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Unity と同じくフレームの終わりに読み込む
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
