// Stand-in for the Unity player loop. The host (example, tests) builds scenes, then calls Frame:
// fixed steps of scaled time, Start, Update, coroutines, OnGUI, end of frame and destruction, all
// found by reflection as Unity does. A frame is 1/60 s of real time, so runs repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForFixedUpdate { }

    public class WaitForEndOfFrame { }

    public static class Engine
    {
        public const float FrameLength = 1f / 60;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<Coroutine> running = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building, inFixed;
        internal static int frameCount;
        internal static float time, unscaledTime, fixedAccumulator;

        /// <summary>Forgets every object, the time and the saved PlayerPrefs cache: a new run.</summary>
        public static void Reset()
        {
            roots.Clear();
            destroyQueue.Clear();
            running.Clear();
            frameCount = 0;
            time = unscaledTime = fixedAccumulator = 0;
            Time.timeScale = 1;
            Application.quitRequested = false;
            GUI.texts.Clear();
            Input.keysDown.Clear();
            Input.mouseDown = Input.mouseHeld = Input.mouseUp = false;
            PlayerPrefs.values = null;
        }

        /// <summary>
        /// Destroys every scene object not kept with DontDestroyOnLoad, builds the next scene, then
        /// wakes it, as loading a scene does (fields are set before Awake).
        /// </summary>
        public static void LoadScene(Action build)
        {
            foreach (GameObject g in roots.Where(r => !r.keep && !r.prefab).ToList()) Remove(g);
            Build(build);
        }

        /// <summary>Builds objects with no Awake until the build is done.</summary>
        public static void Build(Action build)
        {
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject g in roots.ToList()) if (g.Live) Awaken(g);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return roots.ToList().Where(r => r.Live).SelectMany(r => r.Tree());
        }

        public static IEnumerable<GameObject> ActiveObjects()
        {
            return SceneObjects().Where(g => g.activeInHierarchy);
        }

        internal static List<T> ActiveComponents<T>()
        {
            return ActiveObjects().SelectMany(g => g.components).OfType<T>().ToList();
        }

        private static List<MonoBehaviour> Behaviours() => ActiveComponents<MonoBehaviour>();

        internal static void Awaken(GameObject root)
        {
            foreach (GameObject g in root.Tree().Where(g => g.activeInHierarchy).ToList())
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList())
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
        }

        internal static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = mb.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, an exception in a script is logged and the frame goes on.
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { routine = routine, owner = owner };
            owner.coroutines.Add(c);
            running.Add(c);
            Resume(c);
            return c;
        }

        private static void Resume(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.done = true;
                c.owner.coroutines.Remove(c);
                return;
            }
            c.wait = c.routine.Current;
            c.frame = frameCount;
            if (c.wait is WaitForSeconds w) c.until = time + w.seconds;
        }

        private static void ResumeWhere(Func<Coroutine, bool> ready)
        {
            running.RemoveAll(c => c.done);
            foreach (Coroutine c in running.ToList())
                if (!c.done && c.owner.gameObject.Live && ready(c)) Resume(c);
        }

        /// <summary>Runs frames for the given seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameLength); i++) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            unscaledTime += FrameLength;
            time += Time.deltaTime;
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                FixedStep();
            }
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().Where(m => m.enabled && !m.started).ToList()).Count > 0)
                foreach (MonoBehaviour mb in waiting)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (MonoBehaviour mb in Behaviours()) if (mb.enabled && mb.started) Call(mb, "Update");
            // Only a null wait or a WaitForSeconds wait is resumed at this point, and the fixed
            // and end-of-frame waits are resumed elsewhere, so a routine that yields any other
            // value, a Coroutine included, never resumes in this stub; Unity resumes it on the
            // next frame, or once the yielded Coroutine finishes.
            ResumeWhere(c => c.frame < frameCount && (c.wait == null || c.wait is WaitForSeconds && time >= c.until));
            GUI.texts.Clear();
            // OnGUI is called once per frame here, while Unity calls it at least twice per frame,
            // for its layout and repaint events.
            foreach (MonoBehaviour mb in Behaviours()) if (mb.enabled) Call(mb, "OnGUI");
            ResumeWhere(c => c.wait is WaitForEndOfFrame);
            foreach (Object o in destroyQueue.ToList()) Remove(o);
            destroyQueue.Clear();
            Input.keysDown.Clear();
        }

        private static void FixedStep()
        {
            inFixed = true;
            foreach (MonoBehaviour mb in Behaviours()) if (mb.enabled && mb.started) Call(mb, "FixedUpdate");
            foreach (Rigidbody2D body in ActiveComponents<Rigidbody2D>()) body.Step(Time.fixedDeltaTime);
            ResumeWhere(c => c.wait is WaitForFixedUpdate);
            inFixed = false;
        }

        private static void Remove(Object o)
        {
            // Every queued object is cast to GameObject, so destroying a component throws here at
            // the frame's end, while Unity removes just that component; OnDestroy is not called
            // either, as Unity would call it.
            var g = (GameObject)o;
            foreach (GameObject d in g.Tree().ToList())
            {
                d.destroyed = true;
                foreach (MonoBehaviour mb in d.components.OfType<MonoBehaviour>()) mb.StopAllCoroutines();
            }
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            roots.Remove(g);
        }

        /// <summary>
        /// Copies a whole hierarchy with its components; fields that point into the copied hierarchy
        /// point into the copy, lists and arrays are copied, as Unity's Instantiate does.
        /// </summary>
        internal static Object Copy(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            // Fields are copied whatever their visibility, private ones included, except those
            // declared on MonoBehaviour itself; Unity's Instantiate copies only serialized fields.
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (t != typeof(MonoBehaviour)) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            if (copy.Live && copy.activeInHierarchy && !building) Awaken(copy);
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            bool wasBuilding = building;
            building = true;
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            building = wasBuilding;
            copy.tag = source.tag;
            if (!source.activeSelf) copy.SetActive(false);
            Transform from = source.transform, to = copy.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.localEulerAngles = from.localEulerAngles;
            if (from is RectTransform rf) ((RectTransform)to).sizeDelta = rf.sizeDelta;
            map[source] = copy;
            map[from] = to;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in from.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                Engine.roots.Remove(childCopy);
                childCopy.transform.parentT = to;
                to.children.Add(childCopy.transform);
            }
            return copy;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
