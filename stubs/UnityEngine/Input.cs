// Stand-in for the Unity engine (not part of the game): input, stored settings and level loading.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
    public enum KeyCode { Escape }

    /// <summary>The host sets the state of each frame's keys and mouse before the frame runs.</summary>
    public static class Input {
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<string> down = new HashSet<string>();
        internal static readonly HashSet<string> releaseAfterFrame = new HashSet<string>();
        internal static Vector3 mouse;

        public static Vector3 mousePosition { get { return mouse; } }

        /// <summary>Arrow keys or WASD: -1, 0 or 1.</summary>
        public static float GetAxisRaw(string axisName) {
            // Any name other than "Horizontal" is read as the vertical axis, unlike Unity, which
            // throws an ArgumentException for an axis that is not set up.
            if (axisName == "Horizontal") return Axis("right", "d") - Axis("left", "a");
            return Axis("up", "w") - Axis("down", "s");
        }

        private static float Axis(string arrow, string letter) {
            return held.Contains(arrow) || held.Contains(letter) ? 1 : 0;
        }

        public static bool GetKeyDown(KeyCode key) {
            return down.Contains(key.ToString().ToLowerInvariant());
        }

        public static bool GetMouseButton(int button) {
            return held.Contains("mouse" + button);
        }

        public static bool GetMouseButtonDown(int button) {
            return down.Contains("mouse" + button);
        }
    }

    /// <summary>Settings kept as key=value lines in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs {
        internal const string file = "PlayerPrefs.txt";
        internal static Dictionary<string, string> values;

        private static Dictionary<string, string> Values() {
            if (values == null) {
                values = new Dictionary<string, string>();
                if (File.Exists(file)) {
                    foreach (string line in File.ReadAllLines(file)) {
                        int eq = line.IndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
            }
            return values;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue) {
            int value;
            string text;
            return Values().TryGetValue(key, out text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue) {
            float value;
            string text;
            return Values().TryGetValue(key, out text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        /// <summary>
        /// Each change is written to the file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save is called or the application quits.
        /// </summary>
        private static void Set(string key, string text) {
            string old;
            if (Values().TryGetValue(key, out old) && old == text) return;
            values[key] = text;
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(file, lines);
        }
    }

    /// <summary>A level load or quit is noted here; the host acts on it after the frame.</summary>
    public static class Application {
        public static void LoadLevel(int index) { Host.levelToLoad = index; }
        public static void Quit() { Host.quit = true; }
    }
}
