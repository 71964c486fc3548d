// Stand-in for Unity's values, settings, input, sound and art (blank placeholders with names).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine;

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 zero
    {
        get { return new Vector2(0f, 0f); }
    }

    public static Vector2 down
    {
        get { return new Vector2(0f, -1f); }
    }

    public static Vector2 operator +(Vector2 a, Vector2 b)
    {
        return new Vector2(a.x + b.x, a.y + b.y);
    }

    public static Vector2 operator -(Vector2 a, Vector2 b)
    {
        return new Vector2(a.x - b.x, a.y - b.y);
    }

    public static Vector2 operator *(Vector2 a, float d)
    {
        return new Vector2(a.x * d, a.y * d);
    }

    public static implicit operator Vector3(Vector2 v)
    {
        return new Vector3(v.x, v.y, 0f);
    }

    public static implicit operator Vector2(Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }

    public override string ToString()
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", x, y);
    }
}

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
        get { return new Vector3(0f, 0f, 0f); }
    }

    public static Vector3 one
    {
        get { return new Vector3(1f, 1f, 1f); }
    }

    public static Vector3 forward
    {
        get { return new Vector3(0f, 0f, 1f); }
    }

    public float magnitude
    {
        get { return (float)Math.Sqrt(x * x + y * y + z * z); }
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 operator *(Vector3 a, float d)
    {
        return new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static Vector3 Scale(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return a + (b - a) * Math.Clamp(t, 0f, 1f);
    }
}

// Only the identity rotation is used.
public struct Quaternion
{
    public static Quaternion identity
    {
        get { return new Quaternion(); }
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

public struct Ray
{
    public Vector3 origin;
    public Vector3 direction;
}

public static class Mathf
{
    public static float Abs(float f)
    {
        return Math.Abs(f);
    }

    public static float Min(float a, float b)
    {
        return Math.Min(a, b);
    }

    public static int Clamp(int value, int min, int max)
    {
        return Math.Clamp(value, min, max);
    }
}

public static class Random
{
    static System.Random random = new System.Random();

    public static float Range(float min, float max)
    {
        // NextDouble stays below 1, so max is never returned; Unity's float Range can return max.
        return min + (float)random.NextDouble() * (max - min);
    }

    public static int Range(int min, int max)
    {
        return random.Next(min, max);
    }
}

public static class Time
{
    public static int frameCount { get; internal set; }

    public static float deltaTime
    {
        // Fixed at 0.02 s; Unity's deltaTime is the measured length of the last frame.
        get { return 0.02f; }
    }

    public static float time
    {
        // Derived from the frame count, so time moves only as frames are counted; Unity measures
        // it instead.
        get { return frameCount * deltaTime; }
    }
}

public static class PlayerPrefs
{
    /// <summary>
    /// Held in memory only and never saved; Unity's PlayerPrefs persist between runs.
    /// </summary>
    static Dictionary<string, int> values = new Dictionary<string, int>();

    public static int GetInt(string key, int defaultValue)
    {
        return values.ContainsKey(key) ? values[key] : defaultValue;
    }

    public static void SetInt(string key, int value)
    {
        values[key] = value;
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
}

public struct Resolution
{
    public int width;
    public int height;

    public override string ToString()
    {
        return width + " x " + height;
    }
}

public static class Screen
{
    public static int width = 1920;
    public static int height = 1080;

    public static Resolution currentResolution
    {
        get { return new Resolution { width = width, height = height }; }
    }

    public static void SetResolution(int width, int height, bool fullscreen)
    {
        // Applies at once and ignores fullscreen; Unity applies a resolution change when the
        // current frame ends.
        Screen.width = width;
        Screen.height = height;
    }
}

public static class SystemInfo
{
    public static Rendering.GraphicsDeviceType graphicsDeviceType = Rendering.GraphicsDeviceType.OpenGLES3;
}

public static class QualitySettings
{
    static int level = 2;

    public static int GetQualityLevel()
    {
        return level;
    }

    public static void SetQualityLevel(int index)
    {
        level = index;
    }
}

public static class Application
{
    public static int targetFrameRate = -1;
}

public enum KeyCode
{
    Space,
    LeftArrow,
    RightArrow
}

public static class Input
{
    // Each held key or on-screen button, by name, with the frame in which it went down.
    internal static Dictionary<string, int> held = new Dictionary<string, int>();

    public static bool GetKey(KeyCode key)
    {
        return held.ContainsKey(key.ToString());
    }

    public static bool GetKeyDown(KeyCode key)
    {
        return IsDown(key.ToString());
    }

    internal static bool IsDown(string name)
    {
        return held.ContainsKey(name) && held[name] == Time.frameCount;
    }
}

public class Sprite : Object
{
}

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool loop;
    bool playing;
    float startTime;

    public bool isPlaying
    {
        // Judged from simulated time and the clip length, not from real playback.
        get { return playing && (loop || Time.time < startTime + clip.length); }
    }

    public void Play()
    {
        playing = true;
        startTime = Time.time;
        PlayOneShot(clip);
    }

    public void PlayOneShot(AudioClip clip)
    {
        Console.WriteLine("sound " + clip.name);
    }

    public void Stop()
    {
        playing = false;
        Console.WriteLine("stop " + clip.name);
    }
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public Color color = new Color(1f, 1f, 1f, 1f);

    internal override string Show()
    {
        return "sprite " + (sprite ? sprite.name : "none") + " alpha " + color.a.ToString(CultureInfo.InvariantCulture);
    }
}

public class Animator : Behaviour
{
    Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void SetBool(string name, bool value)
    {
        bools[name] = value;
    }

    internal override string Show()
    {
        return "state [" + string.Join(" ", bools.Keys.Where(key => bools[key])) + "]";
    }
}

public class ParticleSystem : Component
{
}
