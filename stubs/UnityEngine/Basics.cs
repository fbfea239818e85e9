// Stands in for the Unity engine: a plain replacement with only what the game's scripts and its start call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        /// <summary>
        /// Prints whole numbers, where Unity prints decimals.
        /// </summary>
        public override string ToString() => $"({x:0}, {y:0}, {z:0})";
    }

    /// <summary>A named placeholder: there is no art here.</summary>
    public class Sprite : Object { }

    /// <summary>A named placeholder: there is no sound here.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Component {
        float level = 1f;
        public AudioClip clip;
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        public float volume { get => level; set => level = System.Math.Clamp(value, 0f, 1f); }
        /// <summary>
        /// Only sets the flag: there is no sound and no clip length, so isPlaying stays true until
        /// Stop, where in Unity it turns false when a clip that does not loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>The alpha that CrossFadeAlpha moves.</summary>
    public class CanvasRenderer {
        internal float alpha = 1f;
        public float GetAlpha() => alpha;
    }

    public enum KeyCode { Backspace, Escape, Space, Mouse0 }

    public static class Input {
        internal static KeyCode[] down = new KeyCode[0];
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && GetKeyDown(KeyCode.Mouse0);
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);
    }

    public static class Random {
        static readonly System.Random generator = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Mathf {
        public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0f, 1f);
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
    }

    public class WaitForSeconds {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application {
        /// <summary>
        /// Sets the flag that the console loop and the tests read, instead of closing the program
        /// as Unity does.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>Keeps its values in a small file in the working directory, so they survive a restart.</summary>
    public static class PlayerPrefs {
        /// <summary>
        /// Every change is written to this file at once.
        /// </summary>
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, string> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Write(Dictionary<string, string> prefs) => File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));

        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;

        public static void SetInt(string key, int value) {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value.ToString();
            Write(prefs);
        }

        public static void DeleteKey(string key) {
            Dictionary<string, string> prefs = Read();
            prefs.Remove(key);
            Write(prefs);
        }
    }

    public class SerializeField : System.Attribute { }

    public class TextAreaAttribute : System.Attribute {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}
