// Stand-in of the Unity engine (Unity cannot run here): values, components, input, settings and
// services that the game's scripts use, doing plainly what Unity does for them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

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

        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 right { get { return new Vector2(1f, 0f); } }

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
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

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"RGBA({r:F2}, {g:F2}, {b:F2}, {a:F2})");
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.step; } }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    // Set by the host from the player's typed commands; the presses last one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseHeld;
        public static readonly List<KeyCode> keysDown = new List<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// Only button 0 is ever reported and any other number gives false, unlike Unity, which
        /// also tracks the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed, writable 720 here, while Unity's Screen.width is read-only and reports the real
        /// display width.
        /// </summary>
        public static int width = 720;
    }

    // Kept in the file that the setting PLAYERPREFS_PATH names (PlayerPrefs.txt by default).
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs = new Dictionary<string, string>();

        static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt"; } }

        internal static void Load()
        {
            prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        static void Set(string key, string value)
        {
            prefs[key] = value;
            // Every set rewrites the whole file at once, whereas Unity holds changes in memory
            // until PlayerPrefs.Save or a normal quit.
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key) { int.TryParse(GetString(key), out int value); return value; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static string GetString(string key) { return prefs.TryGetValue(key, out string value) ? value : string.Empty; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
    }

    public enum RuntimePlatform
    {
        Android = 11
    }

    public static class Application
    {
        /// <summary>
        /// Always Android here, unlike Unity, which reports the platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>
        /// Only prints the address, while Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        /// <summary>
        /// The index is ignored and only a flag is raised, unlike Unity, which loads the scene with
        /// that build index.
        /// </summary>
        public static void LoadLevel(int index) { Engine.loadPending = true; }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    // A real HTTP GET, done when it is made; text stays empty when it fails.
    public class WWW
    {
        public string text = string.Empty;

        public WWW(string url)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                    text = client.GetStringAsync(url).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                Console.WriteLine("WWW " + url + ": " + e.Message);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Animator : Component
    {
        /// <summary>
        /// Empty body, so no state changes, unlike Unity, which switches the animator to the named
        /// state.
        /// </summary>
        public void Play(string stateName) { }
    }

    public class AudioSource : Component
    {
        public bool mute;
    }

    public class Material : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Only prints the event name, while Unity sends it to its analytics service.
        /// </summary>
        public static void CustomEvent(string customEventName) { Console.WriteLine("Analytics " + customEventName); }
    }
}
