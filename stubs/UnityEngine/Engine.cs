// A stand-in for the Unity engine: its own part, the frame loop that calls the scripts, and what it prints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The start fills in the scenes and drives the game: Load a scene, Frame after Frame, Meet two objects, Quit.
    /// What the game does outside its objects is printed to Out, a line each.
    /// </summary>
    public static class Engine
    {
        internal class World
        {
            public readonly List<GameObject> scene = new();
            public readonly HashSet<Object> doomed = new();
            public readonly List<Routine> routines = new();
            public readonly List<Timer> timers = new();
            public readonly Dictionary<string, float> axes = new();
            public readonly HashSet<string> held = new();
            public HashSet<string> down = new(), up = new(), downNext = new(), upNext = new();
            public readonly List<Touch> touchesNext = new();
            public Touch[] touches = new Touch[0];
            public Vector2? click, clickNext;
            public List<string> drawn = new(), screen = new();
            public Dictionary<string, int> prefs;
            public int frame;
            public float time, timeScale = 1;
            public string nextLevel;
            public bool quitting, quit;
        }

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float due, rate;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resume;
        }

        internal static World w = new();
        public static TextWriter Out = Console.Out;

        /// <summary>The scenes that the start builds, by name.</summary>
        public static Dictionary<string, Action> scenes = new();

        public static bool quit => w.quit;

        /// <summary>A new game: nothing loaded, no time gone, no input.</summary>
        public static void Reset(TextWriter output) {
            w = new World();
            Out = output;
        }

        internal static void Log(string line) => Out.WriteLine(line);

        /// <summary>Unloads all but the objects kept across loads, builds the scene, then wakes its scripts.</summary>
        public static void Load(string name) {
            if (!scenes.TryGetValue(name, out Action build)) {
                Log($"level {name} is not built by this start");
                return;
            }
            foreach (GameObject g in w.scene.Where(g => !g.kept)) g.destroyed = true;
            w.scene.RemoveAll(g => g.destroyed);
            int kept = w.scene.Count;
            build();
            Log($"level {name} loaded");
            foreach (GameObject g in w.scene.Skip(kept).ToList()) Awake(g);
        }

        internal static void Awake(GameObject g) {
            foreach (MonoBehaviour script in g.GetComponents<MonoBehaviour>()) Send(script, "Awake");
        }

        public static void Frame() {
            w.frame++;
            w.time += Time.deltaTime;
            (w.down, w.downNext, w.up, w.upNext) = (w.downNext, new(), w.upNext, new());
            w.touches = w.touchesNext.ToArray();
            w.touchesNext.Clear();
            (w.click, w.clickNext) = (w.clickNext, null);
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.started)) {
                script.started = true;
                if (Send(script, "Start") is IEnumerator steps) Step(new Routine { owner = script, steps = steps });
            }
            foreach (GameObject g in w.scene.ToList()) {
                Rigidbody body = g.GetComponent<Rigidbody>();
                if (body) g.transform.position += body.velocity * Time.deltaTime;
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && s.started)) Send(script, "Update");
            foreach (Routine routine in w.routines.ToList()) if (w.time >= routine.resume) Step(routine);
            foreach (Timer timer in w.timers.Where(t => t.owner && w.time >= t.due).ToList()) {
                timer.due += timer.rate;
                Send(timer.owner, timer.method);
            }
            foreach (Animation animation in w.scene.SelectMany(g => g.GetComponents<Animation>()).ToList()) animation.Report();
            w.drawn = new();
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && s.started)) Send(script, "OnGUI");
            (w.screen, w.click) = (w.drawn, null);
            foreach (Object o in w.doomed) {
                o.destroyed = true;
                if (o is Component part) part.gameObject.components.Remove(part); else w.scene.Remove((GameObject) o);
                Log("destroyed " + o.name);
            }
            w.doomed.Clear();
            if (w.nextLevel != null) {
                string level = w.nextLevel;
                w.nextLevel = null;
                Load(level);
            }
            if (w.quitting) Quit();
        }

        /// <summary>Two objects meet (OnTriggerEnter) or part (OnTriggerExit): each one's scripts get the other's collider.</summary>
        public static void Meet(GameObject a, GameObject b, string message) {
            foreach (MonoBehaviour script in a.GetComponents<MonoBehaviour>()) Send(script, message, b.GetComponent<Collider>());
            foreach (MonoBehaviour script in b.GetComponents<MonoBehaviour>()) Send(script, message, a.GetComponent<Collider>());
        }

        /// <summary>OnApplicationQuit to every script, then the saved values are written.</summary>
        public static void Quit() {
            if (w.quit) return;
            w.quit = true;
            foreach (MonoBehaviour script in Scripts()) Send(script, "OnApplicationQuit");
            PlayerPrefs.Save();
            Log("quit");
        }

        static List<MonoBehaviour> Scripts() => w.scene.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();

        /// <summary>Messages are found by name, public or not; a script's exception is printed and the game goes on.</summary>
        static object Send(MonoBehaviour script, string message, params object[] args) {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            return Call(script, message, () => method?.Invoke(script, args));
        }

        /// <summary>Runs a coroutine to its next yield; a WaitForSeconds waits scaled seconds, anything else a frame.</summary>
        static void Step(Routine routine) {
            w.routines.Remove(routine);
            if (!routine.owner || Call(routine.owner, "coroutine", () => routine.steps.MoveNext()) is not true) return;
            routine.resume = w.time + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            w.routines.Add(routine);
        }

        static object Call(MonoBehaviour script, string what, Func<object> call) {
            try {
                return call();
            } catch (Exception e) {
                Log($"error in {script.GetType().Name}.{what}: {(e as TargetInvocationException)?.InnerException.Message ?? e.Message}");
                return null;
            }
        }
    }
}
