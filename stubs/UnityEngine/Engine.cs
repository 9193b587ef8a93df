// Stand-in for the Unity engine's player loop. It keeps the scene's root objects and runs frames
// of a fixed length: Awake, OnEnable, Start, Update, OnDisable and OnDestroy, Invoke and
// InvokeRepeating, 2D collisions, Destroy at the end of the frame or after a delay, and Instantiate
// copying a hierarchy. The game's start drives it; an exception thrown by a script is printed as one
// [exception] line and the game goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        class Pending { public MonoBehaviour target; public string method; public int due, rate; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static int frameCount;
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<KeyValuePair<Object, int>> destroys = new List<KeyValuePair<Object, int>>();
        static Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> touching = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

        public static TextWriter Out = Console.Out;
        public static Vector3 pointer;
        public static bool quitRequested;
        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        public static void Print(string line) { Out.WriteLine(line); }
        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        /// <summary>Runs a call of the game's code; an exception is printed and the game goes on.</summary>
        public static void Call(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Print("[exception] " + e.GetType().Name + ": " + e.Message.Replace('\n', ' '));
            }
        }

        /// <summary>Throws the whole scene away, silently, as a new run of the program would.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) MarkDestroyed(go);
            roots.Clear();
            invokes.Clear();
            destroys.Clear();
            touching.Clear();
            keysDown.Clear();
            frameCount = 0;
            pointer = Vector3.zero;
            quitRequested = false;
        }

        public static void Run(float seconds)
        {
            // Seconds become frames at a fixed 60 per second, rounded, with at least one frame, so
            // Run(0.01f) still steps once; Unity's frame rate is not fixed like this.
            int frames = Math.Max(1, (int)Math.Round(seconds * 60f));
            for (int i = 0; i < frames && !quitRequested; i++) Step();
        }

        public static void Step()
        {
            frameCount++;
            foreach (MonoBehaviour mb in LiveScripts())
                if (!mb.started && mb.live) { mb.started = true; Send(mb, "Start", null); }
            // Physics runs once in every frame, between Start and Update, where Unity steps
            // physics on its own fixed timestep alongside FixedUpdate.
            Physics();
            foreach (MonoBehaviour mb in LiveScripts())
                if (mb.started && mb.live) Send(mb, "Update", null);
            foreach (Pending p in invokes.Where(p => p.due <= frameCount).ToArray())
            {
                if (!invokes.Contains(p)) continue;
                if (p.target.destroyed) { invokes.Remove(p); continue; }
                if (p.rate < 0) invokes.Remove(p); else p.due += p.rate;
                Send(p.target, p.method, null);
            }
            foreach (KeyValuePair<Object, int> d in destroys.Where(d => d.Value <= frameCount).ToArray())
            {
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            keysDown.Clear();
        }

        /// <summary>
        /// Rounds up to whole frames, so 0.5 seconds is 30 frames and 0.01 seconds is 1 frame. The
        /// 0.001 keeps float error in values such as 1/60 from rounding up to 2 frames.
        /// </summary>
        static int Frames(float seconds) { return (int)Math.Ceiling(seconds * 60f - 0.001f); }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
        {
            invokes.Add(new Pending { target = target, method = method, due = frameCount + Frames(time), rate = rate < 0 ? -1 : Math.Max(1, Frames(rate)) });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(p => p.target == target && p.method == method);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) Collect(root, found);
            return found;
        }

        static void Collect(GameObject go, List<GameObject> found)
        {
            if (!go.active || go.destroyed) return;
            found.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
        }

        static List<MonoBehaviour> LiveScripts()
        {
            return ActiveObjects().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => mb.live).ToList();
        }

        /// <summary>Brings the scripts of the object (and its children) up to date with its activity:
        /// Awake when first active, then OnEnable or OnDisable as they become live or not.</summary>
        internal static void Refresh(GameObject go, bool recursive)
        {
            if (go.destroyed) return;
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null) continue;
                MonoBehaviour mb = b as MonoBehaviour;
                if (active && mb != null && !mb.awoken) { mb.awoken = true; Send(mb, "Awake", null); }
                bool now = active && b.isEnabled && !b.destroyed;
                if (now == b.live) continue;
                b.live = now;
                if (mb != null) Send(mb, now ? "OnEnable" : "OnDisable", null);
            }
            if (recursive)
                foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject, true);
        }

        /// <summary>Calls a method of a script by name, private ones too, with the value when the method
        /// takes one. Returns false when the script has no such method.</summary>
        internal static bool Send(MonoBehaviour target, string name, object value)
        {
            if (target.destroyed) return false;
            MethodInfo[] found;
            if (!methods.TryGetValue((target.GetType(), name), out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
                methods[(target.GetType(), name)] = found = list.ToArray();
            }
            MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == (value == null ? 0 : 1)) ?? found.FirstOrDefault();
            if (method == null) return false;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            Call(() => method.Invoke(target, args));
            return true;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) destroys.Add(new KeyValuePair<Object, int>(obj, frameCount + Frames(t)));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb && mb.live) { mb.live = false; Send(mb, "OnDisable", null); }
                return;
            }
            bool wasActive = go.activeInHierarchy;
            go.active = false;
            if (wasActive) Refresh(go, true);
            go.active = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            else roots.Remove(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy", null);
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Copies the whole hierarchy of the original with its components and their fields,
        /// pointing references that lead inside the copied tree at the copy.</summary>
        internal static T Instantiate<T>(T original, Vector3? position) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            // Without a position, the clone's local position is the source's world position. Unity
            // keeps the original's transform and also applies a given rotation; no rotation is
            // applied here.
            copy.transform.localPosition = position ?? source.transform.position;
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            Refresh(copy, true);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            if (parent != null)
            {
                roots.Remove(go);
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            go.tag = source.tag;
            go.active = source.active;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.eulerAngles = source.transform.eulerAngles;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                // iTween components are left out of the copy, unlike Unity, which copies every
                // component.
                if (c is Transform || c is iTween || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = go;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, Remap(f.GetValue(source), map));
            if (source is Behaviour b) ((Behaviour)copy).isEnabled = b.isEnabled;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is UnityEvent e)
            {
                UnityEvent n = (UnityEvent)Activator.CreateInstance(e.GetType());
                for (int i = 0; i < e.calls.Count; i++)
                {
                    Delegate d = e.calls[i];
                    Object target = d.Target as Object;
                    bool inside = !ReferenceEquals(target, null) && map.ContainsKey(target);
                    n.calls.Add(inside ? Delegate.CreateDelegate(d.GetType(), map[target], d.Method) : d);
                    n.arguments.Add(e.arguments[i]);
                }
                return n;
            }
            if (value is Array a)
            {
                Array n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList n = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) n.Add(Remap(item, map));
                return n;
            }
            return value;
        }

        static void Physics()
        {
            List<BoxCollider2D> colliders = new List<BoxCollider2D>();
            foreach (GameObject go in ActiveObjects())
                foreach (Component c in go.components)
                {
                    if (c is BoxCollider2D box && box.isEnabled) colliders.Add(box);
                    // Gravity here is 981 units per second squared times gravityScale, pulling
                    // straight down. Bodies are never stopped by what they touch, whereas Unity
                    // uses Physics2D.gravity, -9.81 by default, and resolves contacts.
                    if (c is Rigidbody2D body && body.gravityScale > 0 && (body.constraints & RigidbodyConstraints2D.FreezePositionY) == 0)
                    {
                        body.fallSpeed += 981f * body.gravityScale * Time.deltaTime;
                        body.transform.position -= new Vector3(0f, body.fallSpeed * Time.deltaTime, 0f);
                    }
                }
            Vector3[] at = colliders.Select(c => c.transform.position).ToArray();
            Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)> now = new Dictionary<(int, int), (BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    // Each box is centred on its transform position, ignoring offset, scale and
                    // rotation, and boxes that only share an edge do not count. Any two enabled
                    // boxes report contact even with no Rigidbody2D, unlike Unity.
                    float left = Math.Max(at[i].x - a.size.x / 2, at[j].x - b.size.x / 2), right = Math.Min(at[i].x + a.size.x / 2, at[j].x + b.size.x / 2);
                    float bottom = Math.Max(at[i].y - a.size.y / 2, at[j].y - b.size.y / 2), top = Math.Min(at[i].y + a.size.y / 2, at[j].y + b.size.y / 2);
                    if (left >= right || bottom >= top) continue;
                    (int, int) key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    now[key] = (a, b);
                    string message = touching.ContainsKey(key) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
                    Vector2 point = new Vector2((left + right) / 2, (bottom + top) / 2);
                    Collide(a, b, message, point);
                    Collide(b, a, message, point);
                }
            foreach (KeyValuePair<(int, int), (BoxCollider2D, BoxCollider2D)> gone in touching)
                if (!now.ContainsKey(gone.Key))
                {
                    Collide(gone.Value.Item1, gone.Value.Item2, "OnCollisionExit2D", new Vector2());
                    Collide(gone.Value.Item2, gone.Value.Item1, "OnCollisionExit2D", new Vector2());
                }
            touching = now;
        }

        static void Collide(BoxCollider2D self, BoxCollider2D other, string message, Vector2 point)
        {
            if (self.destroyed || other.destroyed) return;
            // The collision holds only the other collider and one contact point, set at the centre
            // of the overlap rectangle.
            Collision2D collision = new Collision2D { collider = other, contacts = new[] { new ContactPoint2D { point = point } } };
            foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                Send(mb, message, collision);
        }
    }
}
