// Stand-in for the Unity engine's player loop: it runs the game's scripts frame by frame (Awake,
// Start, Update, OnGUI, coroutines, Invoke, delayed Destroy, trigger messages and scene loads).
// The example host and the tests drive it through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int resumeFrame;
            public bool done;
        }

        class Timer
        {
            public Object target;
            public string method;
            public double at;
        }

        public const float Step = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Action> later = new List<Action>();
        static readonly List<KeyValuePair<GameObject, GameObject>> contacts = new List<KeyValuePair<GameObject, GameObject>>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static string clicked;
        static string sceneToLoad;
        internal static string pressed;
        internal static string activeScene = "";
        internal static int frame;
        internal static int loads;
        internal static double now;

        /// <summary>
        /// Creates a scene's objects by its name, as Unity loads them from its scene files.
        /// </summary>
        public static Action<string> SceneBuilder;

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

        public static void Run(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds / Step)); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            pressed = clicked;
            clicked = null;
            // The step is a fixed sixtieth of a second scaled by timeScale, e.g. 1/120 s at a
            // timeScale of 0.5, where Unity's deltaTime follows the real frame time.
            Time.deltaTime = Step * Time.timeScale;
            now += Time.deltaTime;
            Action[] pending = later.ToArray();
            later.Clear();
            foreach (Action action in pending)
            {
                action();
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                // Awake waits for the next Frame here, so objects a scene builder or script
                // creates are not awoken until then, whereas Unity calls Awake as an active object
                // is created or loaded.
                if (!b.awoken && b && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.started && b.awoken && Running(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // Stay goes once a frame, before Update and only to the entering object, while Unity's
            // physics sends it each physics step to the scripts on both objects.
            foreach (KeyValuePair<GameObject, GameObject> contact in contacts.ToArray())
            {
                if (contact.Key.activeInHierarchy && contact.Value.activeInHierarchy)
                {
                    SendAll(contact.Key, "OnTriggerStay", contact.Value.GetComponent<Collider>());
                }
            }
            RunStarted("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!r.done && r.owner && (r.resumeAt >= 0 ? now >= r.resumeAt - 1e-6 : frame >= r.resumeFrame))
                {
                    Advance(r);
                }
            }
            routines.RemoveAll(r => r.done || !r.owner);
            foreach (Timer t in timers.ToArray())
            {
                if (now >= t.at - 1e-6 && timers.Remove(t))
                {
                    if (t.method == null)
                    {
                        DestroyNow(t.target);
                    }
                    else if (t.target)
                    {
                        Send((MonoBehaviour)t.target, t.method);
                    }
                }
            }
            // OnGUI runs once a frame and sees the pressed label only in that call, whereas Unity
            // may call OnGUI several times a frame, once per GUI event.
            RunStarted("OnGUI");
            pressed = null;
            if (sceneToLoad != null)
            {
                LoadNow();
            }
        }

        static bool Running(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void RunStarted(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started && Running(b))
                {
                    Send(b, message);
                }
            }
        }

        /// <summary>
        /// Calls a script's message by name, public or private, and logs what it throws as Unity
        /// does.
        /// </summary>
        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            string key = target.GetType().FullName + "." + message + "/" + args.Length;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type type = target.GetType(); method == null && type != null; type = type.BaseType)
                {
                    foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == message && m.GetParameters().Length == args.Length)
                        {
                            method = m;
                        }
                    }
                }
                messages[key] = method;
            }
            if (method != null)
            {
                try
                {
                    method.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
            }
        }

        static void SendAll(GameObject target, string message, object arg)
        {
            foreach (Component c in target.components.ToArray())
            {
                if (c is MonoBehaviour && c)
                {
                    Send((MonoBehaviour)c, message, arg);
                }
            }
        }

        /// <summary>
        /// What Unity's physics does when an object enters a trigger: OnTriggerEnter now, then
        /// OnTriggerStay every frame until Exit.
        /// </summary>
        public static void Enter(GameObject who, GameObject trigger)
        {
            contacts.Add(new KeyValuePair<GameObject, GameObject>(who, trigger));
            // Only the entering object's scripts are told here; Unity also sends OnTriggerEnter
            // and OnTriggerExit to the trigger's scripts.
            SendAll(who, "OnTriggerEnter", trigger.GetComponent<Collider>());
        }

        public static void Exit(GameObject who, GameObject trigger)
        {
            contacts.Remove(new KeyValuePair<GameObject, GameObject>(who, trigger));
            SendAll(who, "OnTriggerExit", trigger.GetComponent<Collider>());
        }

        /// <summary>
        /// Presses the OnGUI button with this label in the next frame.
        /// </summary>
        public static void Click(string label)
        {
            clicked = label;
        }

        /// <summary>
        /// Runs an action at the start of the next frame, as a result that arrives later.
        /// </summary>
        internal static void Later(Action action)
        {
            later.Add(action);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    r.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                r.done = true;
                Debug.LogError(e);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.resumeAt = wait != null ? now + wait.seconds : -1;
            r.resumeFrame = frame + 1;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines)
            {
                if (r.owner == owner)
                {
                    r.done = true;
                }
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            timers.Add(new Timer { target = owner, method = method, at = now + time });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => ReferenceEquals(t.target, owner) && t.method == method);
        }

        internal static void Destroy(Object obj, float time)
        {
            timers.Add(new Timer { target = obj, at = now + time });
        }

        /// <summary>
        /// Removes at once and sends no OnDisable or OnDestroy, which Unity sends to the scripts of
        /// a destroyed object.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj)
            {
                return;
            }
            GameObject g = obj as GameObject;
            if (g == null)
            {
                Component c = (Component)obj;
                c.destroyed = true;
                c.owner.components.Remove(c);
                behaviours.Remove(c as MonoBehaviour);
                return;
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            if (g.transform.parent != null)
            {
                g.transform.parent.children.Remove(g.transform);
            }
            g.destroyed = true;
            foreach (Component c in g.components)
            {
                c.destroyed = true;
                behaviours.Remove(c as MonoBehaviour);
            }
            objects.Remove(g);
        }

        internal static void LoadScene(string name)
        {
            sceneToLoad = name;
        }

        static void LoadNow()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject o in objects.ToArray())
            {
                if (o && o.transform.parent == null && !o.kept)
                {
                    DestroyNow(o);
                }
            }
            contacts.RemoveAll(c => !c.Key || !c.Value);
            activeScene = name;
            loads++;
            if (SceneBuilder != null)
            {
                SceneBuilder(name);
            }
        }

        /// <summary>
        /// Clears every object, kept ones too, and the clock, for a fresh start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray())
            {
                if (o && o.transform.parent == null)
                {
                    DestroyNow(o);
                }
            }
            routines.Clear();
            timers.Clear();
            later.Clear();
            contacts.Clear();
            clicked = sceneToLoad = null;
            activeScene = "";
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }
}
