// Stand-in for Unity's player loop and scene (not a Unity API): the live objects, Awake/Start/Update,
// coroutines on a simulated clock, messages called by name, and scene loads through the host's builders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        public static readonly Dictionary<int, Action> SceneBuilders = new Dictionary<int, Action>();
        public static int CurrentScene = -1;
        /// <summary>
        /// Each frame advances the clock by a fixed 0.02 s; in Unity, deltaTime is the measured
        /// length of the last frame.
        /// </summary>
        const float FrameTime = 0.02f;
        /// <summary>Runs at the start of each frame (the Photon stand-in dispatches its callbacks here).</summary>
        public static event Action BeforeFrame;
        static int? pendingScene;

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void Reset()
        {
            Unload();
            pendingScene = null; CurrentScene = -1;
            Time.time = 0;
        }

        static void Unload()
        {
            foreach (var go in Objects.ToList()) DestroyObject(go);
            Objects.Clear(); Behaviours.Clear();
        }

        public static void LoadScene(int index)
        {
            if (!SceneBuilders.ContainsKey(index)) { Debug.LogError("Scene " + index + " couldn't be loaded"); return; }
            pendingScene = index;
        }

        /// <summary>Unloads the current scene's objects at once and builds the given scene.</summary>
        public static void LoadSceneNow(int index)
        {
            Unload();
            CurrentScene = index;
            SceneBuilders[index]();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            BeforeFrame?.Invoke();
            foreach (var b in Behaviours.ToList())
            {
                if (!Live(b)) continue;
                if (!b.started) { b.started = true; Call(b, "Start"); }
                if (Live(b)) Call(b, "Update");
            }
            foreach (var b in Behaviours.ToList())
            {
                if (!Live(b)) continue;
                foreach (var co in b.routines.ToList())
                    if (co.Ready && Live(b)) co.Step();
                b.routines.RemoveAll(c => c.done);
            }
            Input.down.Clear();
            if (pendingScene is int s) { pendingScene = null; LoadSceneNow(s); }
        }

        public static void Run(float seconds)
        {
            float end = Time.time + seconds - FrameTime / 2;
            do Frame(); while (Time.time < end);
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Calls a method by name on every script of the object, as Unity's messages do.</summary>
        public static bool SendMessage(GameObject go, string method, object[] args)
        {
            // Unlike Unity's SendMessage, which passes at most one value and logs an error when
            // nothing receives it, this takes any argument list and only returns false.
            bool found = false;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                var m = Method(b.GetType(), method, args.Length);
                if (m == null) continue;
                found = true;
                Invoke(b, m, args);
            }
            return found;
        }

        public static MethodInfo Method(Type t, string name, int argc)
        {
            for (; t != null; t = t.BaseType)
            {
                var m = t.GetMethods(All | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
                if (m != null) return m;
            }
            return null;
        }

        public static void Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                var r = m.Invoke(target, args);
                if (r is System.Collections.IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        static void Call(MonoBehaviour b, string name)
        {
            var m = Method(b.GetType(), name, 0);
            if (m != null) Invoke(b, m, Array.Empty<object>());
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            FillSerializedFields(b);
            Behaviours.Add(b);
            if (b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
        }

        // What Unity fills from the scene: a serialized field still null gets the scene's object of that
        // name, or a blank one named like the field; a string, "".
        static void FillSerializedFields(MonoBehaviour b)
        {
            for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly) continue;
                    if (f.FieldType == typeof(string) && f.GetValue(b) == null) { f.SetValue(b, ""); continue; }
                    if (!typeof(Object).IsAssignableFrom(f.FieldType) || f.GetValue(b) != null) continue;
                    if (f.FieldType == typeof(Sprite)) { f.SetValue(b, new Sprite { name = f.Name }); continue; }
                    // Unity would leave an unassigned reference field null; here it is filled, so
                    // a missing scene object does not read as null.
                    var go = Objects.FirstOrDefault(g => g.name == f.Name && g.transform.parent == null) ?? new GameObject(f.Name);
                    if (f.FieldType == typeof(GameObject)) f.SetValue(b, go);
                    else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                        f.SetValue(b, go.components.FirstOrDefault(f.FieldType.IsInstanceOfType) ?? go.AddComponent(f.FieldType));
                }
        }

        internal static void Activated(GameObject go)
        {
            foreach (var b in Hierarchy(go).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        // Deactivating an object stops the coroutines of its scripts, as in Unity.
        internal static void Deactivated(GameObject go)
        {
            foreach (var b in Hierarchy(go).SelectMany(g => g.components).OfType<MonoBehaviour>())
                b.StopAllCoroutines();
        }

        static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform)
                foreach (var g in Hierarchy(c.gameObject)) yield return g;
        }

        internal static void DestroyObject(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var g in Hierarchy(go).ToList())
            {
                g.destroyed = true;
                foreach (var c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour b) { b.StopAllCoroutines(); Behaviours.Remove(b); }
                }
                Objects.Remove(g);
            }
            go.transform.SetParent(null);
        }

        internal static void DestroyComponent(Component c)
        {
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            if (c is MonoBehaviour b) { b.StopAllCoroutines(); Behaviours.Remove(b); }
        }

        internal static GameObject GameObjectOf(Object o) => o as GameObject ?? ((Component)o).gameObject;

        // Object.Instantiate: clones the object with its children and components; references inside the
        // clone's hierarchy point at the copies.
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var src = GameObjectOf(original);
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(src, null, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is MonoBehaviour)
                    for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (var f in t.GetFields(All | BindingFlags.DeclaredOnly))
                        {
                            var v = f.GetValue(pair.Value);
                            if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(pair.Value, mapped);
                        }
            if (position is Vector3 p) copy.transform.position = p;
            if (rotation is Quaternion r) copy.transform.rotation = r;
            foreach (var b in map.Values.OfType<MonoBehaviour>())
            {
                Behaviours.Add(b);
                if (b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
            }
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = go;
            go.transform.position = src.transform.position;
            go.transform.rotation = src.transform.rotation;
            go.transform.localScale = src.transform.localScale;
            map[src.transform] = go.transform;
            go.transform.SetParent(parent);
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var clone = c.Copy();
                clone.Attach(go);
                if (clone is MonoBehaviour mb)
                {
                    mb.routines = new List<Coroutine>();
                    mb.awoken = mb.started = false;
                }
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in src.transform) CopyTree(child.gameObject, go.transform, map);
            return go;
        }
    }
}
