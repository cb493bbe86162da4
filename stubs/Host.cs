// The stand-in's own host, not a Unity type: it does what the Unity engine and the person playing
// do. It registers scenes built in code, runs frames (Awake, Start, FixedUpdate, a physics step
// without gravity or collision response, Update, coroutines, LateUpdate), delivers contacts, clicks
// buttons, presses pointers and sets the keyboard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace StandIn
{
    public enum Contact { Enter, Stay, Exit }

    public static class Host
    {
        /// <summary>
        /// Where PlayerPrefs keeps its file: PLAYERPREFS_FILE, else the user's local data folder.
        /// </summary>
        public static string prefsFile = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "playerprefs.txt");

        internal const float Step = 0.02f;
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(UnityEngine.Object target, double at)> destroys = new List<(UnityEngine.Object, double)>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
        internal static int frame, pendingScene = -1;
        internal static string activeScene = "";
        static bool building;
        static double fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Everything back to a new program's state; what PlayerPrefs saved stays in its file.
        /// </summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Remove);
            coroutines.Clear();
            destroys.Clear();
            scenes.Clear();
            awoken.Clear();
            started.Clear();
            frame = 0;
            pendingScene = -1;
            activeScene = "";
            fixedTime = Time.scaled = Time.real = 0;
            Time.timeScale = 1;
            Input.horizontal = 0;
            Input.keysDown.Clear();
            PlayerPrefs.values = null;
            Appodeal.initialized = Appodeal.notCached = 0;
            Appodeal.videoShown = false;
        }

        /// <summary>
        /// Registers a scene in build order: its index is the order of registration.
        /// </summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>
        /// A GameObject kept out of the scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                frame++;
                Time.real += Step;
                Time.scaled += Time.deltaTime;
                Each(b => b.enabled && awoken.Contains(b) && started.Add(b), "Start");
                for (fixedTime += Time.deltaTime; fixedTime >= Step - 1e-6; fixedTime -= Step)
                {
                    Each(b => b.enabled && started.Contains(b), "FixedUpdate");
                    foreach (var body in Live<Rigidbody2D>().Where(r => !r.isKinematic))
                    {
                        var constant = body.GetComponent<ConstantForce2D>();
                        if (constant != null && constant.enabled)
                        {
                            body.AddForce(constant.force);
                        }
                        body.transform.position += (Vector3)(body.velocity * Step);
                    }
                }
                Each(b => b.enabled && started.Contains(b), "Update");
                foreach (var c in coroutines.ToArray())
                {
                    if (coroutines.Contains(c) && c.Ready)
                    {
                        c.Step();
                    }
                }
                Each(b => b.enabled && started.Contains(b), "LateUpdate");
                foreach (var source in Live<AudioSource>().Where(s => s.isPlaying))
                {
                    source.time += Step;
                }
                EndFrame();
            }
        }

        static void EndFrame()
        {
            foreach (var d in destroys.Where(d => d.at <= Time.scaled + 1e-6).ToArray())
            {
                destroys.Remove(d);
                Remove(d.target);
            }
            Input.keysDown.Clear();
            if (pendingScene >= 0)
            {
                var scene = scenes[pendingScene];
                pendingScene = -1;
                foreach (var o in objects.Where(o => o.transform.parent == null && !o.keep).ToArray())
                {
                    Remove(o);
                }
                activeScene = scene.name;
                building = true;
                scene.build();
                building = false;
                Wake();
            }
        }

        static void Remove(UnityEngine.Object target)
        {
            target.destroyed = true;
            if (target is GameObject o)
            {
                objects.Remove(o);
                o.components.ForEach(c => c.destroyed = true);
                o.transform.children.ForEach(c => Remove(c.gameObject));
            }
            else if (target is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            coroutines.RemoveAll(c => c.owner.destroyed);
        }

        /// <summary>
        /// Awake for each behaviour on an active object that has not woken yet; it waits while a
        /// scene is being built.
        /// </summary>
        internal static void Wake()
        {
            if (!building)
            {
                Each(b => awoken.Add(b), "Awake");
            }
        }

        static IEnumerable<T> Live<T>()
        {
            var snapshot = objects.ToArray();
            foreach (var o in snapshot)
            {
                foreach (var c in o.components.OfType<T>().ToArray())
                {
                    if (o.activeInHierarchy)
                    {
                        yield return c;
                    }
                }
            }
        }

        static void Each(Func<MonoBehaviour, bool> when, string message)
        {
            foreach (var b in Live<MonoBehaviour>())
            {
                if (!b.destroyed && when(b))
                {
                    Send(b, message, null);
                }
            }
        }

        /// <summary>
        /// Calls a message method by name, private ones too; one that returns IEnumerator runs as a
        /// coroutine.
        /// </summary>
        static void Send(MonoBehaviour target, string message, object argument)
        {
            if (Call(target, message, argument) is IEnumerator routine)
            {
                target.StartCoroutine(routine);
            }
        }

        internal static object Call(MonoBehaviour target, string message, object argument)
        {
            var key = (target.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                messages[key] = method = target.GetType().GetMethod(message, Members);
            }
            try
            {
                return method?.Invoke(target, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Delivers a collision between a and b to both: each is told of the other.
        /// </summary>
        public static void Collide(GameObject a, GameObject b, Contact contact)
        {
            Deliver(a, "OnCollision" + contact + "2D", new Collision2D { gameObject = b });
            Deliver(b, "OnCollision" + contact + "2D", new Collision2D { gameObject = a });
        }

        /// <summary>
        /// Delivers a trigger contact between a and b to both: each is given the other's collider.
        /// </summary>
        public static void Trigger(GameObject a, GameObject b, Contact contact)
        {
            Deliver(a, "OnTrigger" + contact + "2D", b.GetComponent<Collider2D>());
            Deliver(b, "OnTrigger" + contact + "2D", a.GetComponent<Collider2D>());
        }

        static void Deliver(GameObject target, string message, object argument)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToArray())
            {
                if (target.activeInHierarchy)
                {
                    Send(b, message, argument);
                }
            }
        }

        /// <summary>
        /// Clicks a button, only while it is interactable and active, as Unity's EventSystem does.
        /// </summary>
        public static void Click(Button button)
        {
            if (button.interactable && button.enabled && button.gameObject.activeInHierarchy)
            {
                button.onClick.Invoke();
            }
        }

        public static void Press(GameObject target) => Pointer<IPointerDownHandler>(target, h => h.OnPointerDown(new PointerEventData()));

        public static void Release(GameObject target) => Pointer<IPointerUpHandler>(target, h => h.OnPointerUp(new PointerEventData()));

        static void Pointer<T>(GameObject target, Action<T> handle)
        {
            if (target.activeInHierarchy)
            {
                target.components.OfType<T>().ToList().ForEach(handle);
            }
        }

        /// <summary>
        /// The player watches the rewarded video on screen to its end, or closes it early, and the
        /// ad SDK tells its listener. The stand-in has no reward settings, so the amount is 0.
        /// </summary>
        public static void EndVideo(bool watched)
        {
            if (Appodeal.videoShown)
            {
                Appodeal.videoShown = false;
                if (watched)
                {
                    Appodeal.rewardedVideoListener?.onRewardedVideoFinished(0, "");
                }
                Appodeal.rewardedVideoListener?.onRewardedVideoClosed(watched);
            }
        }

        /// <summary>
        /// The Horizontal axis that Input reports, from -1 to 1.
        /// </summary>
        public static void Axis(float horizontal) => Input.horizontal = horizontal;

        /// <summary>
        /// A key that Input reports as pressed during the next frame.
        /// </summary>
        public static void Key(KeyCode key) => Input.keysDown.Add(key);
    }
}
