// Stand-in for Unity's engine services (Time, Input, PlayerPrefs, Physics2D, LayerMask, Debug,
// Application), with only the members that the game's scripts call. Debug and Application write
// their lines to the console's error stream. StandIn.Host advances time and sets the input;
// PlayerPrefs keeps its values in the file that Host.prefsFile names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float timeScale = 1f;
        internal static double scaled, real;
        /// <summary>
        /// Fixed at one 0.02 s step times timeScale, where Unity's deltaTime follows the real
        /// length of each frame.
        /// </summary>
        public static float deltaTime => Host.Step * timeScale;
        public static float realtimeSinceStartup => (float)real;
    }

    public enum KeyCode
    {
        Space
    }

    public static class Input
    {
        internal static float horizontal;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : 0f;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(Host.prefsFile)
            ? File.ReadAllLines(Host.prefsFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Host.prefsFile)));
            File.WriteAllLines(Host.prefsFile, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The first active collider on a layer in layerMask whose box, centred on its object, the
        /// segment crosses.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            // Returns the first match in object-list order, not the hit nearest start as Unity
            // does, and tests only an axis-aligned box of Collider2D.Size around the position,
            // ignoring rotation and scale.
            foreach (var o in Host.objects.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0))
            {
                var collider = o.GetComponent<Collider2D>();
                if (collider != null && collider.enabled && Crosses(start, end, o.transform.position, collider.Size * 0.5f))
                {
                    return new RaycastHit2D { collider = collider };
                }
            }
            return default;
        }

        static bool Crosses(Vector2 start, Vector2 end, Vector2 centre, Vector2 half)
        {
            float enter = 0f, leave = 1f;
            foreach (var (from, to, middle, extent) in new[] { (start.x, end.x, centre.x, half.x), (start.y, end.y, centre.y, half.y) })
            {
                float delta = to - from, low = middle - extent, high = middle + extent;
                if (delta == 0)
                {
                    if (from < low || from > high)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (low - from) / delta, t2 = (high - from) / delta;
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return enter <= leave;
        }
    }

    public static class LayerMask
    {
        static readonly List<string> layers = new List<string>();

        /// <summary>
        /// Each name gets its own user layer, from 8 up.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            // A name not seen before gets a new layer here, where Unity returns -1 for a name that
            // is not defined in its settings.
            if (!layers.Contains(layerName))
            {
                layers.Add(layerName);
            }
            return 8 + layers.IndexOf(layerName);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.Error.WriteLine("OpenURL " + url);
    }
}
