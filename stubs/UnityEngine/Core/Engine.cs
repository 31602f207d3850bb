// Stands in for the Unity player's frame loop (Unity engine; no such type in Unity): the start program calls
// Engine.Start() once and then Step()/Run(frames). It sends the MonoBehaviour messages in Unity's order, resumes
// coroutines, runs Invoke timers, and destroys objects at the end of each phase.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { internal MonoBehaviour owner; internal string method; internal float at, rate; }

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> others = new List<Object>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<KeyValuePair<float, Object>> timedDestroy = new List<KeyValuePair<float, Object>>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static int deferAwake;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static bool started;
        static MainThreadContext context;

        /// <summary>True once Application.Quit was called; Step and Run then do nothing.</summary>
        public static bool Quitting { get; private set; }

        /// <summary>Makes the calling thread the main thread (its SynchronizationContext runs posted work each
        /// frame), then runs the [RuntimeInitializeOnLoadMethod] methods of the loaded assemblies (and those they
        /// reference) by load type, loading the scene of build index 0 between BeforeSceneLoad and AfterSceneLoad
        /// when a builder for it is registered.</summary>
        public static void Start()
        {
            if (started) return;
            started = true;
            Time.Begin();
            context = new MainThreadContext();
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            List<KeyValuePair<RuntimeInitializeLoadType, MethodInfo>> inits = FindInitializers();
            foreach (RuntimeInitializeLoadType when in new[] { RuntimeInitializeLoadType.SubsystemRegistration, RuntimeInitializeLoadType.AfterAssembliesLoaded, RuntimeInitializeLoadType.BeforeSplashScreen, RuntimeInitializeLoadType.BeforeSceneLoad })
                RunInitializers(inits, when);
            if (SceneManager.HasBuilder(0)) SceneManager.LoadNow(0, LoadSceneMode.Single);
            RunInitializers(inits, RuntimeInitializeLoadType.AfterSceneLoad);
        }

        static List<KeyValuePair<RuntimeInitializeLoadType, MethodInfo>> FindInitializers()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null) LoadReferences(entry, new HashSet<string>());
            List<KeyValuePair<RuntimeInitializeLoadType, MethodInfo>> found = new List<KeyValuePair<RuntimeInitializeLoadType, MethodInfo>>();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!Array.Exists(a.GetReferencedAssemblies(), n => n.Name == "UnityEngine")) continue;
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
                foreach (Type t in types)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        RuntimeInitializeOnLoadMethodAttribute at = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (at != null && m.GetParameters().Length == 0 && !t.ContainsGenericParameters)
                            found.Add(new KeyValuePair<RuntimeInitializeLoadType, MethodInfo>(at.loadType, m));
                    }
            }
            return found;
        }

        static void LoadReferences(Assembly a, HashSet<string> seen)
        {
            foreach (AssemblyName n in a.GetReferencedAssemblies())
            {
                if (!seen.Add(n.Name) || n.Name.StartsWith("System") || n.Name.StartsWith("Microsoft") || n.Name == "netstandard") continue;
                try { LoadReferences(Assembly.Load(n), seen); } catch (Exception) { }
            }
        }

        static void RunInitializers(List<KeyValuePair<RuntimeInitializeLoadType, MethodInfo>> inits, RuntimeInitializeLoadType when)
        {
            foreach (KeyValuePair<RuntimeInitializeLoadType, MethodInfo> i in inits)
                if (i.Key == when) Call(i.Value, null, null);
        }

        /// <summary>One frame: scene loads, Start, FixedUpdate, Update, coroutines and Invoke timers, LateUpdate,
        /// end-of-frame coroutines; objects destroyed after each phase.</summary>
        public static void Step()
        {
            if (!started) Start();
            if (Quitting) return;
            Time.Advance();
            Input.NextFrame();
            SceneManager.Update();
            // OnApplicationFocus(true) and OnApplicationPause(false) are sent only here, once on
            // the first frame, to scripts already awake; Unity sends them again whenever focus or
            // pause state changes.
            if (Time.frameCount == 1)
                foreach (MonoBehaviour b in behaviours.ToArray())
                    if (b.awoken && b.Live) { Send(b, "OnApplicationFocus", true); Send(b, "OnApplicationPause", false); }
            for (int round = 0; round < 100; round++)
            {
                List<MonoBehaviour> toStart = behaviours.FindAll(b => b.awoken && !b.started && b.Live);
                if (toStart.Count == 0) break;
                foreach (MonoBehaviour b in toStart)
                    if (!b.started && b.Live) { b.started = true; Send(b, "Start"); }
            }
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                SendAll("FixedUpdate");
                Coroutine.Resume(Coroutine.Wait.Fixed);
                DestroyPending();
            }
            SendAll("Update");
            context.Run();
            RunInvokes();
            Coroutine.Resume(Coroutine.Wait.Frame);
            DestroyPending();
            SendAll("LateUpdate");
            DestroyPending();
            Coroutine.Resume(Coroutine.Wait.EndOfFrame);
            DestroyPending();
        }

        /// <summary>Steps the given number of frames, or fewer when the program quits.</summary>
        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !Quitting; i++) Step();
        }

        internal static void Quit()
        {
            if (Quitting) return;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.Live) Send(b, "OnApplicationQuit");
            Application.RaiseQuitting();
            Quitting = true;
            foreach (GameObject go in gameObjects.ToArray())
                if (!go.destroyed && go.tr.parentTr == null) DestroyNow(go);
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Message(b.GetType(), message, Type.EmptyTypes) is MethodInfo m && b.Live) Call(m, b, b, null);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i) || Time.time < i.at) continue;
                if (!i.owner) { invokes.Remove(i); continue; }
                if (i.rate > 0f) i.at += i.rate; else invokes.Remove(i);
                Send(i.owner, i.method);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, rate = rate });
        }

        internal static void Send(object target, string message) { Send(target, message, null); }

        static void Send(object target, string message, object arg)
        {
            MethodInfo m = Message(target.GetType(), message, arg == null ? Type.EmptyTypes : new[] { arg.GetType() });
            if (m != null) Call(m, target, target as MonoBehaviour, arg == null ? null : new[] { arg });
        }

        internal static void SendTo(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.awoken && b.Live) Send(b, message, arg);
            }
        }

        static MethodInfo Message(Type type, string name, Type[] parameters)
        {
            (Type, string) key = (type, name);
            MethodInfo m;
            if (messages.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
            return messages[key] = m;
        }

        static void Call(MethodInfo m, object target, MonoBehaviour owner, object[] args = null)
        {
            try
            {
                object result = m.Invoke(target, args);
                if (owner != null && result is IEnumerator) owner.StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void ChildrenChanged(Transform parent)
        {
            if (parent != null && !parent.destroyed && parent.go.activeInHierarchy) SendTo(parent.go, "OnTransformChildrenChanged", null);
        }

        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            behaviours.Add(b);
            if (deferAwake == 0 && b.go.activeInHierarchy) Awaken(b);
        }

        internal static void Created(ScriptableObject so)
        {
            others.Add(so);
            Send(so, "Awake");
            Send(so, "OnEnable");
        }

        static void Awaken(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (!b.enableSent && b.Live)
            {
                b.enableSent = true;
                Send(b, "OnEnable");
            }
        }

        static List<MonoBehaviour> Tree(GameObject go)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            go.GetComponentsInChildren(true, list);
            return list;
        }

        /// <summary>Awake and OnEnable for the scripts under go that are now active (scene build, Instantiate,
        /// SetActive(true), SetParent).</summary>
        internal static void Activate(GameObject go)
        {
            if (deferAwake > 0) return;
            foreach (MonoBehaviour b in Tree(go))
                if (!b.destroyed && b.go.activeInHierarchy) Awaken(b);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (MonoBehaviour b in Tree(go))
                if (b.enableSent && !b.go.activeInHierarchy) Disable(b);
        }

        static void Disable(MonoBehaviour b)
        {
            b.enableSent = false;
            Send(b, "OnDisable");
            b.StopAllCoroutines();
        }

        internal static void EnabledChanged(Behaviour c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || !b.awoken || !b.go.activeInHierarchy) return;
            if (b.isEnabled && !b.enableSent) { b.enableSent = true; Send(b, "OnEnable"); }
            else if (!b.isEnabled && b.enableSent) { b.enableSent = false; Send(b, "OnDisable"); }
        }

        static void DestroyPending()
        {
            for (int i = timedDestroy.Count - 1; i >= 0; i--)
                if (timedDestroy[i].Key <= Time.time)
                {
                    Object o = timedDestroy[i].Value;
                    timedDestroy.RemoveAt(i);
                    pendingDestroy.Add(o);
                }
            while (pendingDestroy.Count > 0)
            {
                Object o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<MonoBehaviour> scripts = Tree(go);
                foreach (MonoBehaviour b in scripts) if (b.enableSent) Disable(b);
                foreach (MonoBehaviour b in scripts) if (b.awoken) Send(b, "OnDestroy");
                Transform parent = go.tr.parentTr;
                if (parent != null) parent.children.Remove(go.tr);
                go.tr.parentTr = null;
                Forget(go);
                ChildrenChanged(parent);
                return;
            }
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            Component c = obj as Component;
            if (c != null)
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null)
                {
                    if (b.enableSent) Disable(b);
                    if (b.awoken) Send(b, "OnDestroy");
                    Forget(b);
                }
                c.destroyed = true;
                c.go.components.Remove(c);
                return;
            }
            if (obj is ScriptableObject) { Send(obj, "OnDisable"); Send(obj, "OnDestroy"); }
            obj.destroyed = true;
            others.Remove(obj);
        }

        static void Forget(GameObject go)
        {
            foreach (Transform child in go.tr.children.ToArray()) Forget(child.gameObject);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour) Forget((MonoBehaviour)c);
            }
            go.destroyed = true;
            gameObjects.Remove(go);
        }

        static void Forget(MonoBehaviour b)
        {
            b.StopAllCoroutines();
            invokes.RemoveAll(i => i.owner == (object)b);
            behaviours.Remove(b);
        }

        internal static IEnumerable<Object> Live(Type type, bool includeInactive)
        {
            // The type first: the walk up for activeInHierarchy only for an object that is wanted.
            for (int i = 0; i < gameObjects.Count; i++)
            {
                GameObject go = gameObjects[i];
                if (go.destroyed) continue;
                if (type.IsInstanceOfType(go) && (includeInactive || go.activeInHierarchy)) yield return go;
                for (int j = 0; j < go.components.Count; j++)
                    if (!go.components[j].destroyed && type.IsInstanceOfType(go.components[j]) && (includeInactive || go.activeInHierarchy)) yield return go.components[j];
            }
            for (int i = 0; i < others.Count; i++)
                if (!others[i].destroyed && type.IsInstanceOfType(others[i])) yield return others[i];
        }
    }
}
