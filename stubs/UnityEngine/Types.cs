// Stand-in of the Unity engine (not Unity itself): the plain value, time, log, settings, audio
// and physics types that the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0f, 1f);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>The frame's length times timeScale, set when the frame starts.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled seconds since the host started.</summary>
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
    }

    /// <summary>Settings kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            // A key holding a non-numeric string throws here; Unity returns 0 for a key stored as
            // another type.
            return int.Parse(GetString(key, "0"));
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        /// <summary>The last address that OpenURL was given.</summary>
        public static string openedURL;
        /// <summary>Set by Quit; the host ends when it sees it.</summary>
        public static bool hasQuit;

        public static void OpenURL(string url)
        {
            openedURL = url;
            Console.WriteLine("open: " + url);
        }

        public static void Quit()
        {
            // Only the flag is set here; in Unity, Quit closes the player.
            hasQuit = true;
        }

        public static int loadedLevel { get { return SceneManager.current; } }

        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class AudioSource : Component
    {
        public bool mute;
        /// <summary>Whether the last Play was heard: not while muted or while all audio is paused.</summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // A muted source counts as not playing here; in Unity, mute only silences it and
            // isPlaying still turns true.
            isPlaying = !mute && !AudioListener.pause;
            if (isPlaying)
            {
                Console.WriteLine("sound: " + gameObject.name);
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    /// <summary>
    /// Sprites are made with new here; in Unity they come from assets or from Sprite.Create.
    /// </summary>
    public class Sprite : Object
    {
    }
}
