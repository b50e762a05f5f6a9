// Stand-in for the Unity engine; not Unity's code.
// The host's side: the build list, starting, stepping frames, pressing keys and setting axes,
// and the engine's loop behind them (lifecycle, coroutines, fades, destroys, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Every frame advances exactly 0.02 seconds of scaled time, unlike Unity, where the frame
        /// time follows the real clock.
        /// </summary>
        const double FrameTime = 0.02;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(CanvasRenderer renderer, float from, float to, float duration, double start)> fades = new List<(CanvasRenderer, float, float, float, double)>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static (string name, Action build)[] buildList;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static bool building;
        static int pendingScene = -1;
        static AsyncOperation pendingOperation;
        static double now;
        static long frame;
        internal static Scene scene;

        /// <summary>Every object not destroyed, in the order it was made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Set by Application.Quit.</summary>
        public static bool Quitted { get; internal set; }

        /// <summary>A fresh start: clears everything, then loads scene first of the build list.</summary>
        public static void Start((string name, Action build)[] scenes, int first = 0)
        {
            foreach (var go in objects.ToList())
            {
                Kill(go);
            }
            coroutines.Clear();
            fades.Clear();
            destroys.Clear();
            pressed.Clear();
            axes.Clear();
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1f;
            Quitted = false;
            now = 0;
            buildList = scenes;
            pendingScene = -1;
            Load(first);
        }

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>Runs the frames that fill this many real seconds.</summary>
        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / FrameTime - 1e-4); i > 0 && !Quitted; i--)
            {
                Frame();
            }
        }

        /// <summary>Delivers OnTriggerEnter/Stay/Exit (other's collider) or OnCollisionEnter to obj.</summary>
        public static void Contact(string message, GameObject obj, GameObject other)
        {
            Send(obj, message, message.StartsWith("OnCollision") ? new Collision(other) : other.GetComponent<Collider>());
        }

        public static void Frame()
        {
            frame++;
            keys.UnionWith(pressed);
            pressed.Clear();
            Time.deltaTime = (float)(FrameTime * Time.timeScale);
            now += FrameTime * Time.timeScale;

            var running = behaviours.Where(b => b.isActiveAndEnabled).ToList();
            foreach (var b in running.Where(b => !b.started && b.isActiveAndEnabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            // FixedUpdate runs exactly once per frame whenever timeScale is above zero. Unity
            // instead runs it once for each fixed step that fits into the elapsed scaled time, so
            // at a timeScale of 0.5 it fires about every other frame, not every frame as here.
            if (Time.timeScale > 0f)
            {
                foreach (var b in running.Where(b => b.started && b.isActiveAndEnabled))
                {
                    Call(b, "FixedUpdate");
                }
            }
            foreach (var b in running.Where(b => b.started && b.isActiveAndEnabled))
            {
                Call(b, "Update");
            }

            foreach (var c in coroutines.ToList())
            {
                if (!c.done && c.frame < frame && now + 1e-6 >= c.until)
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);

            for (int i = fades.Count - 1; i >= 0; i--)
            {
                var f = fades[i];
                float t = f.duration > 0f ? (float)Math.Min(1.0, (now - f.start) / f.duration) : 1f;
                f.renderer.SetAlpha(f.from + (f.to - f.from) * t);
                if (t >= 1f)
                {
                    fades.RemoveAt(i);
                }
            }

            foreach (var d in destroys.Where(d => now + 1e-6 >= d.at).ToList())
            {
                destroys.Remove(d);
                Kill(d.target);
            }

            if (pendingScene >= 0)
            {
                if (pendingOperation != null && pendingOperation.progress < 0.9f)
                {
                    pendingOperation.progress = 0.9f;
                }
                else
                {
                    Load(pendingScene);
                }
            }
            keys.Clear();
        }

        internal static int IndexOf(string sceneName)
        {
            return Array.FindIndex(buildList, s => s.name == sceneName);
        }

        internal static void Request(int index, AsyncOperation operation)
        {
            pendingScene = index;
            pendingOperation = operation;
        }

        /// <summary>Destroys all but the kept objects, builds the scene, then awakes its active objects.</summary>
        static void Load(int index)
        {
            foreach (var go in objects.Where(o => !Root(o).kept).ToList())
            {
                Kill(go);
            }
            var operation = pendingOperation;
            pendingScene = -1;
            pendingOperation = null;
            scene = new Scene { name = buildList[index].name, buildIndex = index };
            int first = objects.Count;
            building = true;
            buildList[index].build();
            building = false;
            foreach (var go in objects.Skip(first).ToList())
            {
                if (go.activeInHierarchy)
                {
                    foreach (var b in go.GetComponents<MonoBehaviour>())
                    {
                        Wake(b);
                    }
                }
            }
            if (operation != null)
            {
                operation.progress = 1f;
            }
        }

        static GameObject Root(GameObject go)
        {
            return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
        }

        internal static void Activated(GameObject go, bool on)
        {
            foreach (var b in go.GetComponents<MonoBehaviour>())
            {
                if (on)
                {
                    Wake(b);
                }
                else
                {
                    Stop(b, null);
                    Disable(b);
                }
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Activated(child.gameObject, on);
                }
            }
        }

        /// <summary>Awake the first time, then OnEnable if enabled and still active.</summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (building || b.destroyed)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (!b.live && b.isActiveAndEnabled)
            {
                b.live = true;
                Call(b, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour b)
        {
            if (b.live)
            {
                b.live = false;
                Call(b, "OnDisable");
            }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because " + owner.gameObject.name + " is inactive");
                return null;
            }
            var c = new Coroutine { owner = owner, name = name, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Stops the owner's coroutines started by that name, or all of them for null.</summary>
        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (var c in coroutines.Where(c => c.owner == owner && (name == null || c.name == name)))
            {
                c.done = true;
            }
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                c.done = true;
                return;
            }
            c.frame = frame;
            c.until = c.routine.Current is WaitForSeconds w ? now + w.seconds : now;
        }

        internal static void Fade(CanvasRenderer renderer, float alpha, float duration)
        {
            fades.RemoveAll(f => f.renderer == renderer);
            fades.Add((renderer, renderer.GetAlpha(), alpha, duration, now));
        }

        internal static void DestroyLater(Object target, float seconds)
        {
            destroys.Add((target, now + seconds));
        }

        /// <summary>
        /// Destroying marks, detaches and removes objects without ever calling OnDisable or
        /// OnDestroy on their behaviours. Unity sends OnDisable to live behaviours and OnDestroy to
        /// awoken ones when they are destroyed.
        /// </summary>
        static void Kill(Object target)
        {
            if (target is null || target.destroyed)
            {
                return;
            }
            target.destroyed = true;
            if (target is GameObject go)
            {
                foreach (Transform child in go.transform)
                {
                    Kill(child.gameObject);
                }
                foreach (var c in go.components.ToList())
                {
                    Kill(c);
                }
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (target is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour m)
                {
                    behaviours.Remove(m);
                    Stop(m, null);
                }
            }
        }

        /// <summary>Calls the method on every behaviour of an active object that has it; false if none has.</summary>
        internal static bool Send(GameObject go, string methodName, object value)
        {
            bool found = false;
            foreach (var b in go.activeInHierarchy ? go.GetComponents<MonoBehaviour>() : new MonoBehaviour[0])
            {
                var method = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    found = true;
                    Invoke(b, method, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
            return found;
        }

        static void Call(MonoBehaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                messages[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            }
            if (method != null)
            {
                // The return value is dropped, so a Start declared as returning IEnumerator never
                // executes its body here, whereas Unity runs such a Start as a coroutine.
                Invoke(b, method, null);
            }
        }

        /// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
        static void Invoke(MonoBehaviour b, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(method.IsStatic ? null : b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(method.Name + ": " + e.Message);
            }
        }
    }
}
