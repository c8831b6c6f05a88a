// Stand-in for the Unity engine's player loop and scene loading: wakes, starts and updates the
// scripts, runs Invokes and coroutines, destroys objects and loads levels. Its public members are
// the host side: the scene builders by level, Load, Step and Prefab.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every component in the scene, in the order it was added.</summary>
        internal static List<Component> scene = new List<Component>();
        /// <summary>The scene builders by level index, handed over by the host.</summary>
        public static List<(string name, Action build)> Levels = new List<(string, Action)>();
        static bool loading;
        static int frame;
        static (int level, bool additive, AsyncOperation operation)? pendingLoad;
        static List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        public static IEnumerable<GameObject> Objects => scene.OfType<Transform>().Select(t => t.gameObject).ToList();

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static void Prefab(GameObject prefab) => Unlist(prefab);

        /// <summary>Loads a level now: a plain load first removes the old scene's objects.</summary>
        public static void Load(int level, bool additive = false)
        {
            if (!additive)
                foreach (var root in Objects.Where(o => o.transform.parent == null && !o.keep)) Remove(root);
            Application.loadedLevel = level;
            loading = true;
            try { Levels[level].build(); }
            finally { loading = false; }
            Wake(null);
        }

        /// <summary>One frame of the given unscaled length.</summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var script in Scripts().Where(s => s.awoken && !s.started && s.enabled))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts().Where(s => s.started && s.enabled))
                if (script.gameObject.activeInHierarchy && !script.gameObject.destroyed) Call(script, "Update");
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.script.gameObject.destroyed) Call(invoke.script, invoke.method);
            }
            foreach (var routine in routines.ToList())
            {
                if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (routine.frame < frame && routine.until <= Time.time && !(routine.body.Current is AsyncOperation { isDone: false }))
                {
                    routines.Remove(routine);
                    Advance(routine);
                }
            }
            foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.target);
            }
            if (pendingLoad is var (level, additive, operation))
            {
                pendingLoad = null;
                Load(level, additive);
                operation.isDone = true;
            }
        }

        static List<MonoBehaviour> Scripts() => scene.OfType<MonoBehaviour>().Where(s => s.gameObject.activeInHierarchy).ToList();

        internal static AsyncOperation RequestLoad(string name, bool additive)
        {
            var operation = new AsyncOperation();
            int level = Levels.FindIndex(l => l.name == name);
            if (level < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else pendingLoad = (level, additive, operation);
            return operation;
        }

        /// <summary>Runs Awake once on each script of an active object (under root, or anywhere), in the order added.</summary>
        internal static void Wake(GameObject root)
        {
            if (loading) return;
            foreach (var script in Scripts().Where(s => !s.awoken && (root == null || Under(s.transform, root.transform))))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
        }

        static bool Under(Transform t, Transform root) => t != null && (t == root || Under(t.parent, root));

        internal static GameObject Instantiate(GameObject original)
        {
            var clone = Clone(original, null);
            clone.name += "(Clone)";
            Wake(clone);
            return clone;
        }

        static GameObject Clone(GameObject original, Transform parent)
        {
            var clone = new GameObject(original.name) { tag = original.tag, active = original.active };
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localEulerAngles = original.transform.localEulerAngles;
            clone.transform.localScale = original.transform.localScale;
            // Copied components keep their field values unchanged, so a field pointing at an
            // object inside the original still points there in the clone. Unity, unlike this stub,
            // redirects such references to the copy.
            foreach (var component in original.components.Skip(1))
            {
                var copy = component.Copy();
                if (copy is MonoBehaviour script) script.awoken = script.started = false;
                clone.Attach(copy);
            }
            foreach (var child in original.transform.children) Clone(child.gameObject, clone.transform);
            return clone;
        }

        internal static void Destroy(GameObject target, float delay)
        {
            if (target == null) return;
            // A zero delay removes the object at once in this stub, unlike Unity, which always
            // defers destruction until after the current Update loop.
            if (delay > 0) destroys.Add((target, Time.time + delay));
            else Remove(target);
        }

        static void Remove(GameObject target)
        {
            Unlist(target);
            target.transform.parent = null;
        }

        static void Unlist(GameObject target)
        {
            foreach (var child in target.transform.children) Unlist(child.gameObject);
            target.destroyed = true;
            scene.RemoveAll(c => c.gameObject == target);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Advance(new Routine { owner = owner, body = body });

        /// <summary>Runs the routine to its next yield and waits for what it yields.</summary>
        static void Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(routine.owner, "coroutine", e);
                return;
            }
            routine.frame = frame;
            routine.until = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            routines.Add(routine);
        }

        internal static void Invoke(MonoBehaviour script, string method, float delay) => invokes.Add((script, method, Time.time + delay));

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        static void Call(MonoBehaviour script, string name)
        {
            var method = Method(script.GetType(), name);
            if (method != null) Call(script, method, null);
        }

        /// <summary>As the engine does, an exception in a script is logged and the game goes on.</summary>
        internal static void Call(MonoBehaviour script, MethodInfo method, object[] args)
        {
            try { method.Invoke(script, args); }
            catch (Exception e) { Report(script, method.Name, e); }
        }

        internal static void Report(MonoBehaviour script, string method, Exception e)
        {
            if (e is TargetInvocationException { InnerException: { } inner }) e = inner;
            Debug.Log(e.GetType().Name + ": " + e.Message + " (" + script.GetType().Name + "." + method + " on " + script.name + ")");
        }
    }
}
