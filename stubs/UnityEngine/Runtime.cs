// A stand-in for the Unity engine, not the engine: the frame that the host runs (Start, physics, Update,
// due Invokes and coroutines, LateUpdate, destroys, scene load), messages found by name, script errors
// kept once each, and scene loading over the build list that the host fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class runtime
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        static readonly List<timer> timers = new List<timer>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Each script error once, as the console shows it.
        public static readonly List<string> errors = new List<string>();

        public static long frameCount { get; private set; }

        public static IReadOnlyList<GameObject> objects
        {
            get { return scene; }
        }

        class timer
        {
            public MonoBehaviour owner;
            public long due;
            public string method;
            public IEnumerator routine;
        }

        // Starts the game afresh at that scene.
        public static void boot(int buildIndex)
        {
            frameCount = 0;
            errors.Clear();
            Application.quitRequested = false;
            Physics2D.reset(true);
            press();
            SceneManager.open(buildIndex);
        }

        // Holds these keys from the next frame on; they go down on that frame.
        public static void press(params string[] keys)
        {
            Input.held = new HashSet<string>(keys);
            Input.pressed = new HashSet<string>(keys);
        }

        public static void frame()
        {
            frameCount++;
            foreach (MonoBehaviour b in behaviours().Where(b => !b.started))
            {
                b.started = true;
                send(b, "Start");
            }
            Physics2D.step();
            behaviours().Where(b => b.started && b.enabled).ToList().ForEach(b => send(b, "Update"));
            foreach (timer t in timers.Where(t => t.due <= frameCount).ToList())
            {
                timers.Remove(t);
                if (t.owner && t.method != null)
                {
                    send(t.owner, t.method);
                }
                else if (t.owner)
                {
                    resume(t.owner, t.routine);
                }
            }
            behaviours().Where(b => b.started && b.enabled).ToList().ForEach(b => send(b, "LateUpdate"));
            destroying.ToList().ForEach(g => g.kill());
            destroying.Clear();
            SceneManager.apply();
            Input.pressed.Clear();
        }

        static List<MonoBehaviour> behaviours()
        {
            return scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        // Calls a script's method by name, private ones too; an exception is kept as a script error and the frame goes on.
        public static object send(Component target, string method, params object[] args)
        {
            if (!methods.TryGetValue((target.GetType(), method), out MethodInfo found))
            {
                found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(target.GetType(), method)] = found;
            }
            try
            {
                return found?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                report(e.InnerException, target.GetType().Name + "." + method);
                return null;
            }
        }

        internal static void message(GameObject target, string method, object arg)
        {
            target.components.OfType<MonoBehaviour>().ToList().ForEach(b => send(b, method, arg));
        }

        static void report(Exception e, string where)
        {
            string line = e.GetType().Name + ": " + e.Message + " (" + where + ")";
            if (!errors.Contains(line))
            {
                errors.Add(line);
            }
        }

        internal static void later(MonoBehaviour owner, float seconds, string method, IEnumerator routine)
        {
            long frames = Math.Max(1, (long)Math.Ceiling(seconds / Time.deltaTime - 0.001));
            timers.Add(new timer { owner = owner, due = frameCount + frames, method = method, routine = routine });
        }

        internal static void resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine == null || !routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                report(e, owner.GetType().Name + " coroutine");
                return;
            }
            later(owner, routine.Current is WaitForSeconds wait ? wait.seconds : 0, null, routine);
        }

        // Every scene object goes.
        internal static void clear()
        {
            scene.ToList().ForEach(g => g.kill());
            destroying.Clear();
            timers.Clear();
            Physics2D.reset(false);
        }

        // Takes an object out of the scene: it stays as a prefab, not found, updated or removed by a load.
        public static GameObject prefab(GameObject g)
        {
            scene.Remove(g);
            g.transform.children.ForEach(c => prefab(c.gameObject));
            return g;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // The build settings: the host's scenes, built in place by index.
        public static readonly List<Action> scenes = new List<Action>();
        static int active;
        static int pending = -1;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        // Loads at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenes.Count)
            {
                throw new ArgumentException("Scene with build index " + sceneBuildIndex + " is not in the build settings.");
            }
            pending = sceneBuildIndex;
        }

        internal static void apply()
        {
            if (pending >= 0)
            {
                open(pending);
            }
        }

        internal static void open(int buildIndex)
        {
            pending = -1;
            runtime.clear();
            active = buildIndex;
            scenes[buildIndex]();
        }
    }
}
