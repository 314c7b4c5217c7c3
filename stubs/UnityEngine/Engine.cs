// Stands in for the Unity engine: the scene, the frame loop, Instantiate's copy and the output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame counts as this fixed 0.02 seconds of Animator time, while in Unity a frame's
        /// length varies with how long it takes.
        /// </summary>
        internal const float Step = 0.02f;

        /// <summary>Where print, sounds, scene loads, errors and the player's answers go.</summary>
        public static TextWriter Out = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        private static readonly List<Object> doomed = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static List<Collider2D> hovered = new List<Collider2D>();
        internal static Scene activeScene;
        internal static int? pendingScene;

        /// <summary>Clears the scene, the input and the scene list, and seeds Random anew.</summary>
        public static void Reset()
        {
            objects.Clear();
            scenes.Clear();
            doomed.Clear();
            hovered.Clear();
            activeScene = default;
            pendingScene = null;
            // Random starts from the fixed seed 1 after each Reset, so runs repeat; Unity seeds
            // its generator differently at each launch.
            Random.generator = new System.Random(1);
            Input.EndFrame();
            Input.buttonHeld = false;
            Input.mousePosition = new Vector3(640f, 360f, 0f);
        }

        public static void AddScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = (name, build);
        }

        /// <summary>Clears the scene, builds the one of that index, makes it active, then wakes it.</summary>
        public static void LoadScene(int buildIndex)
        {
            pendingScene = null;
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear();
            hovered.Clear();
            var scene = scenes[buildIndex];
            scene.build();
            activeScene = new Scene(scene.name, buildIndex);
            Out.WriteLine("scene " + scene.name);
            Awake(objects.ToList());
        }

        /// <summary>Takes the object and its children out of the running scene, as a prefab.</summary>
        public static T Prefab<T>(T prefab) where T : Component
        {
            foreach (Transform t in Tree(prefab.transform))
            {
                t.gameObject.inScene = false;
                objects.Remove(t.gameObject);
            }
            return prefab;
        }

        internal static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed); } }

        /// <summary>The newest active object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Objects.LastOrDefault(g => g.name == name);
        }

        internal static T Find<T>() where T : Component
        {
            foreach (GameObject g in Objects)
            {
                T c = g.GetComponent<T>();
                if (c != null) return c;
            }
            return null;
        }

        internal static void Register(GameObject g)
        {
            g.inScene = true;
            objects.Add(g);
        }

        internal static IEnumerable<Transform> Tree(Transform root)
        {
            yield return root;
            foreach (Transform child in root.children.ToArray())
                foreach (Transform t in Tree(child)) yield return t;
        }

        /// <summary>Awake on each behaviour of the objects, then their play-on-awake sounds.</summary>
        internal static void Awake(List<GameObject> tree)
        {
            foreach (GameObject g in tree) Message(g, "Awake");
            foreach (GameObject g in tree)
                foreach (AudioSource s in g.components.OfType<AudioSource>())
                    if (s.playOnAwake) s.Play();
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null)) doomed.Add(obj);
        }

        /// <summary>Calls a message method, whatever its access; an exception becomes an `error` line.</summary>
        internal static void Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, message)] = m;
            }
            if (m == null) return;
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                Out.WriteLine("error " + inner.GetType().Name + " in " + type.Name + "." + message + ": " + inner.Message);
            }
        }

        private static bool Active(Component c)
        {
            return c.gameObject.inScene && !c.IsDestroyed();
        }

        /// <summary>One frame: the pointer, Start, Update, Animators, LateUpdate, then the end of the frame.</summary>
        public static void Frame()
        {
            Pointer();
            var behaviours = Objects.SelectMany(g => g.components).ToList();
            foreach (MonoBehaviour b in behaviours.OfType<MonoBehaviour>())
            {
                if (!b.started && b.enabled && Active(b)) { b.started = true; Send(b, "Start"); }
            }
            foreach (MonoBehaviour b in behaviours.OfType<MonoBehaviour>())
                if (b.started && b.enabled && Active(b)) Send(b, "Update");
            foreach (Animator a in behaviours.OfType<Animator>())
                if (a.enabled && Active(a)) a.Tick(Step);
            foreach (MonoBehaviour b in behaviours.OfType<MonoBehaviour>())
                if (b.started && b.enabled && Active(b)) Send(b, "LateUpdate");
            EndOfFrame();
            Input.EndFrame();
        }

        private static void Pointer()
        {
            Camera camera = Camera.main;
            if (camera == null) return;
            Vector2 point = camera.ScreenToWorldPoint(Input.mousePosition);
            // Every enabled collider under the pointer gets OnMouseEnter and later OnMouseExit,
            // overlapping ones included; Unity sends these only to the collider its mouse ray hits
            // first.
            var under = Objects.SelectMany(g => g.components).OfType<Collider2D>()
                .Where(c => c.enabled && c.Contains(point)).ToList();
            foreach (Collider2D c in hovered.Except(under, ReferenceEqualityComparer.Instance).Cast<Collider2D>().ToList())
                if (Active(c)) Message(c.gameObject, "OnMouseExit");
            foreach (Collider2D c in under.Except(hovered, ReferenceEqualityComparer.Instance).Cast<Collider2D>().ToList())
                Message(c.gameObject, "OnMouseEnter");
            hovered = under;
        }

        internal static void Message(GameObject g, string message)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, message);
        }

        private static void EndOfFrame()
        {
            foreach (Object obj in doomed.ToList())
            {
                if (obj is GameObject g)
                {
                    if (g.transform.parent != null && !g.transform.parent.gameObject.destroyed)
                        g.transform.parent.children.Remove(g.transform);
                    foreach (Transform t in Tree(g.transform))
                    {
                        t.gameObject.destroyed = true;
                        objects.Remove(t.gameObject);
                    }
                }
                else if (obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else obj.destroyed = true;
            }
            doomed.Clear();
            if (pendingScene.HasValue) LoadScene(pendingScene.Value);
        }

        /// <summary>Copies the object with its children and their components, field by field; each
        /// reference to an object inside the original points at that object's copy.</summary>
        internal static Dictionary<Object, Object> Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            foreach (Transform t in Tree(original.transform))
            {
                GameObject g = new GameObject(t.gameObject.name);
                map[t.gameObject] = g;
                map[t] = g.transform;
                foreach (Component c in t.gameObject.components.Skip(1))
                {
                    Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.gameObject = g;
                    g.components.Add(copy);
                    map[c] = copy;
                }
            }
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Transform t)
                {
                    Transform copy = (Transform)pair.Value;
                    if (t != original.transform) copy.parent = (Transform)map[t.parent];
                    copy.localPosition = t.localPosition;
                    copy.localScale = t.localScale;
                    copy.rotation = t.rotation;
                }
                else if (pair.Key is Component c)
                {
                    // Every field is copied, private and non-serialized ones included, and arrays
                    // of references are cloned with their entries remapped; Unity's Instantiate
                    // copies only serialized fields and leaves the others at their initial values.
                    for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(pair.Value, Remap(f.GetValue(c), map));
                    ((Component)pair.Value).AfterCopy();
                }
            }
            return map;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Array array && !array.GetType().GetElementType().IsValueType)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++) result.SetValue(Remap(result.GetValue(i), map), i);
                return result;
            }
            return value;
        }
    }
}
