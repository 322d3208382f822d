// A plain stand-in for the Unity engine (the engine is not rebuilt): the player loop that calls the
// scripts' lifecycle methods on a simulated clock, copies and destroys objects, and loads scenes.
// Engine is the stand-in's own class, through which the host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The fixed step of a frame in seconds: Time.deltaTime.</summary>
        public static float step = 1f / 30f;
        /// <summary>Builds the scene of the given name; the host sets it.</summary>
        public static Action<string> sceneBuilder;

        internal static double now;
        internal static int loading;
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Pending> destructions = new List<Pending>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        const double Epsilon = 1e-5;

        internal sealed class Pending
        {
            internal readonly Object target;
            internal readonly string method;
            internal readonly double due;

            internal Pending(Object target, string method, double due)
            {
                this.target = target;
                this.method = method;
                this.due = due;
            }
        }

        /// <summary>Runs one frame: Starts, Updates, due coroutines and Invokes, destructions, a scene load.</summary>
        public static void Frame()
        {
            now += step;
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour mb in live)
                if (Running(mb) && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (MonoBehaviour mb in live)
                if (Running(mb) && mb.started)
                    Call(mb, "Update");
            foreach (Coroutine co in coroutines.ToArray())
                if (co.resumeAt <= now + Epsilon && coroutines.Contains(co) && !Step(co))
                    coroutines.Remove(co);
            foreach (Pending p in invokes.ToArray())
                if (p.due <= now + Epsilon)
                {
                    invokes.Remove(p);
                    if (p.target)
                        Call((MonoBehaviour)p.target, p.method);
                }
            foreach (Pending p in destructions.ToArray())
                if (p.due <= now + Epsilon)
                {
                    destructions.Remove(p);
                    DestroyNow(p.target);
                }
            if (pendingScene != null)
                LoadNow();
        }

        /// <summary>Runs the frames of the given number of seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / step);
            for (int i = 0; i < frames; i++)
                Frame();
        }

        /// <summary>Destroys every object and forgets every pending call, as a new start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                go.destroyed = true;
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destructions.Clear();
            pendingScene = null;
            activeScene = "";
            now = 0;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.InScene)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb)
                            all.Add(mb);
            return all;
        }

        static bool Running(MonoBehaviour mb) => mb && mb.enabled && mb.awake && mb.gameObject.activeInHierarchy;

        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null)
                return;
            try
            {
                // Only parameterless methods are found, and a returned IEnumerator is dropped, so
                // a Start or other message written as a coroutine runs none of its body here,
                // while Unity starts it as a coroutine.
                m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Moves a coroutine to its next yield; false when it has ended.</summary>
        internal static bool Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return false;
            }
            // Any yield other than WaitForSeconds, including a nested Coroutine, resumes one step
            // later, while Unity waits for a nested coroutine to finish.
            co.resumeAt = co.routine.Current is WaitForSeconds wait ? now + wait.seconds : now + step;
            return true;
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awake)
            {
                mb.awake = true;
                Call(mb, "Awake");
            }
            if (mb.enabled)
                Call(mb, "OnEnable");
        }

        /// <summary>Awake and OnEnable for the components of an object that has become active, and its active children.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && go.activeInHierarchy)
                    Wake(mb);
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf)
                    Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awake)
                {
                    coroutines.RemoveAll(co => co.owner == mb);
                    if (mb.enabled)
                        Call(mb, "OnDisable");
                }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf)
                    Deactivate(child.gameObject);
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj)
                destructions.Add(new Pending(obj, null, now + delay));
        }

        /// <summary>
        /// OnDestroy is never called here, on objects or components, while Unity calls it on
        /// scripts that were awake.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (!obj)
                return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour mb && mb.awake && mb.enabled && c.gameObject.InScene && c.gameObject.activeInHierarchy)
                    Call(mb, "OnDisable");
                c.gameObject.components.Remove(c);
                Forget(c);
                return;
            }
            if (go.InScene && go.activeInHierarchy)
                Deactivate(go);
            go.transform.SetParent(null);
            Remove(go);
        }

        static void Remove(GameObject go)
        {
            foreach (Transform child in go.transform)
                Remove(child.gameObject);
            foreach (Component c in go.components)
                Forget(c);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            coroutines.RemoveAll(co => co.owner == c);
            invokes.RemoveAll(p => p.target == (Object)c);
        }

        internal static void Load(string name) => pendingScene = name;

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad && !go.destroyed)
                    DestroyNow(go);
            activeScene = name;
            int built = objects.Count;
            loading++;
            try
            {
                sceneBuilder?.Invoke(name);
            }
            finally
            {
                loading--;
            }
            foreach (GameObject go in objects.GetRange(built, objects.Count - built))
                if (go.transform.parent == null && go.InScene && go.activeSelf)
                    Activate(go);
        }

        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            loading++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, parent, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component from)
                        CopyFields(from, (Component)pair.Value, map);
            }
            finally
            {
                loading--;
            }
            if (copy.InScene && copy.activeInHierarchy)
                Activate(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, while Unity appends (Clone).
            GameObject copy = new GameObject(source.name) { tag = source.tag, activeFlag = source.activeFlag };
            if (source.transform is RectTransform)
                copy.AddComponent<RectTransform>();
            copy.transform.SetParent(parent);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                    copy.Attach(made);
                    map[c] = made;
                }
            foreach (Transform child in source.transform)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>Copies the serialized fields (public ones of scripts, all of the engine's own), pointing references inside the copied hierarchy at their copies.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                // Private script fields marked SerializeField are not copied, unlike Unity, which
                // copies them.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && (engineType || f.IsPublic))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array when typeof(Object).IsAssignableFrom(array.GetType().GetElementType()):
                    Array copy = (Array)array.Clone();
                    for (int i = 0; i < copy.Length; i++)
                        copy.SetValue(Remap(copy.GetValue(i), map), i);
                    return copy;
                case Button.ButtonClickedEvent clicked:
                    return clicked.Copy(d => (Action)Remap(d, map));
                case Delegate d when d.Target is Object target && map.ContainsKey(target):
                    return Delegate.CreateDelegate(d.GetType(), map[target], d.Method);
                // Lists and instances of serializable classes are shared with the source as they
                // stand, not cloned or remapped as Unity's Instantiate does.
                default:
                    return value;
            }
        }
    }
}
