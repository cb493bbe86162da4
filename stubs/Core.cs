// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour and coroutines), with only the members that the game's scripts call.
// Unity does not run here; StandIn.Host drives these objects frame by frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The components of type T on active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object => Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        public static void Destroy(Object obj, float t = 0f) => Host.destroys.Add((obj, Time.scaled + t));

        /// <summary>
        /// The keep flag is set on any GameObject here, including a child. Unity keeps only root
        /// objects through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;

        /// <summary>
        /// An active copy in the scene, with its children and components; references inside the
        /// copied hierarchy point to the copies. A component's own collections are not shared.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                for (var type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(Host.Members | System.Reflection.BindingFlags.DeclaredOnly).Where(f => !f.IsInitOnly))
                    {
                        var value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
                    }
                }
            }
            // The rotation argument is ignored here, while Unity gives the copy that rotation.
            copy.transform.position = position;
            Host.Wake();
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Skip(1))
            {
                var added = (Component)System.Activator.CreateInstance(component.GetType());
                added.gameObject = copy;
                copy.components.Add(added);
                map[component] = added;
            }
            foreach (var child in source.transform.children)
            {
                Copy(child.gameObject, copy.transform, map);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        /// <summary>
        /// A prefab is kept out of the scene: it is never active in the hierarchy.
        /// </summary>
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Host.Wake();
            }
            else
            {
                Host.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Host.Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            return new[] { GetComponent<T>() }.Concat(transform.children.Select(c => c.gameObject.GetComponentInChildren<T>())).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// A name containing '/' is matched whole here, whereas Unity reads it as a path through
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        /// <summary>
        /// Setting the parent keeps the world position, as in Unity.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            // The world position is the sum of the parents' local positions. Unlike Unity, it
            // ignores their scale and rotation.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Turns the position about point; the only axis the game uses is z.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            // Only the position turns here, by angle times axis.z. Unity also turns the object's
            // rotation and accepts any axis.
            double radians = angle * axis.z * System.Math.PI / 180;
            float cos = (float)System.Math.Cos(radians), sin = (float)System.Math.Sin(radians);
            var offset = position - point;
            position = point + new Vector3(offset.x * cos - offset.y * sin, offset.x * sin + offset.y * cos, offset.z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName, null), methodName);

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            var coroutine = new Coroutine { owner = this, routine = routine, methodName = methodName };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(string methodName) => Host.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);

        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        int frame;
        double resumeAt;

        internal bool Ready => frame < Host.frame && Time.scaled + 1e-6 >= resumeAt && !(routine.Current is Coroutine inner && !inner.done);

        internal void Step()
        {
            frame = Host.frame;
            done = !routine.MoveNext();
            if (done)
            {
                Host.coroutines.Remove(this);
            }
            resumeAt = routine.Current is WaitForSeconds wait ? Time.scaled + wait.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
