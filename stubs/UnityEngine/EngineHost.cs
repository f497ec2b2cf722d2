// Plain stand-in for the Unity engine: the player loop that the host drives. It keeps the scene's
// objects, runs the lifecycle (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), Invoke,
// coroutines, SendMessage, deferred Destroy and scene loading, and calls the other systems once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        private sealed class SceneEntry
        {
            public string name;
            public int index;
            public Action build;
        }

        private sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
        }

        private sealed class DestroyEntry
        {
            public Object target;
            public float due;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<SceneEntry> scenes = new List<SceneEntry>();
        private static readonly Queue<SceneEntry> pendingLoads = new Queue<SceneEntry>();
        private static int pendingLevel = -1;
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<DestroyEntry> destroys = new List<DestroyEntry>();
        private static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
        private static bool loading;
        private static List<GameObject> loadingObjects;

        /// <summary>While true, new GameObjects are prefab assets: outside the scene, without lifecycle.</summary>
        public static bool PrefabMode;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Every exception a callback threw, as Unity would log it.</summary>
        public static readonly List<string> Exceptions = new List<string>();

        /// <summary>Everything logged through Debug, in order.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>Where log lines go besides Log; the console by default.</summary>
        public static Action<string> LogSink = Console.WriteLine;

        /// <summary>Frames of 1/60 s each.</summary>
        public const float FrameTime = 1f / 60f;

        internal static List<GameObject> SceneObjects() { return objects; }

        /// <summary>Forgets every object, scene, prefab and timer, and resets the engine's statics.</summary>
        public static void Reset()
        {
            objects.Clear();
            scenes.Clear();
            pendingLoads.Clear();
            pendingLevel = -1;
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            loading = false;
            PrefabMode = false;
            QuitRequested = false;
            Exceptions.Clear();
            Log.Clear();
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            AudioListener.volume = 1f;
            Physics2D.Reset();
            Random.InitState(1);
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes.Add(new SceneEntry { name = name, index = scenes.Count, build = build });
        }

        /// <summary>Builds scene 0, as the player does at start.</summary>
        public static void Boot()
        {
            Build(scenes[0], false);
        }

        /// <summary>Finds a live scene object by name, active or not.</summary>
        public static GameObject FindByName(string name)
        {
            foreach (GameObject g in objects)
            {
                if (g.name == name && !g.destroyed) return g;
            }
            return null;
        }

        /// <summary>Runs one frame of dt seconds (unscaled).</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            Input.BeginFrame();
            LoadPending();
            StartPass();
            // Update is the only message this loop sends to behaviours each frame.
            // Physics2D.Simulate is called once per frame, after Update, Invoke, coroutines and
            // animation. Unity instead steps physics in its fixed-time loop before Update, zero or
            // more times a frame, and sends LateUpdate after Update.
            ForEachBehaviour(mb => mb.started && mb.enabled, mb => Call(mb, "Update"));
            RunInvokes();
            RunCoroutines();
            ForEachComponent<Animator>(a => a.enabled && a.awoken, a => a.Tick(Time.deltaTime));
            Physics2D.Simulate();
            Camera.CheckVisibility();
            AudioSettings.Mix(dt);
            ProcessDestroys();
            Input.EndFrame();
        }

        /// <summary>Runs frames of FrameTime until seconds have passed or the program quits.</summary>
        public static void Wait(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++) Step(FrameTime);
        }

        // ---------------------------------------------------------------- objects and lifecycle

        internal static void Register(GameObject g)
        {
            g.inScene = !PrefabMode;
            if (!g.inScene) return;
            objects.Add(g);
            if (loading) loadingObjects.Add(g);
        }

        internal static bool Live(GameObject g)
        {
            return g.inScene && !loading && !g.destroyed;
        }

        internal static void ComponentAdded(Component c)
        {
            if (!Live(c.go) || !c.go.activeInHierarchy) return;
            Awaken(c);
        }

        /// <summary>Registers a copy made by Instantiate and runs Awake and OnEnable on it.</summary>
        internal static void Instantiated(GameObject root)
        {
            if (Live(root)) ActivateTree(root);
        }

        private static void Awaken(Component c)
        {
            GameObject g = c.go;
            if (!c.awoken)
            {
                c.awoken = true;
                c.EngineAwake();
            }
            if (g.activeInHierarchy && c.IsEnabled && !c.enableCalled && !c.destroyed)
            {
                c.enableCalled = true;
                c.EngineEnable();
            }
        }

        internal static void ActiveChanged(GameObject g, bool wasActive)
        {
            if (!Live(g)) return;
            bool now = g.activeInHierarchy;
            if (now && !wasActive) ActivateTree(g);
            else if (!now && wasActive) DeactivateTree(g);
        }

        private static void ActivateTree(GameObject g)
        {
            AwakenComponents(g);
            foreach (Transform child in g.tr.children.ToArray())
            {
                if (child.go.activeInHierarchy) ActivateTree(child.go);
            }
        }

        /// <summary>Awake and OnEnable on each component, until one of them deactivates the object.</summary>
        private static void AwakenComponents(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (!g.activeInHierarchy) return;
                Awaken(c);
            }
        }

        /// <summary>OnDisable, if OnEnable ran and OnDisable has not yet.</summary>
        private static void Disable(Component c)
        {
            if (!c.enableCalled) return;
            c.enableCalled = false;
            c.EngineDisable();
        }

        private static void DeactivateTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                Disable(c);
                if (c is MonoBehaviour mb) StopCoroutines(mb);
            }
            foreach (Transform child in g.tr.children.ToArray())
            {
                if (child.go.activeSelf) DeactivateTree(child.go);
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!Live(b.go) || b.destroyed || !b.awoken || !b.go.activeInHierarchy) return;
            if (b.enabled && !b.enableCalled)
            {
                b.enableCalled = true;
                b.EngineEnable();
            }
            else if (!b.enabled)
            {
                Disable(b);
            }
        }

        private static void StartPass()
        {
            bool any = true;
            for (int round = 0; any && round < 10; round++)
            {
                any = false;
                ForEachBehaviour(mb => !mb.started && mb.awoken && mb.enabled, mb =>
                {
                    mb.started = true;
                    any = true;
                    Call(mb, "Start");
                });
            }
        }

        private static void ForEachBehaviour(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> action)
        {
            ForEachComponent<MonoBehaviour>(when, action);
        }

        internal static void ForEachComponent<T>(Func<T, bool> when, Action<T> action) where T : Component
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                {
                    if (c is T t && !c.destroyed && g.activeInHierarchy && when(t)) action(t);
                }
            }
        }

        // ---------------------------------------------------------------- scenes

        internal static void LoadLevelAdditive(string name)
        {
            SceneEntry s = scenes.Find(e => e.name == name);
            if (s == null)
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            pendingLoads.Enqueue(s);
        }

        internal static void LoadLevel(int index)
        {
            // The index is not checked here. A negative index is ignored. An index past the
            // registered scenes throws when LoadPending reads scenes[index] on the next Step,
            // whereas Unity logs an error and loads nothing.
            pendingLevel = index;
        }

        private static void LoadPending()
        {
            if (pendingLevel >= 0)
            {
                int index = pendingLevel;
                pendingLevel = -1;
                pendingLoads.Clear();
                foreach (GameObject g in objects.ToArray())
                {
                    if (g.tr.parent == null) DestroyNow(g);
                }
                invokes.Clear();
                coroutines.Clear();
                destroys.Clear();
                Build(scenes[index], true);
            }
            while (pendingLoads.Count > 0)
            {
                Build(pendingLoads.Dequeue(), true);
            }
        }

        private static void Build(SceneEntry s, bool sendLoaded)
        {
            loading = true;
            loadingObjects = new List<GameObject>();
            try
            {
                s.build();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject g in loadingObjects)
            {
                if (!g.destroyed) AwakenComponents(g);
            }
            if (sendLoaded)
            {
                ForEachBehaviour(mb => mb.awoken, mb => Call(mb, "OnLevelWasLoaded", s.index));
            }
        }

        // ---------------------------------------------------------------- destroy

        internal static void ScheduleDestroy(Object target, float delay)
        {
            destroys.Add(new DestroyEntry { target = target, due = delay > 0 ? Time.time + delay : float.NegativeInfinity });
        }

        private static void ProcessDestroys()
        {
            for (int round = 0; round < 20; round++)
            {
                List<DestroyEntry> due = destroys.FindAll(d => d.due <= Time.time);
                if (due.Count == 0) return;
                destroys.RemoveAll(d => d.due <= Time.time);
                foreach (DestroyEntry d in due) DestroyNow(d.target);
            }
        }

        private static void DestroyNow(Object target)
        {
            if (ReferenceEquals(target, null) || target.destroyed) return;
            if (target is GameObject g)
            {
                if (!g.inScene)
                {
                    Debug.LogError("Destroying assets is not permitted to avoid data loss.");
                    return;
                }
                List<GameObject> tree = new List<GameObject>();
                CollectTree(g, tree);
                foreach (GameObject t in tree)
                {
                    foreach (Component c in t.components.ToArray()) Disable(c);
                }
                foreach (GameObject t in tree)
                {
                    foreach (Component c in t.components.ToArray())
                    {
                        if (c.awoken && !c.destroyed) c.EngineDestroy();
                    }
                }
                foreach (GameObject t in tree)
                {
                    foreach (Component c in t.components) Forget(c);
                    t.destroyed = true;
                    objects.Remove(t);
                }
                g.tr.DetachFromParent();
            }
            else if (target is Component c)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the transform component is not allowed.");
                    return;
                }
                Disable(c);
                if (c.awoken) c.EngineDestroy();
                Forget(c);
                c.go.components.Remove(c);
            }
            else
            {
                target.destroyed = true;
            }
        }

        private static void CollectTree(GameObject g, List<GameObject> tree)
        {
            tree.Add(g);
            foreach (Transform child in g.tr.children) CollectTree(child.go, tree);
        }

        private static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
                StopCoroutines(mb);
            }
        }

        // ---------------------------------------------------------------- method lookup and calls

        /// <summary>
        /// Methods of that name with 0 or 1 parameters, from the most-derived type that declares one,
        /// public or private. The engine's own base classes are not searched.
        /// </summary>
        private static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            if (methodCache.TryGetValue(key, out MethodInfo[] found)) return found;
            found = new MethodInfo[0];
            for (Type t = type; t != null && t.Assembly != typeof(EngineHost).Assembly; t = t.BaseType)
            {
                List<MethodInfo> list = new List<MethodInfo>();
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                }
                if (list.Count > 0)
                {
                    found = list.ToArray();
                    break;
                }
            }
            methodCache[key] = found;
            return found;
        }

        internal static MethodInfo FindMethod(Type type, string name, object value, bool hasArg)
        {
            MethodInfo[] ms = Methods(type, name);
            MethodInfo none = null, one = null;
            foreach (MethodInfo m in ms)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) none = none ?? m;
                else if (one == null && Accepts(ps[0].ParameterType, value)) one = m;
            }
            return hasArg ? (one ?? none) : (none ?? one);
        }

        private static bool Accepts(Type p, object value)
        {
            if (value == null) return !p.IsValueType;
            if (p.IsInstanceOfType(value)) return true;
            if (p.IsEnum && value is int) return true;
            if (p == typeof(float) && (value is int || value is double)) return true;
            return false;
        }

        private static object ConvertArgument(object value, MethodInfo m)
        {
            Type p = m.GetParameters()[0].ParameterType;
            if (value == null) return p.IsValueType ? Activator.CreateInstance(p) : null;
            if (p.IsEnum && value is int i) return Enum.ToObject(p, i);
            if (p == typeof(float) && !(value is float)) return Convert.ToSingle(value);
            return value;
        }

        internal static object Invoke(MethodInfo m, object target, object value)
        {
            object[] args = m.GetParameters().Length == 1 ? new object[] { ConvertArgument(value, m) } : null;
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e);
                return null;
            }
        }

        /// <summary>Calls a lifecycle or timed method by name; an IEnumerator result starts as a coroutine.</summary>
        internal static void Call(MonoBehaviour mb, string name, object value = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value, value != null);
            if (m == null) return;
            object result = Invoke(m, mb, value);
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        internal static void LogException(Exception e)
        {
            string text = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
            Exceptions.Add(text);
            Write(text);
        }

        internal static void Write(string line)
        {
            Log.Add(line);
            if (LogSink != null) LogSink(line);
        }

        internal static void SendMessage(GameObject g, string name, object value, bool hasArg, SendMessageOptions options)
        {
            if (g.destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (!g.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                MethodInfo m = FindMethod(mb.GetType(), name, value, hasArg);
                if (m == null) continue;
                received = true;
                Invoke(m, mb, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + name + " has no receiver!");
            }
        }

        // ---------------------------------------------------------------- Invoke

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
        {
            invokes.Add(new InvokeEntry { owner = mb, method = method, due = Time.elapsed + delay });
        }

        internal static void CancelInvokes(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.owner, mb) && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            return invokes.Exists(i => ReferenceEquals(i.owner, mb) && i.method == method);
        }

        private static void RunInvokes()
        {
            List<InvokeEntry> due = invokes.FindAll(i => i.due <= Time.elapsed);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (InvokeEntry i in due)
            {
                if (!invokes.Remove(i) || i.owner.destroyed) continue;
                MethodInfo m = FindMethod(i.owner.GetType(), i.method, null, false);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                    continue;
                }
                Invoke(m, i.owner, null);
            }
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            Coroutine c = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        private static void Advance(Coroutine c)
        {
            c.lastStep = Time.frameCount;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (c.done) return;
            if (!more)
            {
                c.done = true;
                return;
            }
            object y = c.routine.Current;
            c.waitUntil = 0;
            c.waitingFor = null;
            // Only WaitForSeconds, a Coroutine and a nested IEnumerator are waited on. Any other
            // yielded value, WaitForEndOfFrame included, resumes on the next frame here, whereas
            // Unity resumes WaitForEndOfFrame at the end of the same frame.
            if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
            else if (y is Coroutine other) c.waitingFor = other;
            else if (y is IEnumerator nested) c.waitingFor = StartCoroutine(c.owner, nested);
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.lastStep >= Time.frameCount) continue;
                if (c.owner.destroyed)
                {
                    c.done = true;
                    continue;
                }
                if (c.waitingFor != null && !c.waitingFor.done) continue;
                if (Time.time < c.waitUntil) continue;
                Advance(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines)
            {
                if (ReferenceEquals(c.owner, mb) && c.routine == routine) c.done = true;
            }
        }

        internal static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines)
            {
                if (ReferenceEquals(c.owner, mb)) c.done = true;
            }
        }
    }
}
