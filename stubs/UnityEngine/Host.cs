// The host side of the engine stand-in: what the Unity player does around the scripts. It keeps the
// scene's objects, builds scenes from registered builders, steps frames (Start, Update, coroutines,
// OnGUI, trigger and mouse messages, end-of-frame destruction and scene loads) and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static bool makingPrefab;
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static int deferDepth;
        internal static string pendingScene;

        /// <summary>What the scripts wrote with Debug.Log and Debug.LogError.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Exceptions thrown by scripts; the player logs them and goes on, as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Names of the audio clips played, in order.</summary>
        public static readonly List<string> Played = new List<string>();
        /// <summary>URLs handed to Application.OpenURL.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();
        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<(Rect rect, Color color)> Drawn = new List<(Rect, Color)>();

        /// <summary>Empties the world: objects, scenes, resources, prefs, input, time and logs.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList()) if (g.transform.parent == null) DestroyNow(g);
            objects.Clear(); destroyQueue.Clear(); builders.Clear(); resources.Clear(); pendingAwake.Clear();
            touching.Clear(); Log.Clear(); Errors.Clear(); Played.Clear(); OpenedURLs.Clear(); Drawn.Clear();
            deferDepth = 0; makingPrefab = false; pendingScene = null;
            Application.loadedLevelName = "";
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Random.InitState(1);
        }

        /// <summary>Registers what a scene holds; loading the scene runs it.</summary>
        public static void Scene(string name, Action build) => builders[name] = build;

        /// <summary>Loads a scene at once, as the player loads the first scene.</summary>
        public static void Load(string name)
        {
            LoadNow(name);
            ProcessDestroys();
        }

        /// <summary>Adds objects to the current scene as a scene file would: fields are set before Awake runs.</summary>
        public static void Build(Action build)
        {
            deferDepth++;
            try { build(); }
            finally { if (--deferDepth == 0) Flush(); }
        }

        /// <summary>A prefab: kept outside the scene, never updated nor found, only instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            makingPrefab = true;
            try { return new GameObject(name); }
            finally { makingPrefab = false; }
        }

        /// <summary>What Resources.Load answers for a path.</summary>
        public static void Resource(string path, Object asset) => resources[path] = asset;

        /// <summary>Sets a field as the inspector would, private serialized fields included.</summary>
        public static void Set(object target, string field, object value)
        {
            var f = Field(target.GetType(), field);
            if (value != null && f.FieldType.IsPrimitive && value.GetType() != f.FieldType) value = Convert.ChangeType(value, f.FieldType);
            f.SetValue(target, value);
        }

        /// <summary>Reads a field that the inspector or the debugger would show.</summary>
        public static T Get<T>(object target, string field) => (T)Field(target.GetType(), field).GetValue(target);

        static FieldInfo Field(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) return f;
            }
            throw new MissingFieldException(name);
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Steps frames until the given time has passed at the current time scale.</summary>
        public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / FrameTime - 1e-3));

        /// <summary>Steps frames until the condition holds; false if it never did within maxFrames.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 3600)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        public static void Hold(KeyCode key, bool held) => Input.SetKey(key, held);
        /// <summary>The key goes down in the next frame and up after it.</summary>
        public static void Press(KeyCode key) => Input.Press(key);
        /// <summary>A touch that begins in the next frame at a screen position.</summary>
        public static void Touch(Vector2 screenPosition) => Input.AddTouch(screenPosition);
        public static void Mouse(Vector2 screenPosition, bool held) => Input.SetMouse(screenPosition, held);
        /// <summary>The left button goes down in the next frame at a screen position, and up after it.</summary>
        public static void Click(Vector2 screenPosition) => Input.Click(screenPosition);

        /// <summary>Reports a trigger contact to one side at once, as the physics step would.</summary>
        public static void Trigger(Component target, Collider2D other) => SendAll(target.gameObject, "OnTriggerEnter2D", other);

        /// <summary>The screen position of a world point, through the main camera.</summary>
        public static Vector2 ToScreen(Vector3 world) => Camera.main.WorldToScreenPoint(world);

        // ---- the frame ----

        static void Frame()
        {
            Time.Advance();
            Input.Begin();
            foreach (var mb in Behaviours())
                if (!mb.started && mb.awoken && Runs(mb)) { mb.started = true; Send(mb, "Start"); }
            Triggers();
            // OnMouseDown goes here to every object with an enabled collider under the point,
            // while Unity sends it only to the collider its raycast hits.
            if (Input.GetMouseButtonDown(0) && Camera.main != null)
            {
                Vector2 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                foreach (var g in Colliders().Where(c => c.Contains(p)).Select(c => c.gameObject).Distinct().ToList())
                    SendAll(g, "OnMouseDown");
            }
            foreach (var mb in Behaviours())
                if (mb.started && Runs(mb)) Send(mb, "Update");
            foreach (var mb in Behaviours())
                foreach (var c in mb.coroutines.ToList())
                    if (!c.done && c.lastFrame != Time.frameCount && Time.time >= c.resumeAt && !mb.destroyed) Advance(mb, c);
            Drawn.Clear();
            // OnGUI is sent once per frame in this stub, whereas Unity calls it several times a
            // frame, once for each GUI event such as layout and repaint, so Drawn holds a single
            // pass.
            foreach (var mb in Behaviours())
                if (mb.started && Runs(mb)) Send(mb, "OnGUI");
            ProcessDestroys();
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                LoadNow(s);
                ProcessDestroys();
            }
            Input.End();
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

        static List<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.go.activeInHierarchy;

        internal static IEnumerable<Collider2D> Colliders() => Live().SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled && !c.destroyed);

        /// <summary>
        /// Only OnTriggerEnter2D is sent, once when a pair starts to overlap; Unity also sends
        /// OnTriggerStay2D and OnTriggerExit2D, and needs a Rigidbody2D on one side and isTrigger
        /// set, neither of which this stub models.
        /// </summary>
        static void Triggers()
        {
            var cols = Colliders().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                    if (cols[i].gameObject != cols[j].gameObject && cols[i].Overlaps(cols[j])) now.Add((cols[i], cols[j]));
            var old = touching;
            touching = now;
            foreach (var (a, b) in now)
            {
                if (old.Contains((a, b))) continue;
                bool Both() => a.enabled && !a.destroyed && b.enabled && !b.destroyed;
                if (Both()) SendAll(a.gameObject, "OnTriggerEnter2D", b);
                if (Both()) SendAll(b.gameObject, "OnTriggerEnter2D", a);
            }
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var b = t; b != null && m == null; b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            return methods[(t, name)] = m;
        }

        internal static void Send(Component c, string message, params object[] args)
        {
            var m = FindMethod(c.GetType(), message);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Error(e.InnerException); }
        }

        static void SendAll(GameObject g, string message, params object[] args)
        {
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed) Send(mb, message, args);
        }

        static void Error(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        // ---- life of objects ----

        internal static void Attach(GameObject g, Component c)
        {
            c.go = g;
            g.components.Add(c);
            if (!(c is MonoBehaviour mb) || g.isPrefab) return;
            if (deferDepth > 0) pendingAwake.Add(mb);
            else if (g.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Send(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy) Send(mb, "OnEnable");
        }

        static void Flush()
        {
            var list = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (var mb in list)
                if (!mb.destroyed && !mb.go.isPrefab && mb.go.activeInHierarchy) Wake(mb);
        }

        static IEnumerable<GameObject> Tree(GameObject g, bool activeOnly)
        {
            yield return g;
            foreach (Transform t in g.transform)
                if (!activeOnly || t.gameObject.activeSelf)
                    foreach (var d in Tree(t.gameObject, activeOnly)) yield return d;
        }

        internal static void Activated(GameObject g)
        {
            if (g.isPrefab) return;
            foreach (var mb in Tree(g, true).SelectMany(x => x.components).OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed) continue;
                if (!mb.awoken) { if (deferDepth > 0) pendingAwake.Add(mb); else Wake(mb); }
                else if (mb.enabled) Send(mb, "OnEnable");
            }
        }

        internal static void Deactivated(GameObject g)
        {
            if (g.isPrefab) return;
            foreach (var mb in Tree(g, true).SelectMany(x => x.components).OfType<MonoBehaviour>().ToList())
            {
                mb.StopAllCoroutines();
                if (mb.awoken && mb.enabled && !mb.destroyed) Send(mb, "OnDisable");
            }
        }

        internal static void MakePrefab(GameObject g)
        {
            foreach (var d in Tree(g, false).ToList()) { d.isPrefab = true; objects.Remove(d); }
        }

        internal static void Destroy(Object o)
        {
            if (o == null || o.pendingDestroy || !(o is GameObject || o is Component)) return;
            o.pendingDestroy = true;
            destroyQueue.Add(o);
        }

        static void ProcessDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                var o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (Transform t in g.transform) DestroyNow(t.gameObject);
                foreach (var c in g.components.ToList()) Kill(c);
                g.destroyed = true;
                objects.Remove(g);
                g.transform.parent_?.children.Remove(g.transform);
            }
            else if (o is Component c && !(c is Transform))
            {
                Kill(c);
                c.go.components.Remove(c);
            }
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent to a destroyed behaviour in this stub, though Unity
        /// sends both; only its coroutines stop.
        /// </summary>
        static void Kill(Component c)
        {
            if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            c.destroyed = true;
        }

        static void LoadNow(string name)
        {
            foreach (var g in objects.ToList())
                if (g.transform.parent == null && !g.keep) DestroyNow(g);
            touching.Clear();
            Application.loadedLevelName = name;
            if (builders.TryGetValue(name, out var build)) Build(build);
        }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(routine);
            mb.coroutines.Add(c);
            Advance(mb, c);
            return c;
        }

        static void Advance(MonoBehaviour mb, Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Error(e); more = false; }
            if (!more) { c.done = true; mb.coroutines.Remove(c); return; }
            // Only WaitForSeconds delays the routine here; any other yielded value, a nested
            // Coroutine or WaitForEndOfFrame included, resumes it in the next frame, whereas Unity
            // waits for the nested routine to finish or resumes at the end of the same frame. The
            // 1e-4 s slack keeps float error from costing a frame: a 0.5 s wait begun at time t
            // resumes once Time.time reaches t + 0.4999.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds - 1e-4f : 0;
        }

        // ---- instantiation ----

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = null;
            Build(() =>
            {
                clone = CloneTree(src, null, map);
                foreach (var pair in map)
                    if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
                clone.name = src.name + "(Clone)";
                clone.transform.lp = position ?? src.transform.position;
                clone.transform.lr = rotation ?? src.transform.rotation;
                clone.transform.ls = src.transform.lossyScale;
            });
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag };
            g.activeSelf_ = src.activeSelf_;
            if (src.transform is RectTransform srt) ((RectTransform)g.AddComponent(typeof(RectTransform))).size = srt.size;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.lp = src.transform.lp;
            g.transform.lr = src.transform.lr;
            g.transform.ls = src.transform.ls;
            if (parent != null) { g.transform.parent_ = parent; parent.children.Add(g.transform); }
            foreach (var c in src.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = n;
                Attach(g, n);
            }
            foreach (Transform t in src.transform) CloneTree(t.gameObject, g.transform, map);
            return g;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    bool engine = t.Assembly == typeof(Object).Assembly;
                    if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in list) copy.Add(Remap(e, map));
                return copy;
            }
            return v;
        }
    }
}
