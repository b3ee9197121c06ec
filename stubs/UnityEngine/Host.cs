// Stand-in for the Unity engine (not part of the game): the members the host program uses to drive
// it, kept together here. The scene, one frame of 0.02 s, the input for the next frame and what
// the last OnGUI pass drew.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine {
    public static class Host {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>Where Debug.Log and script errors go.</summary>
        public static TextWriter output = Console.Out;
        /// <summary>The level that a script asked to load in the last frame, or -1.</summary>
        public static int levelToLoad = -1;
        public static bool quit;

        internal static List<string> drawing = new List<string>();
        /// <summary>The last OnGUI pass: each window's title (null for what is drawn outside windows) and its items.</summary>
        public static List<KeyValuePair<string, List<string>>> windows = new List<KeyValuePair<string, List<string>>>();
        /// <summary>The button (text, which one of that text) to press in the next pass.</summary>
        public static Tuple<string, int> button;
        /// <summary>The slider (which one, value) to set in the next pass.</summary>
        public static Tuple<int, float> slider;
        /// <summary>The toggle (which one, from 1) to flip in the next pass; 0 for none.</summary>
        public static int toggle;
        internal static int buttonsSeen, slidersSeen, togglesSeen;

        public static List<GameObject> Objects { get { return objects; } }

        /// <summary>A template outside the scene: not updated, found or hit until instantiated.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        /// <summary>Empties the scene, as a level load does.</summary>
        public static void Unload() {
            objects.Clear();
            started.Clear();
            destroyed.Clear();
            levelToLoad = -1;
        }

        /// <summary>Forgets the input and reads the settings file again, for a new run.</summary>
        public static void Reset() {
            Unload();
            quit = false;
            PlayerPrefs.values = null;
            Input.held.Clear();
            Input.down.Clear();
            Input.releaseAfterFrame.Clear();
            button = null;
            slider = null;
            toggle = 0;
        }

        /// <summary>Holds a key or mouse button ("mouse0", "mouse1") from the next frame; once, for that frame only.</summary>
        public static void Press(string key, bool once) {
            if (Input.held.Add(key)) Input.down.Add(key);
            if (once) Input.releaseAfterFrame.Add(key);
        }

        public static void Release(string key) {
            Input.held.Remove(key);
        }

        public static void MoveMouse(float x, float y) {
            Input.mouse = new Vector3(x, y, 0);
        }

        /// <summary>One frame: Start where due, Update, one OnGUI pass, then the destroyed objects go.
        /// Returns why a button, slider or toggle could not be worked, or null.</summary>
        public static string Frame() {
            var behaviours = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray()) {
                foreach (Component c in o.components) {
                    if (c is MonoBehaviour b) behaviours.Add(b);
                }
            }
            foreach (MonoBehaviour b in behaviours) {
                if (started.Add(b)) Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours) Call(b, "Update");
            drawing = new List<string>();
            windows = new List<KeyValuePair<string, List<string>>> { new KeyValuePair<string, List<string>>(null, drawing) };
            buttonsSeen = slidersSeen = togglesSeen = 0;
            foreach (MonoBehaviour b in behaviours) Call(b, "OnGUI");
            string problem = null;
            if (button != null && buttonsSeen < button.Item2) problem = "no button [" + button.Item1 + "] number " + button.Item2 + " was drawn";
            if (slider != null) problem = "no slider number " + slider.Item1 + " was drawn";
            if (toggle != 0) problem = "no toggle number " + toggle + " was drawn";
            button = null;
            slider = null;
            toggle = 0;
            foreach (Object d in destroyed) objects.Remove((GameObject)d);
            destroyed.Clear();
            Input.down.Clear();
            foreach (string key in Input.releaseAfterFrame) Input.held.Remove(key);
            Input.releaseAfterFrame.Clear();
            return problem;
        }

        /// <summary>The engine calls a behaviour's private message methods by name; an error is logged and the frame goes on.</summary>
        private static void Call(MonoBehaviour b, string message) {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (method == null) return;
            try {
                method.Invoke(b, null);
            } catch (TargetInvocationException e) {
                output.WriteLine("error: " + b.GetType().Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        /// <summary>A GUI text on one line: each line break with the spaces around it becomes one space.</summary>
        public static string Plain(string text) {
            return Regex.Replace(text ?? "", @" *\n *", " ");
        }
    }
}
