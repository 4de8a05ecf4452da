// Stand-in for the game engine (UnityEngine): the engine's own part. It holds the scenes and their
// objects, runs the lifecycle (Awake, OnEnable, Start, Update, LateUpdate, coroutines, OnDisable,
// OnDestroy) frame by frame, and takes input as the device would: taps, slider drags, held keys and
// collisions. The start program and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        internal static readonly List<string> sceneOrder = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        internal static double scaledTime, realTime;

        static readonly List<GameObject> pending = new List<GameObject>();
        static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool building, makingPrefab;
        static int cloning;
        static string loadRequest;

        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>What the scripts and the stand-ins printed, oldest first.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Every web request made, oldest first.</summary>
        public static readonly List<WWW> Requests = new List<WWW>();
        /// <summary>Exceptions the scripts threw, which the engine reports and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Forgets every scene, object and clock, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
                Destroy(go, true);
            objects.Clear();
            sceneOrder.Clear();
            scenes.Clear();
            pending.Clear();
            destroyQueue.Clear();
            routines.Clear();
            heldKeys.Clear();
            Log.Clear();
            Requests.Clear();
            Errors.Clear();
            scaledTime = realTime = 0;
            Time.timeScale = 1f;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            loadRequest = SceneName = null;
            QuitRequested = false;
        }

        public static void RegisterScene(string name, Action build)
        {
            sceneOrder.Add(name);
            scenes[name] = build;
        }

        /// <summary>Objects made in here stay outside any scene: no lifecycle, not found by Find.</summary>
        public static T MakePrefab<T>(Func<T> make)
        {
            makingPrefab = true;
            try { return make(); }
            finally { makingPrefab = false; }
        }

        /// <summary>Loads a scene now, as the engine does with the first scene of the build.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in SceneObjects().Where(o => o.transform.parent == null && !o.keepOnLoad).ToList())
                Destroy(go, true);
            SceneName = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            WakePending();
        }

        /// <summary>Runs the given number of frames.</summary>
        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count && !QuitRequested; i++)
                RunFrame();
        }

        /// <summary>Runs frames until the given real seconds have passed.</summary>
        public static void Wait(float seconds)
        {
            Frame(Math.Max(1, (int)Math.Round(seconds / FrameTime)));
        }

        /// <summary>A finger on the object named (or a path from it): OnMouseDown, OnMouseUp, then its Button.</summary>
        public static bool Tap(string name)
        {
            GameObject go = FindPath(name);
            if (go == null)
                return false;
            // The engine sends OnMouseDown and OnMouseUp only when a ray from the pointer hits the
            // object's collider, and a Button is clicked only through the event system. Here the
            // named object gets all three directly, with no collider, raycast or covering object
            // checked, and Tap sends no OnMouseUpAsButton.
            foreach (MonoBehaviour mb in Scripts(go))
                Call(mb, "OnMouseDown");
            foreach (MonoBehaviour mb in Scripts(go))
                Call(mb, "OnMouseUp");
            Button button = go.GetComponent<Button>();
            if (button != null && button.enabled && button.interactable)
                button.onClick.Invoke();
            Frame();
            return true;
        }

        /// <summary>Drags the slider on the object named to a value, when it takes input.</summary>
        public static bool Slide(string name, float value)
        {
            GameObject go = FindPath(name);
            Slider slider = go == null ? null : go.GetComponent<Slider>();
            if (slider == null || !slider.interactable)
                return false;
            slider.value = value;
            Frame();
            return true;
        }

        /// <summary>Holds a key down for one frame.</summary>
        public static void HoldKey(KeyCode key)
        {
            heldKeys.Add(key);
            Frame();
            heldKeys.Remove(key);
        }

        /// <summary>Two objects touch: each one's scripts get OnCollisionEnter with the other.</summary>
        public static void Collide(GameObject a, GameObject b, Vector3 relativeVelocity)
        {
            // Here only enabled scripts get OnCollisionEnter, and neither object needs a collider
            // or a Rigidbody. The engine sends collision messages only between colliders with a
            // Rigidbody involved, and it also sends them to disabled scripts.
            foreach (MonoBehaviour mb in Scripts(a))
                Call(mb, "OnCollisionEnter", new Collision { gameObject = b, relativeVelocity = relativeVelocity });
            foreach (MonoBehaviour mb in Scripts(b))
                Call(mb, "OnCollisionEnter", new Collision { gameObject = a, relativeVelocity = relativeVelocity });
            Frame();
        }

        /// <summary>The scene, then each active object with its text and whether it takes a tap.</summary>
        public static string Listing()
        {
            var sb = new StringBuilder("scene: " + SceneName + "\n");
            foreach (GameObject root in SceneObjects().Where(o => o.transform.parent == null).ToList())
                List(root, 1, sb);
            return sb.ToString();
        }

        static void List(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.activeSelf)
                return;
            sb.Append(new string(' ', depth * 2)).Append(go.name);
            Text text = go.GetComponent<Text>();
            TextMesh mesh = go.GetComponent<TextMesh>();
            if (text != null && text.enabled)
                sb.Append(" \"").Append(text.text.Replace("\n", " ")).Append('"');
            if (mesh != null)
                sb.Append(" \"").Append(mesh.text).Append('"');
            Button button = go.GetComponent<Button>();
            if ((button != null && button.enabled && button.interactable)
                || Scripts(go).Any(mb => Method(mb.GetType(), "OnMouseUp") != null || Method(mb.GetType(), "OnMouseDown") != null))
                sb.Append(" [button]");
            sb.Append('\n');
            foreach (Transform child in go.transform.children)
                List(child.gameObject, depth + 1, sb);
        }

        public static GameObject FindPath(string path)
        {
            string[] parts = path.Split(new[] { '/' }, 2);
            GameObject go = GameObject.Find(parts[0]);
            if (go == null || parts.Length == 1)
                return go;
            Transform child = go.transform.FindChild(parts[1]);
            return child == null || !child.gameObject.activeInHierarchy ? null : child.gameObject;
        }

        internal static void Print(string message)
        {
            Log.Add(message);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(o => o.inScene && !o.destroyed);
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject o in Subtree(child.gameObject))
                    yield return o;
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject go)
        {
            return go.components.OfType<MonoBehaviour>().Where(mb => mb.enabled && !mb.destroyed).ToList();
        }

        static void RunFrame()
        {
            scaledTime += Time.deltaTime;
            realTime += FrameTime;
            List<MonoBehaviour> live = LiveScripts();
            StartScripts(live);
            // Each non-kinematic body takes gravity and then moves once per rendered frame by the
            // scaled frame time, velocity first and position second. The engine instead steps
            // physics at a fixed time step alongside FixedUpdate, which Host does not call.
            foreach (Rigidbody body in SceneObjects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                if (body.isKinematic)
                    continue;
                if (body.useGravity)
                    body.velocity += Physics.gravity * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
            }
            foreach (MonoBehaviour mb in live)
                if (mb.started && IsLive(mb))
                    Call(mb, "Update");
            foreach (Routine r in routines.ToList())
                if (!IsLive(r.owner, true))
                    Stop(r);
                else if (r.Ready())
                    Step(r);
            foreach (MonoBehaviour mb in live)
                if (mb.started && IsLive(mb))
                    Call(mb, "LateUpdate");
            foreach (var due in destroyQueue.Where(d => d.Value <= scaledTime + 1e-6).ToList())
            {
                destroyQueue.Remove(due);
                DestroyNow(due.Key);
            }
            if (loadRequest != null)
            {
                string name = loadRequest;
                loadRequest = null;
                LoadScene(name);
                // The new scene's scripts start before anything of it is shown.
                StartScripts(LiveScripts());
            }
        }

        static void StartScripts(List<MonoBehaviour> scripts)
        {
            foreach (MonoBehaviour mb in scripts)
                if (!mb.started && IsLive(mb))
                {
                    mb.started = true;
                    object routine = Call(mb, "Start");
                    if (routine is IEnumerator)
                        StartCoroutine(mb, (IEnumerator)routine);
                }
        }

        static List<MonoBehaviour> LiveScripts()
        {
            return SceneObjects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool IsLive(MonoBehaviour mb, bool evenDisabled = false)
        {
            return !mb.destroyed && mb.awoken && (evenDisabled || mb.enabled) && mb.gameObject.activeInHierarchy;
        }

        internal static void RequestLoad(string name)
        {
            if (name == null || !scenes.ContainsKey(name))
                Print("[engine] scene '" + name + "' is not in the build");
            else
                loadRequest = name;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            go.inScene = !makingPrefab;
            if (go.inScene && (building || cloning > 0))
                pending.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb != null && c.gameObject.inScene && !building && cloning == 0 && c.gameObject.activeInHierarchy)
                Wake(mb);
        }

        static void WakePending()
        {
            List<GameObject> batch = pending.ToList();
            pending.Clear();
            foreach (GameObject go in batch)
                if (go.activeInHierarchy)
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                        if (!mb.awoken)
                            Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed)
                Call(mb, "OnEnable");
        }

        internal static void ActivationChanged(List<GameObject> subtree, List<GameObject> activeBefore)
        {
            foreach (GameObject go in subtree)
            {
                bool was = activeBefore.Contains(go), now = go.activeInHierarchy;
                if (was == now || !go.inScene || building || cloning > 0)
                    continue;
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (now && !mb.awoken)
                        Wake(mb);
                    else if (mb.awoken && mb.enabled)
                        Call(mb, now ? "OnEnable" : "OnDisable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb != null && mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
                Call(mb, mb.enabled ? "OnEnable" : "OnDisable");
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if ((object)obj != null)
                destroyQueue.Add(new KeyValuePair<Object, double>(obj, scaledTime + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.destroyed)
                return;
            var go = obj as GameObject;
            if (go != null)
            {
                Destroy(go, true);
                return;
            }
            var c = (Component)obj;
            // Destroying a Transform silently does nothing here; the engine also keeps the
            // Transform, but it logs an error.
            if (c is Transform)
                return;
            EndScript(c as MonoBehaviour);
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        static void Destroy(GameObject go, bool callScripts)
        {
            if (go.destroyed)
                return;
            foreach (Transform child in go.transform.children.ToList())
                Destroy(child.gameObject, callScripts);
            if (callScripts)
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    EndScript(mb);
            foreach (Component c in go.components)
                c.destroyed = true;
            go.transform.SetParentOnly(null);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void EndScript(MonoBehaviour mb)
        {
            if (mb == null || !mb.awoken)
                return;
            if (mb.enabled && mb.gameObject.activeInHierarchy)
                Call(mb, "OnDisable");
            Call(mb, "OnDestroy");
        }

        /// <summary>
        /// Copies the whole hierarchy with its components and their fields; references that point
        /// inside the original point to the copy. Materials and other assets stay shared.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            cloning++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component && !(pair.Key is Transform))
                        CopyFields(pair.Key, pair.Value, map);
            }
            finally { cloning--; }
            copy.name = source.name + "(Clone)";
            copy.transform.localPos = position ?? source.transform.position;
            copy.transform.localRot = rotation ?? source.transform.rotation;
            copy.transform.scale = source.transform.localScale;
            if (cloning == 0 && !building)
                WakePending();
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            if (!source.activeSelf)
                copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.SetParentOnly(copy.transform);
                childCopy.transform.localPos = child.localPos;
                childCopy.transform.localRot = child.localRot;
                childCopy.transform.scale = child.scale;
            }
            return copy;
        }

        /// <summary>Public fields, and every field the engine's own components keep.</summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // A private field is copied only when its declaring type is in Host's assembly, so a
            // private SerializeField field declared elsewhere keeps its initial value, whereas
            // Instantiate copies it. A public field of a type the engine does not serialize, such
            // as a Dictionary, is copied here by reference rather than left at the copy's own
            // value.
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && (f.IsPublic || t.Assembly == typeof(Host).Assembly))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            var obj = value as Object;
            if (obj != null)
                return map.ContainsKey(obj) ? map[obj] : obj;
            var events = value as Events.UnityEventBase;
            if (events != null)
                return events.Copy();
            var list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        /// <summary>Calls a script's method by name, public or not, as the engine sends its messages.</summary>
        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Method(mb.GetType(), name, args.Length);
            try
            {
                return m == null ? null : m.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // As in the engine, a script's exception is reported and the frame goes on.
                Errors.Add(e.InnerException);
                Print("[engine] " + e.InnerException.GetType().Name + " in " + mb.GetType().Name + "." + name + ": " + e.InnerException.Message);
                return null;
            }
        }

        /// <summary>Sends a message to every script on an object, as iTween's oncomplete does.</summary>
        public static void SendMessage(GameObject go, string name)
        {
            foreach (MonoBehaviour mb in Scripts(go))
                Call(mb, name);
        }

        static MethodInfo Method(Type type, string name, int args = 0)
        {
            string key = type.FullName + "." + name + "/" + args;
            MethodInfo m;
            if (methods.TryGetValue(key, out m))
                return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= args);
            return methods[key] = m;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!IsLive(owner, true))
                throw new InvalidOperationException("Coroutine couldn't be started because '" + owner.GetType().Name + "' is not active");
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            Step(r);
            if (!r.handle.done)
                routines.Add(r);
            return r.handle;
        }

        static void Step(Routine r)
        {
            r.waitUntil = 0;
            r.waitFor = null;
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                if (!top.MoveNext())
                {
                    r.stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator)
                {
                    r.stack.Push((IEnumerator)yielded);
                    continue;
                }
                if (yielded is WaitForSeconds)
                    r.waitUntil = scaledTime + ((WaitForSeconds)yielded).seconds;
                r.waitFor = yielded as Coroutine;
                return;
            }
            Stop(r);
        }

        static void Stop(Routine r)
        {
            r.handle.done = true;
            routines.Remove(r);
        }

        class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public readonly Coroutine handle = new Coroutine();
            public double waitUntil;
            public Coroutine waitFor;

            public bool Ready()
            {
                return scaledTime + 1e-6 >= waitUntil && (waitFor == null || waitFor.done);
            }
        }
    }
}
