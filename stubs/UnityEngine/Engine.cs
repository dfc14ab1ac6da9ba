// Stand-in for the game engine's frame loop and its static services; not the engine itself. The
// host and the tests drive it with Engine.Step and Engine.Run, one frame being 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60;

        /// <summary>A running coroutine, or a repeating invoke when invoke names its method.</summary>
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string invoke;
            public float wake, rate;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Calls the script's method of that name, public or not, if it has one.</summary>
        internal static object Call(MonoBehaviour script, string name, params object[] args)
        {
            var key = (script.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void StartRoutine(Routine routine)
        {
            if (routine.invoke != null || Advance(routine)) routines.Add(routine);
        }

        /// <summary>Runs a coroutine up to its next yield; false once it has ended.</summary>
        static bool Advance(Routine routine)
        {
            if (!routine.steps.MoveNext()) return false;
            routine.wake = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)MathF.Round(seconds / FrameTime); i > 0 && !Application.quitting; i--) Step();
        }

        public static void Step()
        {
            // The step is always FrameTime scaled by Time.timeScale, whatever real time has
            // passed; the engine measures each real frame instead.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;

            List<MonoBehaviour> live = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            // Awake runs in the first Step that finds the script active. The engine calls it when
            // AddComponent or Instantiate creates the script, so here a script added between
            // frames is awoken only later.
            foreach (MonoBehaviour script in live.Where(s => !s.awoken)) { script.awoken = true; Call(script, "Awake"); }
            foreach (MonoBehaviour script in live.Where(s => !s.started && s.gameObject.activeInHierarchy)) { script.started = true; Call(script, "Start"); }
            foreach (MonoBehaviour script in live.Where(s => s.gameObject.activeInHierarchy)) Call(script, "Update");

            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner.gameObject.destroyed) routines.Remove(routine);
                else if (routine.wake > Time.time || !routine.owner.gameObject.activeInHierarchy) continue;
                else if (routine.invoke != null) { routine.wake += routine.rate; Call(routine.owner, routine.invoke); }
                else if (!Advance(routine)) routines.Remove(routine);
            }

            Triggers();

            foreach (GameObject g in GameObject.all.Where(g => g.dieAt <= Time.time).ToList()) Remove(g);
            Input.EndFrame();
            if (Application.nextLevel != null) Load();
        }

        /// <summary>Each pair of active colliders that starts to overlap calls OnTriggerEnter2D on both objects.</summary>
        static void Triggers()
        {
            // Any two overlapping active boxes fire OnTriggerEnter2D here, with no Rigidbody2D or
            // trigger flag needed as in the engine. No exit or stay message is ever sent, and a
            // pair that stays overlapped fires only once.
            Collider2D[] colliders = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(script, "OnTriggerEnter2D", b);
                    foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(script, "OnTriggerEnter2D", a);
                }
            touching = now;
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            GameObject.all.Remove(g);
            foreach (Transform child in g.transform.children) Remove(child.gameObject);
        }

        /// <summary>Clears the scene and runs the builder that the host registered for the next level.</summary>
        static void Load()
        {
            foreach (GameObject g in GameObject.all) g.destroyed = true;
            GameObject.all.Clear();
            routines.Clear();
            touching.Clear();
            Application.loadedLevelName = Application.nextLevel;
            Application.nextLevel = null;
            Application.scenes[Application.loadedLevelName]();
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Application
    {
        /// <summary>
        /// The value is stored only; frames run only when Step is called.
        /// </summary>
        public static int targetFrameRate;
        public static string loadedLevelName = "";
        /// <summary>Set by Quit; the host stops when it sees it.</summary>
        public static bool quitting;
        /// <summary>The scene builders, registered by the host under the names that the scripts load.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string nextLevel;

        public static void LoadLevel(string name) => nextLevel = name;

        public static void Quit() => quitting = true;
    }

    public static class Screen
    {
        public static int width, height;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum KeyCode { Escape }

    /// <summary>The mouse and keys, set by the host.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static bool mouseHeldBefore;
        static readonly HashSet<KeyCode> keysHeldBefore = new HashSet<KeyCode>();

        /// <summary>
        /// The button number is ignored, so every button reads the one mouseHeld flag, unlike the
        /// engine's separate buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => mouseHeld;

        public static bool GetMouseButtonUp(int button) => mouseHeldBefore && !mouseHeld;

        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);

        public static bool GetKeyDown(KeyCode key) => keysHeld.Contains(key) && !keysHeldBefore.Contains(key);

        internal static void EndFrame()
        {
            mouseHeldBefore = mouseHeld;
            keysHeldBefore.Clear();
            keysHeldBefore.UnionWith(keysHeld);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
