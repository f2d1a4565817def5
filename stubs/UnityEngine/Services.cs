// A stand-in for the Unity engine: time, screen, application, saved values, input and the immediate-mode GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>A fixed step of 0.02 s, times timeScale.</summary>
        public static float deltaTime => 0.02f * timeScale;

        public static float timeScale { get => Engine.w.timeScale; set => Engine.w.timeScale = value; }
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
    }

    public static class Application
    {
        /// <summary>Loaded at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.w.nextLevel = name;

        public static void OpenURL(string url) => Engine.Log("url " + url);

        /// <summary>Quits at the end of the frame.</summary>
        public static void Quit() => Engine.w.quitting = true;
    }

    /// <summary>
    /// Kept in a plain text file, a "key value" line each, written when the game quits: playerprefs.txt in the
    /// working folder, or the file that the environment variable PLAYERPREFS_FILE names.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, int> values => Engine.w.prefs ??= File.Exists(path)
            ? File.ReadLines(path).Select(line => line.Split(' ')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        internal static void Save() {
            if (Engine.w.prefs != null) File.WriteAllLines(path, Engine.w.prefs.Select(pair => $"{pair.Key} {pair.Value}"));
        }
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// Buttons and keys go down or up, and touches happen, in the next frame: GetButtonDown, GetButtonUp,
    /// GetKeyDown and touches hold only for that frame.
    /// </summary>
    public static class Input
    {
        public static float GetAxis(string axisName) => Engine.w.axes.GetValueOrDefault(axisName);

        public static bool GetButton(string buttonName) => Engine.w.held.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => Engine.w.down.Contains(buttonName);

        public static bool GetButtonUp(string buttonName) => Engine.w.up.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => Engine.w.down.Contains(key.ToString());

        public static Touch[] touches => Engine.w.touches;

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        // The start's part: what the player does.
        public static void SetAxis(string axisName, float value) => Engine.w.axes[axisName] = value;

        public static void Hold(string buttonName) {
            Engine.w.held.Add(buttonName);
            Engine.w.downNext.Add(buttonName);
        }

        public static void Release(string buttonName) {
            Engine.w.held.Remove(buttonName);
            Engine.w.upNext.Add(buttonName);
        }

        public static void PressKey(KeyCode key) => Engine.w.downNext.Add(key.ToString());

        public static void AddTouch(Vector2 position, TouchPhase phase) => Engine.w.touchesNext.Add(new Touch { position = position, phase = phase });
    }

    /// <summary>Each call's item is kept, a line each; a click falls on the first button or slider drawn under it.</summary>
    public static class GUI
    {
        public static GUISkin skin;

        public static void Box(Rect position, Texture image) => Draw("box", position, image?.name);

        public static void Box(Rect position, string text) => Draw("box", position, text);

        public static void Label(Rect position, string text) => Draw("label", position, text);

        public static bool Button(Rect position, Texture image) {
            Draw("button", position, image?.name);
            return Hit(position);
        }

        public static bool Button(Rect position, string text) {
            Draw("button", position, text);
            return Hit(position);
        }

        /// <summary>A click inside it sets the value from the click's x.</summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
            if (Engine.w.click is Vector2 at && Hit(position)) value = leftValue + (at.x - position.x) * (rightValue - leftValue) / position.width;
            Draw("slider", position, $"{value:0.##}");
            return value;
        }

        // The start's part: a mouse click in the next frame, and what the last frame drew.
        public static void Click(Vector2 position) => Engine.w.clickNext = position;

        public static IEnumerable<string> screen => Engine.w.screen;

        static void Draw(string kind, Rect position, string content) => Engine.w.drawn.Add($"{kind} {position} {content}");

        static bool Hit(Rect position) {
            if (!(Engine.w.click is Vector2 at && position.Contains(at))) return false;
            Engine.w.click = null;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
