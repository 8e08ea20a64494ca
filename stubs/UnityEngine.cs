// Stand-in for the Unity engine (UnityEngine): a plain scene of objects and components that the
// game's scripts run on. Not Unity: no rendering, no physics simulation; the host example steps it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object u ? this == u : base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Clone(original, position, rotation);

        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go) Engine.DestroyObject(go);
            else if (obj is Component c) Engine.DestroyComponent(c);
            else obj.destroyed = true;
        }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            if (typeof(GameObject).IsAssignableFrom(typeof(T)))
                return Engine.Objects.Where(g => g.activeInHierarchy).OfType<T>().ToArray();
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was && !activeInHierarchy) Engine.Deactivated(this);
            if (!was && activeInHierarchy) Engine.Activated(this);
        }
        public bool CompareTag(string t) => tag == t;

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            // Unlike Unity, where GetComponent gives null when the object lacks that component, a
            // missing component that is not a MonoBehaviour and not abstract is added here and
            // returned.
            if (typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(MonoBehaviour).IsAssignableFrom(typeof(T))
                && !typeof(T).IsAbstract)
                return (T)(object)AddComponent(typeof(T));
            return default;
        }
        public T GetComponentInChildren<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                var found = child.gameObject.FindInChildren<T>();
                if (found != null) return found;
            }
            // This falls back to GetComponent, so a missing non-MonoBehaviour component is created
            // on this object, where Unity would give null.
            return GetComponent<T>();
        }
        T FindInChildren<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            foreach (Transform child in transform)
            {
                // Children below the first level are searched even when inactive, unlike Unity's
                // default GetComponentInChildren, which skips inactive objects.
                var found = child.gameObject.FindInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            Engine.Added(c);
            return c;
        }
        public void SendMessage(string method) => Engine.SendMessage(this, method, Array.Empty<object>());

        /// <summary>
        /// Unlike Unity, which gives null when no active object matches, this falls back to an
        /// inactive object of that name and then to a new empty root object; a longer path also
        /// creates the missing children through Transform.Find.
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Trim('/').Split('/');
            var root = Engine.Objects.FirstOrDefault(g => g.name == parts[0] && g.transform.parent == null && g.activeInHierarchy)
                ?? Engine.Objects.FirstOrDefault(g => g.name == parts[0] && g.activeInHierarchy)
                ?? Engine.Objects.FirstOrDefault(g => g.name == parts[0] && g.transform.parent == null)
                ?? new GameObject(parts[0]);
            return parts.Length == 1 ? root : root.transform.Find(string.Join("/", parts.Skip(1))).gameObject;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
            => Engine.Objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        GameObject owner;
        internal void Attach(GameObject go) { owner = go; }
        // A copy is a new, live component, even of a template that a scene's Destroy reached (the host's
        // templates stand in for prefabs, which no Destroy reaches).
        internal Component Copy()
        {
            var c = (Component)MemberwiseClone();
            c.destroyed = false;
            return c;
        }
        public override string name { get => owner.name; set => owner.name = value; }
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public bool CompareTag(string t) => owner.tag == t;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        Vector3 pos;
        // Setting the position moves the children with it, as in Unity.
        public Vector3 position { get => pos; set => Move(value - pos); }
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentT; set => SetParent(value); }
        public void SetParent(Transform p)
        {
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
        }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        public void Rotate(Vector3 e) => rotation = rotation * Quaternion.Euler(e);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z));
        void Move(Vector3 d)
        {
            pos += d;
            foreach (var c in children) c.Move(d);
        }

        // A path that isn't there yet gives a new blank child of that name (the scene stand-in).
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                var next = t.children.FirstOrDefault(c => c.name == part);
                if (next == null)
                {
                    var go = new GameObject(part);
                    go.transform.position = t.position;
                    go.transform.SetParent(t);
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            routines.Add(co);
            co.Step();
            return co;
        }
        public void StopCoroutine(Coroutine co) { if (co != null) co.done = true; }
        public void StopAllCoroutines() { foreach (var c in routines) c.done = true; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        float resumeAt;
        Coroutine waitingFor;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
        internal bool Ready => !done && Time.time >= resumeAt && (waitingFor == null || waitingFor.done);

        internal void Step()
        {
            waitingFor = null;
            while (!done && stack.Count > 0)
            {
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { done = true; Debug.LogException(e); return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: resumeAt = Time.time + w.seconds; return;
                    case Coroutine c: waitingFor = c; return;
                    case IEnumerator inner: stack.Push(inner); continue;
                    default: resumeAt = Time.time + 0.0001f; return;
                }
            }
            done = true;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => Mathf.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static Vector2 MoveTowards(Vector2 a, Vector2 b, float d) => (Vector2)Vector3.MoveTowards(a, b, d);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
        public static Vector2 operator *(float f, Vector2 a) => a * f;
        public static Vector2 operator /(Vector2 a, float f) => new Vector2(a.x / f, a.y / f);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public float magnitude => Mathf.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
        public static Vector3 MoveTowards(Vector3 a, Vector3 b, float d)
        {
            var diff = b - a;
            float m = diff.magnitude;
            return m <= d || m == 0 ? b : a + diff / m * d;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator *(float f, Vector3 a) => a * f;
        public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    // Rotations in this 2D game are about z, plus a turn about y (a robot facing the other way): the
    // angles in degrees stand for the quaternion.
    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => Euler(0, 0, 0);
        public static Quaternion Euler(float x, float y, float z)
        {
            float r = z * Mathf.Deg2Rad / 2;
            return new Quaternion { z = (float)Math.Sin(r), w = (float)Math.Cos(r), x = x, y = y };
        }
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
        float angle => 2 * Mathf.Atan2(z, w) * Mathf.Rad2Deg;
        public static Quaternion operator *(Quaternion a, Quaternion b) => Euler(a.x + b.x, a.y + b.y, a.angle + b.angle);
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float r = q.angle * Mathf.Deg2Rad, c = (float)Math.Cos(r), s = (float)Math.Sin(r);
            float ry = q.y * Mathf.Deg2Rad, cy = (float)Math.Cos(ry), sy = (float)Math.Sin(ry);
            float x = v.x * c - v.y * s;
            return new Vector3(x * cy + v.z * sy, v.x * s + v.y * c, v.z * cy - x * sy);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
    }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Vector3 min => center - extents;
    }
    public enum Space { Self }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static float Abs(float f) => Math.Abs(f);
        public static int Abs(int i) => Math.Abs(i);
        public static float Sign(float f) => f >= 0 ? 1f : -1f;
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Clamp01(float f) => Math.Clamp(f, 0f, 1f);
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Random { }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 0.02f;
    }

    public static class Debug
    {
        public static Action<string> Output = Console.WriteLine;
        public static void Log(object message) => Output(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Output("Warning: " + message);
        public static void LogError(object message) => Output("Error: " + message);
        public static void LogException(Exception e) => Output("Exception: " + (e.InnerException ?? e));
    }

    public static class Application
    {
        public static string version = "1.0";
    }

    public enum KeyCode { None, Space }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static void PressForOneFrame(KeyCode key) => down.Add(key);
    }

    // Missing art: Resources.Load gives a blank asset of that name.
    public class Sprite : Object { }
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            o.name = path;
            return o;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public bool flipX;
        public Color color = Color.white;
    }
    public class Canvas : Behaviour
    {
        public string sortingLayerName = "Default";
    }
    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }
    public class AudioSource : Behaviour { }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }
    public class Animator : Behaviour
    {
        public string state = "";
        public void Play(string stateName) { state = stateName; }
        /// <summary>
        /// The layer and normalizedTime arguments are ignored here, while Unity uses them to pick
        /// the layer and the start point of the state.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime = 0) { state = stateName; }
        /// <summary>
        /// The layer is ignored; the result only reports the name last given to Play, with none of
        /// Unity's timing or transition data.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = state };
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        public RigidbodyType2D bodyType;
        /// <summary>
        /// Both modes add the force straight to the velocity, ignoring mass and time, whereas Unity
        /// divides by mass and, for ForceMode2D.Force, applies the force over the physics step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += force; }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Every collider kind, box and polygon included, is a circle of this radius here; Unity
        /// gives a box collider a size and a polygon collider its points.
        /// </summary>
        public float radius = 0.5f;
        public bool isTrigger;
        public Bounds bounds => new Bounds { center = transform.position, extents = new Vector3(radius, radius, 0) };
    }
    public class BoxCollider2D : Collider2D { }
    public class CapsuleCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public struct ContactPoint2D
    {
        public Vector2 point, normal;
    }
    public class Collision2D
    {
        // The host says that two objects touch: one contact, on this object's side, facing away from the other.
        public Collision2D(GameObject self, GameObject other)
        {
            gameObject = other;
            Vector2 normal = ((Vector2)(self.transform.position - other.transform.position)).normalized;
            var own = self.GetComponents<Collider2D>();
            float radius = own.Length > 0 ? own[0].radius : 0;
            contacts = new[] { new ContactPoint2D { normal = normal, point = (Vector2)self.transform.position - normal * radius } };
        }
        public ContactPoint2D[] contacts { get; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider2D collider => gameObject.GetComponent<Collider2D>();
    }

    public static class Physics2D
    {
        // Real distance tests against the active colliders of the scene.
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
            => Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider2D>()
                .Where(c => c.enabled && Vector2.Distance(point, c.transform.position) <= radius + c.radius).ToArray();
        public static Collider2D OverlapCircle(Vector2 point, float radius) => OverlapCircleAll(point, radius).FirstOrDefault();
    }

    public static class PlayerPrefs
    {
        // Real key/value storage, kept in a plain text file (one "key=kind:value" a line).
        public static string FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, object> data;
        static string loadedFrom;

        static Dictionary<string, object> Data
        {
            get
            {
                if (data != null && loadedFrom == FilePath) return data;
                data = new Dictionary<string, object>();
                loadedFrom = FilePath;
                if (System.IO.File.Exists(FilePath))
                    foreach (var line in System.IO.File.ReadAllLines(FilePath))
                    {
                        int eq = line.IndexOf('='), colon = line.IndexOf(':', eq + 1);
                        if (eq < 0 || colon < 0) continue;
                        string kind = line.Substring(eq + 1, colon - eq - 1), v = line.Substring(colon + 1);
                        data[line.Substring(0, eq)] = kind == "i" ? int.Parse(v) : v;
                    }
                return data;
            }
        }
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static int GetInt(string key, int def = 0) => Data.TryGetValue(key, out var v) && v is int i ? i : def;
        public static string GetString(string key, string def = "") => Data.TryGetValue(key, out var v) && v is string s ? s : def;
        /// <summary>
        /// Each set writes the whole file at once, while Unity keeps changes in memory until
        /// PlayerPrefs.Save is called or the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Data[key] = value; Save(); }
        public static void SetString(string key, string value) { Data[key] = value; Save(); }
        public static IEnumerable<KeyValuePair<string, object>> All => Data.OrderBy(p => p.Key);
        public static void Save()
        {
            System.IO.File.WriteAllLines(FilePath, Data.Select(p => p.Key + "=" + (p.Value is int ? "i" : "s") + ":" + p.Value.ToString().Replace("\n", " ")));
        }
    }
}

namespace UnityEngine.Networking { internal static class Marker { } }
namespace UnityEngine.Audio { internal static class Marker { } }
