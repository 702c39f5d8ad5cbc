// Stand-in for the Unity engine's values and services: vectors, log, screen (720x1280), frame time, input, saved prefs.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public static Vector3 zero => new Vector3(0, 0, 0);

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    /// <summary>
    /// A zero vector gives NaN components in this stub. Unity's normalized returns the zero vector
    /// for a vector that short.
    /// </summary>
    public Vector3 normalized => this * (1f / magnitude);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Screen
{
    public static int width = 720, height = 1280;
}

public static class Time
{
    /// <summary>
    /// This stub fixes the value at 1/30 second. In Unity it is the measured duration of the last
    /// frame.
    /// </summary>
    public static float deltaTime = 1f / 30;
    internal static float time;
    internal static List<(float at, Action act)> timers = new List<(float at, Action act)>();

    internal static void After(float delay, Action act) => timers.Add((time + delay, act));
}

public enum KeyCode { F, G, U }

public static class Input
{
    internal static KeyCode? key;
    internal static bool mouse, mouseDown;
    public static Vector3 mousePosition;

    public static bool GetKeyDown(KeyCode k) => key == k;
    public static bool GetMouseButton(int button) => mouse;
    public static bool GetMouseButtonDown(int button) => mouseDown;
}

public static class PlayerPrefs
{
    private const string file = "PlayerPrefs.json";
    private static Dictionary<string, int> data;

    internal static void Load()
    {
        data = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, int>>(File.ReadAllText(file)) : new Dictionary<string, int>();
    }

    public static bool HasKey(string key) => data.ContainsKey(key);
    public static int GetInt(string key, int defaultValue = 0) => data.TryGetValue(key, out int v) ? v : defaultValue;

    public static void SetInt(string key, int value)
    {
        data[key] = value;
        File.WriteAllText(file, JsonConvert.SerializeObject(data));
    }
}
