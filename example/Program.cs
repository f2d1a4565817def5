// The start: does Unity's part. It builds the named scene and plays it with typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// With no argument the menu scene is played, and commands come from standard input until it
    /// ends.
    /// </summary>
    public static void Main(string[] args) => Run(args.Length > 0 ? args[0] : "escena00menu", Console.In, Console.Out);

    /// <summary>Plays the scene with the commands that input gives; the end of input closes the game.</summary>
    public static void Run(string scene, TextReader input, TextWriter output) {
        // Number parsing, and the vectors and values printed, then use a dot as decimal point
        // whatever the machine's settings.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset comes first because Load builds into the fresh world, and the scene table must be
        // set before Load looks the name up.
        Engine.Reset(output);
        Engine.scenes = Scenes.all;
        Engine.Load(scene);
        // Stops at end of input or as soon as a quit has run, from the quit command or from a
        // frame that ends with Application.Quit; lines after that are not read.
        for (string line; !Engine.quit && (line = input.ReadLine()) != null;) {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // An unknown command, a missing word, a bad number or enum name, or an unknown object
            // is printed as ? with the line and its message, and the next line is read.
            try {
                if (words.Length > 0) Command(words);
            } catch (Exception e) {
                output.WriteLine($"? {line}: {e.Message}");
            }
        }
        // Does nothing if a quit already ran; otherwise this is where scripts get
        // OnApplicationQuit and the saved values are written.
        Engine.Quit();
    }

    static void Command(string[] words) {
        switch (words[0]) {
            case "frames":
                // Stops early if a frame quits; a count of zero or less runs no frame.
                for (int n = int.Parse(words[1]); n > 0 && !Engine.quit; n--) Engine.Frame();
                break;
            case "axis":
                Input.SetAxis(words[1], float.Parse(words[2]));
                break;
            case "hold":
                Input.Hold(words[1]);
                break;
            case "release":
                Input.Release(words[1]);
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "finger":
                Input.AddTouch(new Vector2(float.Parse(words[1]), float.Parse(words[2])), Enum.Parse<TouchPhase>(words[3]));
                break;
            case "click":
                GUI.Click(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
                break;
            case "enter":
                Engine.Meet(Find(words[1]), Find(words[2]), "OnTriggerEnter");
                break;
            case "exit":
                Engine.Meet(Find(words[1]), Find(words[2]), "OnTriggerExit");
                break;
            case "show":
                Show(Find(words[1]));
                break;
            case "screen":
                foreach (string item in GUI.screen) Engine.Out.WriteLine(item);
                break;
            case "quit":
                Engine.Quit();
                break;
            default:
                throw new ArgumentException("no such command");
        }
    }

    /// <summary>
    /// Only objects in the scene and not destroyed are found, so a prefab's name gives this error.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

    /// <summary>Where the object is, then each component that can be switched off, with its clip or material.</summary>
    static void Show(GameObject g) {
        Transform t = g.transform;
        string line = $"{g.name}: position {t.position} angles {t.eulerAngles} scale {t.localScale} parent {(t.parent ? t.parent.name : "none")}";
        foreach (Component c in g.GetComponents<Component>()) {
            // Transforms and colliders are neither behaviours nor renderers, so they are left out
            // of the line.
            if (c is Behaviour b) line += $", {c.GetType().Name} {(b.enabled ? "on" : "off")}" + (c is Animation a ? $" playing {a.playing ?? "none"}" : "");
            if (c is Renderer r) line += $", {c.GetType().Name} {(r.enabled ? "on" : "off")} {r.material}";
        }
        Engine.Out.WriteLine(line);
    }
}
