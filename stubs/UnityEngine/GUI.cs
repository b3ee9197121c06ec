// Stand-in for the Unity engine (not part of the game): immediate-mode GUI. Each OnGUI pass records
// what is drawn, in order; nothing is laid out or painted. A button, slider or toggle that the
// host has worked for the pass answers as the engine would to the user's mouse.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {
    public class GUI {
        public delegate void WindowFunction(int id);

        public static GUISkin skin;

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) {
            List<string> outside = Host.drawing;
            Host.drawing = new List<string>();
            Host.windows.Add(new KeyValuePair<string, List<string>>(text, Host.drawing));
            func(id);
            Host.drawing = outside;
            return clientRect;
        }

        /// <summary>
        /// DragWindow does nothing here, so a window never moves, unlike Unity, where dragging it
        /// changes the rectangle that GUI.Window returns.
        /// </summary>
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
        public static void DragWindow(Rect position) { }

        public static void Box(Rect position, string text) { Label(position, text); }

        public static void Label(Rect position, string text) { Host.drawing.Add(Host.Plain(text)); }

        public static bool Button(Rect position, string text) {
            string plain = Host.Plain(text);
            Host.drawing.Add("[" + plain + "]");
            if (Host.button == null || Host.button.Item1 != plain) return false;
            Host.buttonsSeen++;
            return Host.buttonsSeen == Host.button.Item2;
        }
    }

    public class GUILayout {
        /// <summary>
        /// The rectangle comes back as given, whereas Unity's GUILayout.Window resizes it to fit
        /// the window's contents.
        /// </summary>
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text) {
            return GUI.Window(id, screenRect, func, text);
        }

        public static void Label(string text) { GUI.Label(new Rect(), text); }
        public static void Label(Texture image) { Host.drawing.Add("[image]"); }
        public static bool Button(string text) { return GUI.Button(new Rect(), text); }

        public static float HorizontalSlider(float value, float leftValue, float rightValue) {
            Host.slidersSeen++;
            if (Host.slider != null && Host.slider.Item1 == Host.slidersSeen) {
                value = Math.Max(leftValue, Math.Min(rightValue, Host.slider.Item2));
                Host.slider = null;
            }
            Host.drawing.Add("<slider " + value.ToString("0.###", CultureInfo.InvariantCulture) + " (" + leftValue.ToString(CultureInfo.InvariantCulture) + ".." + rightValue.ToString(CultureInfo.InvariantCulture) + ")>");
            return value;
        }

        public static bool Toggle(bool value, string text) {
            Host.togglesSeen++;
            if (Host.toggle == Host.togglesSeen) {
                value = !value;
                Host.toggle = 0;
            }
            Host.drawing.Add("<toggle " + (value ? "on" : "off") + ">" + Host.Plain(text));
            return value;
        }

        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static void FlexibleSpace() { }
    }
}
