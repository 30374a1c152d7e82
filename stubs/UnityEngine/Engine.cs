// Stand-in for the Unity engine's player loop (not a Unity API): scenes, the life cycle of
// scripts, Invoke, Destroy, Instantiate and the blank scene content, run frame by frame by a host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public class SceneSlot
        {
            public int index;
            public readonly List<GameObject> roots = new List<GameObject>();
        }
        internal class Call
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        public const float FrameTime = 1f / 30;
        // The host's build settings: build index -> makes that scene's objects.
        public static Action<int> BuildScene;
        public static SceneSlot active = new SceneSlot();
        public static readonly SceneSlot kept = new SceneSlot { index = -1 };
        internal static SceneSlot building = active;
        static bool loading;
        static int pendingLoad = -1;
        static AsyncOperation pendingOp;
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        // Every exception a script threw, for the tests to read.
        public static readonly List<Exception> errors = new List<Exception>();

        /// <summary>Clears everything and builds scene index, as when the player starts.</summary>
        public static void Start(int index)
        {
            foreach (GameObject g in kept.roots.Concat(active.roots).ToList()) DestroyNow(g);
            kept.roots.Clear();
            scripts.Clear();
            destroys.Clear();
            errors.Clear();
            pendingLoad = -1;
            Time.time = 0;
            Time.timeScale = 1;
            Input.Clear();
            Load(index);
        }

        static void Load(int index)
        {
            foreach (GameObject g in active.roots.ToList()) DestroyNow(g);
            active = new SceneSlot { index = index };
            building = active;
            loading = true;
            try { BuildScene(index); }
            finally { loading = false; }
            foreach (GameObject g in active.roots.ToList()) Wake(g);
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            pendingLoad = index;
            pendingOp = new AsyncOperation();
            return pendingOp;
        }

        /// <summary>Runs one frame of 1/30 s game time.</summary>
        public static void Frame()
        {
            Input.NextFrame();
            // Every frame advances a fixed 1/30 s times timeScale, unlike Unity, where deltaTime
            // is the measured length of the last frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            for (int i = 0; i < scripts.Count; i++)
            {
                MonoBehaviour m = scripts[i];
                if (m.awoken && !m.started && !m.destroyed && m.isActiveAndEnabled)
                {
                    m.started = true;
                    Send(m, "Start");
                }
            }
            foreach (MonoBehaviour m in scripts.ToList())
            {
                if (m.started && !m.destroyed && m.isActiveAndEnabled) Send(m, "Update");
            }
            RunCalls();
            foreach (var d in destroys.Where(d => d.Key <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Value);
            }
            if (pendingLoad >= 0)
            {
                int i = pendingLoad;
                pendingLoad = -1;
                Load(i);
                // progress jumps straight from 0 to 1 here, unlike Unity, where it rises while the
                // scene loads.
                pendingOp.isDone = true;
                pendingOp.progress = 1;
            }
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < n; i++) Frame();
        }

        static void RunCalls()
        {
            while (true)
            {
                Call c = scripts.Where(m => !m.destroyed).SelectMany(m => m.calls)
                    .Where(k => k.due <= Time.time + 1e-4f).OrderBy(k => k.due).FirstOrDefault();
                if (c == null) return;
                if (c.repeat >= 0) c.due += Math.Max(c.repeat, FrameTime);
                else c.target.calls.Remove(c);
                Send(c.target, c.method);
            }
        }

        internal static void Schedule(MonoBehaviour m, string method, float time, float repeat)
        {
            m.calls.Add(new Call { target = m, method = method, due = Time.time + time, repeat = repeat });
        }

        /// <summary>Calls a script's method by name, as the engine does; an exception is printed
        /// and ends only that call.</summary>
        public static object Send(object target, string name, params object[] args)
        {
            Type t = target.GetType();
            string key = t.FullName + "." + name + "/" + args.Length;
            if (!methods.TryGetValue(key, out MethodInfo mi))
            {
                for (Type k = t; k != null && mi == null; k = k.BaseType)
                {
                    mi = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                }
                methods[key] = mi;
            }
            if (mi == null) return null;
            try
            {
                return mi.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                errors.Add(inner);
                Console.WriteLine(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
                Application.Report(inner.GetType().Name + ": " + inner.Message, inner.StackTrace, LogType.Exception);
                return null;
            }
        }

        internal static void AddRoot(GameObject g)
        {
            if (g.scene != null && !g.scene.roots.Contains(g)) g.scene.roots.Add(g);
        }
        internal static void RemoveRoot(GameObject g)
        {
            if (g.scene != null) g.scene.roots.Remove(g);
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject g = target is Component c ? c.gameObject : target as GameObject;
            if (g == null) return;
            g = g.transform.root.gameObject;
            RemoveRoot(g);
            foreach (GameObject x in Tree(g)) x.scene = kept;
            AddRoot(g);
        }

        /// <summary>The object and all below it, in hierarchy order.</summary>
        public static IEnumerable<GameObject> Tree(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform.children.ToList())
                foreach (GameObject x in Tree(c.gameObject)) yield return x;
        }

        /// <summary>Every object of the loaded scenes, in hierarchy order.</summary>
        public static IEnumerable<GameObject> Scene()
        {
            return active.roots.Concat(kept.roots).ToList().SelectMany(Tree);
        }

        /// <summary>The live components of type T (in the loaded scenes), in creation order.</summary>
        public static IEnumerable<T> Live<T>()
        {
            return Live(typeof(T)).Cast<T>();
        }
        public static IEnumerable<Component> Live(Type t)
        {
            HashSet<GameObject> inScene = new HashSet<GameObject>(Scene());
            return inScene.SelectMany(g => g.components).Where(c => t.IsInstanceOfType(c) && !c.destroyed).OrderBy(c => c.id);
        }

        public static GameObject Find(string name)
        {
            // Matches only the plain name of an active object, unlike Unity's GameObject.Find,
            // which also takes a path with '/' through the hierarchy.
            return Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour m && !scripts.Contains(m)) scripts.Add(m);
            if (!loading && c.gameObject.scene != null) Wake(c.gameObject);
        }

        /// <summary>Fills the blank scene content, then runs Awake, on the scripts of an active
        /// object in a scene that have not woken yet.</summary>
        internal static void Wake(GameObject g)
        {
            if (loading || g.scene == null || !g.activeInHierarchy) return;
            List<MonoBehaviour> waking = Tree(g).Where(x => x.activeInHierarchy)
                .SelectMany(x => x.components.OfType<MonoBehaviour>()).Where(m => !m.awoken && !m.destroyed).ToList();
            foreach (MonoBehaviour m in waking)
            {
                m.awoken = true;
                if (!scripts.Contains(m)) scripts.Add(m);
                Fill(m);
            }
            foreach (MonoBehaviour m in waking) Send(m, "Awake");
        }

        static IEnumerable<FieldInfo> Serialized(Type t)
        {
            for (; t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic && (f.Attributes & FieldAttributes.NotSerialized) == 0) || f.IsDefined(typeof(SerializeField), false)) yield return f;
        }

        /// <summary>Fields the host's build settings leave empty ("Type.field"), as a scene's
        /// None.</summary>
        public static readonly HashSet<string> Empty = new HashSet<string>();
        static readonly List<Type> filling = new List<Type>();

        /// <summary>Each null serialized field of an Object type gets a blank object of that
        /// type, as the scene's widgets and prefab references would be.</summary>
        static void Fill(Component m)
        {
            filling.Add(m.GetType());
            try
            {
                // In Unity, a reference left None in the scene stays null and using it throws;
                // here it gets a blank object, so such a script goes on running.
                foreach (FieldInfo f in Serialized(m.GetType()))
                {
                    if (f.IsDefined(typeof(HideInInspector), false) || Empty.Contains(f.DeclaringType.Name + "." + f.Name)) continue;
                    Type t = f.FieldType;
                    object v = f.GetValue(m);
                    // A type already being filled above stays empty here, so the blanks end.
                    if (typeof(Object).IsAssignableFrom(t) && (Object)v == null && !filling.Contains(t))
                        f.SetValue(m, Blank(t, f.Name, m.gameObject));
                    else if (t.IsArray && v == null)
                        f.SetValue(m, Array.CreateInstance(t.GetElementType(), 0));
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && v == null)
                        f.SetValue(m, Activator.CreateInstance(t));
                }
            }
            finally { filling.RemoveAt(filling.Count - 1); }
        }

        /// <summary>A blank object of type t. Engine widgets sit under owner; a game script is
        /// inert like a prefab asset, outside every scene, with its own content filled.</summary>
        public static Object Blank(Type t, string name, GameObject owner)
        {
            bool asset = owner == null || (typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Engine).Assembly);
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                SceneSlot was = building;
                building = asset ? null : owner.scene;
                try
                {
                    GameObject g = new GameObject(name);
                    if (!asset) g.transform.SetParent(owner.transform, false);
                    if (t == typeof(GameObject)) return g;
                    if (typeof(Transform).IsAssignableFrom(t)) return g.transform;
                    Component c = (Component)Activator.CreateInstance(t);
                    g.Attach(c);
                    if (c is MonoBehaviour) Fill(c);
                    return c;
                }
                finally { building = was; }
            }
            Object o = (Object)Activator.CreateInstance(t);
            o.name = name;
            return o;
        }

        internal static Object Copy(Object original, Transform parent)
        {
            GameObject g = original as GameObject ?? (original as Component)?.gameObject;
            if (g == null)
            {
                // Copies every instance field, including non-serialized ones, unlike Unity's
                // Instantiate, which clones only serialized fields.
                Object o = (Object)Activator.CreateInstance(original.GetType());
                foreach (FieldInfo f in original.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.DeclaringType != typeof(Object)) f.SetValue(o, f.GetValue(original));
                o.name = original.name + "(Clone)";
                return o;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            building = active;
            GameObject root = CopyTree(g, map);
            root.name = g.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (parent != null) root.transform.SetParent(parent, false);
            foreach (Component c in Tree(root).SelectMany(x => x.components))
                if (c is MonoBehaviour m && !scripts.Contains(m)) scripts.Add(m);
            Wake(root);
            return map[original];
        }

        static GameObject CopyTree(GameObject g, Dictionary<Object, Object> map)
        {
            GameObject n = new GameObject(g.name);
            n.active = g.active;
            n.tag = g.tag;
            n.layer = g.layer;
            map[g] = n;
            RectTransform from = (RectTransform)g.transform, to = (RectTransform)n.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            to.anchoredPosition = from.anchoredPosition;
            to.sizeDelta = from.sizeDelta;
            map[from] = to;
            foreach (Component c in g.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component k = (Component)Activator.CreateInstance(c.GetType());
                n.Attach(k);
                map[c] = k;
            }
            foreach (Transform child in g.transform.children.ToList())
                CopyTree(child.gameObject, map).transform.SetParent(to, false);
            return n;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Listeners added while playing are not serialized: a copy's button starts without them.
            IEnumerable<FieldInfo> fields = from.GetType().Assembly == typeof(Engine).Assembly
                ? AllFields(from.GetType()).Where(f => !typeof(Events.UnityEvent).IsAssignableFrom(f.FieldType))
                : Serialized(from.GetType()).Where(f => Copyable(f.FieldType));
            foreach (FieldInfo f in fields)
                f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static IEnumerable<FieldInfo> AllFields(Type t)
        {
            for (; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static bool Copyable(Type t)
        {
            if (t.IsArray) return Copyable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Copyable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == typeof(Engine).Assembly);
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (v is Array a)
            {
                Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
                return b;
            }
            if (v is IList l && v.GetType().IsGenericType && !(v is Array))
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in l) n.Add(Remap(x, map));
                return n;
            }
            return v;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null)) return;
            destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                List<GameObject> tree = Tree(g).ToList();
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                else RemoveRoot(g);
                foreach (GameObject x in tree)
                {
                    x.destroyed = true;
                    foreach (Component c in x.components) Gone(c);
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                c.gameObject.components.Remove(c);
                Gone(c);
            }
            else obj.destroyed = true;
        }

        static void Gone(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour m)
            {
                m.calls.Clear();
                scripts.Remove(m);
                if (m.awoken) Send(m, "OnDestroy");
            }
        }

        /// <summary>The engine's contact: OnTriggerEnter on the scripts of obj with other's
        /// collider.</summary>
        public static void Trigger(GameObject obj, GameObject other)
        {
            // Only obj's scripts get OnTriggerEnter, and other gets a Collider if it has none.
            // Unity calls OnTriggerEnter on the scripts of both objects, and only when both have
            // colliders and one of them has a Rigidbody.
            Collider col = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
            foreach (MonoBehaviour m in obj.components.OfType<MonoBehaviour>().ToList())
                if (m.isActiveAndEnabled) Send(m, "OnTriggerEnter", col);
        }

        /// <summary>The player leaves the app: OnApplicationPause(true) on the live scripts, which
        /// may declare it without the parameter, as Unity allows.</summary>
        public static void Pause()
        {
            foreach (MonoBehaviour m in Live<MonoBehaviour>().Where(m => m.isActiveAndEnabled).ToList())
            {
                Send(m, "OnApplicationPause", true);
                Send(m, "OnApplicationPause");
            }
        }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
        /// <summary>
        /// Never read: the load completes at the end of the next Frame even when this is false,
        /// unlike Unity, where the operation then holds at progress 0.9 without activating the
        /// scene.
        /// </summary>
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.LoadAsync(sceneBuildIndex); }
    }
}
