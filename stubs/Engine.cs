// Stand-in for the game engine's runtime (UnityEngine): the frame loop that calls the scripts'
// messages, coroutines, end-of-frame destroys, scene loads through the host's builders, and the
// log of what a player would see. The host (example/) drives it; it renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(object key, bool additive, AsyncOperation op)> loads = new List<(object, bool, AsyncOperation)>();
        static readonly Dictionary<object, Action> builders = new Dictionary<object, Action>();
        static readonly Dictionary<string, Func<GameObject>> resources = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
        static bool building;
        internal static bool creatingAsset;
        static float fixedTime;

        // Every line the stand-in logs, and the errors among them, for the host and the tests.
        public static readonly List<string> History = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static bool Quiet;
        static int silenced;

        // Runs a scene's set-up without logging it as something the player saw change.
        public static void Quietly(Action action)
        {
            silenced++;
            try { action(); }
            finally { silenced--; }
        }

        public static void Log(string kind, string text)
        {
            if (silenced > 0 && kind != "error") return;
            var line = "[" + kind + "] " + text;
            History.Add(line);
            if (kind == "error") Errors.Add(line);
            if (!Quiet) Console.WriteLine(line);
        }

        // Clears the whole engine state: scenes, time, input, physics settings and the log.
        public static void Reset()
        {
            foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            objects.Clear(); pendingAwake.Clear(); coroutines.Clear(); toDestroy.Clear(); loads.Clear();
            builders.Clear(); History.Clear(); Errors.Clear();
            building = false; fixedTime = 0;
            Time.Reset(); Input.Reset(); Physics.Reset(); Application.Reset();
        }

        public static void RegisterScene(object key, Action builder) => builders[key] = builder;
        // A resource the scripts use as a working object, built as the host's scenes are.
        public static void RegisterResource(string name, Func<GameObject> builder) => resources[name] = builder;
        public static IEnumerable<GameObject> LiveObjects() => objects.Where(g => !g.destroyed).ToList();

        internal static void Register(GameObject g) => objects.Add(g);

        internal static void RequestLoad(object key, bool additive, AsyncOperation op) => loads.Add((key, additive, op));

        // Builds a scene now, replacing the current one unless additive.
        public static void LoadScene(object key, bool additive = false)
        {
            if (!additive)
            {
                // Every root object is destroyed on a non-additive load; Unity keeps objects
                // marked with DontDestroyOnLoad across scene loads.
                foreach (var g in objects.ToList()) if (g.transform.parent == null) DestroyNow(g);
                objects.Clear();
                coroutines.Clear();
            }
            if (!builders.TryGetValue(key, out var builder))
            {
                Log("scene", "no builder for " + key);
                return;
            }
            Log("scene", (additive ? "add " : "load ") + key);
            building = true;
            try { builder(); }
            finally { building = false; }
            var awake = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (var mb in awake)
                if (!mb.destroyed && mb.gameObject.active) Awake(mb);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.gameObject.asset) return;
            if (building) pendingAwake.Add(mb);
            else if (c.gameObject.active) Awake(mb);
        }

        internal static void Activated(GameObject g)
        {
            if (building || g.asset) return;
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                if (!mb.awoken && !mb.destroyed) Awake(mb);
        }

        // The engine stops an object's coroutines when it is deactivated.
        internal static void Deactivated(GameObject g)
        {
            foreach (var co in coroutines) if (co.owner.gameObject == g) co.done = true;
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            // Only Awake is called; Unity also calls OnEnable right after Awake for an enabled
            // script, and this stub never sends OnEnable or OnDisable.
            Call(mb, "Awake");
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        // One frame: loads asked for, Start, fixed steps with physics, Update, coroutines,
        // animations, LateUpdate, visibility, destroys, then the saved preferences.
        public static void Frame()
        {
            Time.BeginFrame();
            var pending = loads.ToList();
            loads.Clear();
            foreach (var (key, additive, op) in pending)
            {
                LoadScene(key, additive);
                if (op != null) op.isDone = true;
            }
            foreach (var mb in Behaviours(false)) if (!mb.started) { mb.started = true; Call(mb, "Start"); }
            fixedTime += Time.deltaTime;
            // A long frame runs as many fixed steps as fit, with no cap; Unity limits the catch-up
            // by Time.maximumDeltaTime.
            while (fixedTime >= Time.fixedDeltaTime && Time.timeScale > 0)
            {
                fixedTime -= Time.fixedDeltaTime;
                foreach (var mb in Behaviours(true)) Call(mb, "FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            foreach (var mb in Behaviours(true)) Call(mb, "Update");
            RunCoroutines();
            foreach (var anim in Components<Animation>()) anim.Advance(Time.deltaTime);
            foreach (var mb in Behaviours(true)) Call(mb, "LateUpdate");
            UpdateVisibility();
            FlushDestroys();
            PlayerPrefs.Flush();
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours(bool startedOnly) =>
            Components<MonoBehaviour>().Where(mb => mb.enabled && mb.awoken && (!startedOnly || mb.started)).ToList();

        public static List<T> Components<T>() where T : Component =>
            objects.Where(g => g.active && !g.destroyed).SelectMany(g => g.components.OfType<T>().Where(c => !c.destroyed)).ToList();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod));
            return methodCache[(type, name)] = list.ToArray();
        }

        // Calls a message the way the engine does: with its argument where the method takes one,
        // without where it takes none; a method returning IEnumerator runs as a coroutine.
        static bool Call(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
        {
            var methods = Methods(mb.GetType(), name);
            if (methods.Length == 0) return false;
            var method = methods.FirstOrDefault(m => m.GetParameters().Length == 1 && hasArg && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
                ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (method == null) return false;
            try
            {
                var result = method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Error(mb, name, e.InnerException); }
            return true;
        }

        static void Error(MonoBehaviour mb, string name, Exception e)
        {
            var where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Log("error", mb.GetType().Name + "." + name + ": " + e.GetType().Name + ": " + e.Message + " " + where);
        }

        internal static void SendMessage(GameObject g, string name, object arg, bool hasArg)
        {
            if (g.destroyed) return;
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                if (!mb.destroyed) Call(mb, name, arg, hasArg);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.active)
            {
                Log("error", "Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            Step(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines) if (co.owner == owner) co.done = true;
        }

        static void Step(Coroutine co)
        {
            co.lastStep = Time.frameCount;
            try
            {
                if (co.routine.MoveNext()) co.waitingFor = co.routine.Current;
                else co.done = true;
            }
            catch (Exception e)
            {
                co.done = true;
                Error(co.owner, "coroutine", e);
            }
        }

        // A coroutine waits a frame for null or a number, and until done for an AsyncOperation or
        // another coroutine.
        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done || co.owner.destroyed) { co.done = true; continue; }
                // Any other yielded value, a WaitForSeconds included, resumes the next frame here;
                // Unity holds a WaitForSeconds for its scaled seconds.
                if (co.lastStep >= Time.frameCount) continue;
                if (co.waitingFor is AsyncOperation op && !op.isDone) continue;
                if (co.waitingFor is Coroutine inner && !inner.done) continue;
                Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        static void UpdateVisibility()
        {
            var cam = Camera.main;
            foreach (var r in Components<Renderer>())
            {
                // Only Camera.main counts here; Unity sends OnBecameVisible when any camera
                // renders the object, the editor's scene view included.
                bool visible = r.enabled && cam != null && cam.Sees(r.bounds);
                if (visible == r.isVisible) continue;
                r.isVisible = visible;
                SendMessage(r.gameObject, visible ? "OnBecameVisible" : "OnBecameInvisible", null, false);
            }
        }

        internal static void Destroy(Object o)
        {
            if (o != null && !toDestroy.Contains(o)) toDestroy.Add(o);
        }

        static void FlushDestroys()
        {
            var list = toDestroy.ToList();
            toDestroy.Clear();
            foreach (var o in list)
            {
                if (o is GameObject g) DestroyNow(g);
                else if (o is Component c && !c.destroyed)
                {
                    if (c is MonoBehaviour mb) Call(mb, "OnDestroy");
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else o.destroyed = true;
            }
            objects.RemoveAll(g => g.destroyed);
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform child in g.transform.Children()) DestroyNow(child.gameObject);
            // Only OnDestroy is sent; Unity sends OnDisable first to each enabled script being
            // destroyed.
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList()) Call(mb, "OnDestroy");
            foreach (var c in g.components) c.destroyed = true;
            g.destroyed = true;
            g.transform.Detach();
            foreach (var co in coroutines) if (co.owner.gameObject == g) co.done = true;
        }

        // A blank placeholder for art that is not in the repository: an object outside the scene.
        internal static GameObject Asset(string name)
        {
            creatingAsset = true;
            try { return resources.TryGetValue(name, out var build) ? build() : new GameObject(name); }
            finally { creatingAsset = false; }
        }

        internal static Object Instantiate(Object original)
        {
            var source = original is Component c ? c.gameObject : original as GameObject;
            // Anything but a GameObject or component comes back uncopied here; Unity's Instantiate
            // clones any Object, a Material for instance.
            if (source == null) return original;
            var copies = new Dictionary<object, object>();
            var copy = Clone(source, null, copies);
            // The copy's references into its own hierarchy point at the copy, as the engine's do;
            // then it wakes, whole.
            foreach (var mb in copies.Values.OfType<MonoBehaviour>())
                for (var t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(mb);
                        if (value != null && copies.TryGetValue(value, out var mapped)) f.SetValue(mb, mapped);
                        else if (value is Object[] list)
                        {
                            var remapped = (Object[])list.Clone();
                            for (int i = 0; i < list.Length; i++)
                                if (list[i] != null && copies.TryGetValue(list[i], out mapped)) remapped[i] = (Object)mapped;
                            f.SetValue(mb, remapped);
                        }
                    }
            foreach (var clone in copies.Values.OfType<MonoBehaviour>()) ComponentAdded(clone);
            return original is Component o ? copy.GetComponent(o.GetType()) : copy;
        }

        static GameObject Clone(GameObject g, Transform parent, Dictionary<object, object> copies)
        {
            var copy = new GameObject(parent == null ? g.name + "(Clone)" : g.name) { layer = g.layer, tag = g.tag };
            copies[g] = copy;
            copies[g.transform] = copy.transform;
            copy.active = g.active;
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            copy.transform.localScale = g.transform.localScale;
            if (parent != null) copy.transform.parent = parent;
            foreach (var c in g.components.Where(c => !(c is Transform)))
            {
                // A field-for-field copy carries private and non-serialized fields over; Unity's
                // Instantiate copies only serialized fields, leaving the rest at their initial
                // values.
                var clone = (Component)c.MemberwiseCopy();
                clone.owner = copy;
                if (clone is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                copy.components.Add(clone);
                copies[c] = clone;
            }
            foreach (Transform child in g.transform.Children()) Clone(child.gameObject, copy.transform, copies);
            return copy;
        }

        static object MemberwiseCopy(this Component c) =>
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
    }
}
