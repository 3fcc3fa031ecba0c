// Stand-in for the Unity engine (not Unity itself): the player loop that the host drives. It keeps the scene's
// objects, runs Start/FixedUpdate/Update/LateUpdate/OnGUI, Invoke and timed Destroy on scaled time, destroys at the
// end of the frame, loads scenes through the host's builder, clones objects for Instantiate and delivers SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float at; }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static string pendingScene;

        public static int frameCount { get; private set; }
        public static float time { get; private set; }
        /// <summary>Builds the named scene's objects; set by the host.</summary>
        public static Action<string> SceneBuilder = name => Debug.Log("No builder for scene " + name);
        /// <summary>Where Debug.Log lines, OpenURL addresses and script errors go.</summary>
        public static Action<string> Output = Console.WriteLine;
        public static bool quitRequested { get; internal set; }
        public static int errorCount { get; private set; }

        /// <summary>Forgets every object and all state, as a freshly started player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in scene.ToArray()) DestroyNow(go);
            scene.Clear(); behaviours.Clear(); invokes.Clear(); timedDestroys.Clear(); destroyQueue.Clear();
            pendingScene = null; frameCount = 0; time = 0; quitRequested = false; errorCount = 0;
            Time.timeScale = 1; Application.loadedLevelName = ""; GUI.draws.Clear(); Input.Reset(); Physics.contacts.Clear();
        }

        /// <summary>Marks an object made by the host as an asset (a prefab): out of the scene, kept across loads.</summary>
        public static GameObject Asset(GameObject go)
        {
            scene.Remove(go);
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>()) behaviours.Remove(mb);
            foreach (Transform child in go.transform.children) Asset(child.gameObject);
            return go;
        }

        /// <summary>Loads a scene now (the host's first scene); scripts' loads wait for the end of the frame.</summary>
        public static void LoadScene(string name) { pendingScene = name; LoadPending(); }
        internal static void RequestLoad(string name) { pendingScene = name; }

        public static void Frames(int count) { for (int i = 0; i < count && !quitRequested; i++) Frame(); }

        public static void Frame()
        {
            frameCount++;
            Input.BeginFrame();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.started && mb.gameObject.createdFrame < frameCount && Live(mb)) { mb.started = true; Call(mb, "Start"); }
            if (Time.timeScale != 0)
            {
                // FixedUpdate runs exactly once per frame here, and not at all while timeScale is
                // zero, unlike Unity, which runs it zero or more times per frame to keep pace with
                // fixedDeltaTime.
                Each("FixedUpdate");
                Physics.Step();
            }
            Each("Update");
            time += Time.deltaTime;
            foreach (Invocation inv in invokes.Where(i => i.at <= time).ToArray())
            {
                invokes.Remove(inv);
                if (inv.target && inv.target.gameObject.activeInHierarchy) Call(inv.target, inv.method);
            }
            Each("LateUpdate");
            GUI.draws.Clear();
            // OnGUI is called once per frame per behaviour here, unlike Unity, which calls it
            // several times per frame, once for each GUI event such as layout and repaint.
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Live(mb) && Methods(mb.GetType(), "OnGUI").Length > 0) { GUI.ResetState(); Call(mb, "OnGUI"); }
            foreach (var pair in timedDestroys.Where(p => p.Value <= time).ToArray()) { timedDestroys.Remove(pair); destroyQueue.Add(pair.Key); }
            foreach (Object obj in destroyQueue.ToArray()) DestroyNow(obj);
            destroyQueue.Clear();
            LoadPending();
            PlayerPrefs.Save();
        }

        /// <summary>OnApplicationPause(paused) to every live behaviour, as Android does when the player leaves or comes back.</summary>
        public static void Pause(bool paused) { Each("OnApplicationPause", paused); }

        static bool Live(MonoBehaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

        static void Each(string method, object arg = null)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Live(mb)) Call(mb, method, arg);
        }

        static void LoadPending()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in scene.Where(g => g.transform.parent == null && !g.keep).ToArray()) DestroyNow(go);
            Application.loadedLevelName = name;
            SceneBuilder(name);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (t > 0) timedDestroys.Add(new KeyValuePair<Object, float>(obj, time + t));
            else destroyQueue.Add(obj);
        }

        /// <summary>
        /// Destroying a Transform silently does nothing here, unlike Unity, which refuses it and
        /// logs an error.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                foreach (Component c in go.components) c.destroyed = true;
                behaviours.RemoveAll(mb => mb.gameObject == go);
                scene.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) behaviours.Remove(mb);
            }
            else if (obj is Transform) return;
            obj.destroyed = true;
            invokes.RemoveAll(i => i.target.destroyed);
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add(new Invocation { target = target, method = method, at = time + delay });
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
            return methods[(type, name)] = list.ToArray();
        }

        static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo[] found = Methods(mb.GetType(), name);
            if (found.Length == 0) return false;
            MethodInfo m = found.FirstOrDefault(f => f.GetParameters().Length == (arg == null ? 0 : 1)) ?? found[0];
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            catch (ArgumentException e) { LogException(e); }
            return true;
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type)) return System.Convert.ChangeType(value, type);
            return value;
        }

        internal static void LogException(Exception e)
        {
            errorCount++;
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim() ?? "";
            Output(e.GetType().Name + ": " + e.Message + " " + where);
        }

        internal static bool Send(GameObject go, string method, object value)
        {
            bool any = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                any |= Call(mb, method, value);
            return any;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool world)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (world) { copy.transform.position = position.Value; copy.transform.rotation = rotation.Value; }
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            bool engine = source.GetType().Namespace?.StartsWith("UnityEngine") == true;
            for (Type t = source.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(MonoBehaviour) || f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                    if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField))) f.SetValue(target, Remap(f.GetValue(source), map));
                }
            if (source is Behaviour b) ((Behaviour)target).enabled = b.enabled;
        }

        /// <summary>
        /// Only engine objects and arrays are handled. Any other reference value, such as a List or
        /// an instance of a serializable class, is returned as is, so the clone shares it with the
        /// original. Unity instead gives Instantiate's copy its own serialized copy of such values.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : value;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
