// Engine stand-in: the frame loop and the host's entry (EngineHost), time, input and cloning. The
// example and the tests drive frames and input through EngineHost; see shared/ENGINE.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: runs frames, sets input and resets the engine.</summary>
    public static class EngineHost
    {
        private static List<GameObject> s_Objects = new List<GameObject>();
        private static List<Component> s_Components = new List<Component>();
        private static List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static List<(MonoBehaviour owner, string method, double due)> s_Invokes = new List<(MonoBehaviour, string, double)>();
        private static List<Object> s_DestroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static readonly HashSet<(Collider2D, Collider2D)> s_Touching = new HashSet<(Collider2D, Collider2D)>();
        private static GameObject s_MouseTarget;

        /// <summary>Seconds of one frame when the host runs a span of time.</summary>
        public static float FrameTime = 1f / 60f;

        /// <summary>Destroys every object (kept ones too) and clears time, input and pending work: a new start.</summary>
        public static void Reset(string sceneName = "")
        {
            foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            s_Objects = new List<GameObject>();
            s_Components = new List<Component>();
            s_Coroutines = new List<Coroutine>();
            s_Invokes = new List<(MonoBehaviour, string, double)>();
            s_DestroyQueue = new List<Object>();
            s_Touching.Clear();
            s_MouseTarget = null;
            Time.Reset();
            Input.Reset();
            SceneManager.Reset(sceneName);
            Application.Reset();
        }

        /// <summary>Runs frames for a span of seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Runs one frame: FixedUpdate, trigger messages, mouse messages, Update, coroutines and
        /// invokes, then destroys and a scene load.</summary>
        public static void Frame()
        {
            // Time moves by the fixed FrameTime each frame, not by wall-clock time as in Unity.
            Time.Advance(FrameTime);
            RunStarts();
            // FixedUpdate runs exactly once per frame with the frame's own step, whereas Unity
            // runs it zero or more times at its fixed timestep.
            Broadcast("FixedUpdate");
            Physics2D.SendTriggers(s_Components, s_Touching);
            MouseMessages();
            RunStarts();
            // No LateUpdate is sent, unlike in Unity.
            Broadcast("Update");
            RunCoroutines();
            RunInvokes();
            foreach (Object o in TakeDestroyQueue()) DestroyNow(o);
            SceneManager.FinishLoad();
            PlayerPrefs.Flush();
            Input.EndFrame();
        }

        // Input, as a phone gives it: one touch also moves the mouse and presses button 0.
        public static void Touch(Vector2 screenPosition, TouchPhase phase) { Input.SetTouch(screenPosition, phase); }
        public static void Press(Vector2 screenPosition) { Touch(screenPosition, TouchPhase.Began); }
        public static void Drag(Vector2 screenPosition) { Touch(screenPosition, TouchPhase.Moved); }
        public static void Release(Vector2 screenPosition) { Touch(screenPosition, TouchPhase.Ended); }
        public static void Key(KeyCode key) { Input.SetKey(key); }

        /// <summary>Screen pixel of a world point, through the main camera.</summary>
        public static Vector2 ScreenOf(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

        /// <summary>A prefab: an object outside the scene that Instantiate copies; it gets no messages.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        internal static void Register(GameObject go) { s_Objects.Add(go); }
        internal static void Register(Component c) { s_Components.Add(c); }
        /// <summary>Live registries: destroying an object removes it from them.</summary>
        internal static IEnumerable<GameObject> Objects() { return s_Objects; }
        internal static IEnumerable<Component> Components() { return s_Components; }

        /// <summary>Brings every script under go to the state its activity asks for: Awake on first
        /// activation, then OnEnable or OnDisable.</summary>
        internal static void Sync(GameObject go)
        {
            if (go.m_Destroyed) return;
            bool live = go.Live;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                if (live && !mb.m_Awoken) { mb.m_Awoken = true; Send(mb, "Awake"); }
                bool on = go.Live && mb.m_Enabled;
                if (on && !mb.m_On) { mb.m_On = true; Send(mb, "OnEnable"); }
                else if (!on && mb.m_On)
                {
                    mb.m_On = false;
                    Send(mb, "OnDisable");
                    if (!go.Live) StopCoroutines(mb);
                }
            }
            foreach (Transform child in go.transform.m_Children.ToArray()) Sync(child.gameObject);
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (s_Methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
                if (found != null) break;
            }
            return s_Methods[(type, name, args)] = found;
        }

        /// <summary>Sends a message by name, private methods too; an IEnumerator result runs as a coroutine.</summary>
        internal static bool Send(MonoBehaviour mb, string name, params object[] args)
        {
            // A handler is found only when its parameter count equals the number of arguments
            // sent, and a throw is logged by type and message only, without Unity's stack trace.
            MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, args.Length == 0 ? null : args);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { LogError(e.InnerException); }
            return true;
        }

        /// <summary>A script that threw is logged, as the engine logs it; the frame goes on.</summary>
        internal static void LogError(Exception e) { Console.Error.WriteLine(e.GetType().Name + ": " + e.Message); }

        private static void Broadcast(string message)
        {
            foreach (Component c in s_Components.ToArray())
                if (c is MonoBehaviour mb && mb.m_On && !mb.m_Destroyed && mb.m_GameObject.Live) Send(mb, message);
        }

        private static void RunStarts()
        {
            foreach (Component c in s_Components.ToArray())
                if (c is MonoBehaviour mb && mb.m_On && !mb.m_Started && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    Send(mb, "Start");
                }
        }

        internal static void SendToObject(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed) Send(mb, message, args);
        }

        private static void MouseMessages()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Camera cam = Camera.main;
                Collider2D hit = cam == null ? null : Physics2D.OverlapPoint(cam.ScreenToWorldPoint(Input.mousePosition));
                s_MouseTarget = hit == null ? null : hit.gameObject;
                if (s_MouseTarget) SendToObject(s_MouseTarget, "OnMouseDown");
            }
            else if (Input.GetMouseButton(0) && s_MouseTarget) SendToObject(s_MouseTarget, "OnMouseDrag");
            if (Input.GetMouseButtonUp(0))
            {
                if (s_MouseTarget) SendToObject(s_MouseTarget, "OnMouseUp");
                s_MouseTarget = null;
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            s_Invokes.Add((owner, method, Time.Now + time));
        }

        private static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToArray())
            {
                if (inv.due > Time.Now + 1e-6) continue;
                s_Invokes.Remove(inv);
                if (inv.owner) Send(inv.owner, inv.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        private static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in s_Coroutines) if (co.m_Owner == (object)mb) co.m_Done = true;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done || !co.m_Owner || !co.m_Owner.m_GameObject.Live) { co.m_Done = true; continue; }
                if (Ready(co.m_Wait)) Step(co);
            }
            s_Coroutines.RemoveAll(co => co.m_Done);
        }

        private static bool Ready(object wait)
        {
            switch (wait)
            {
                case double due: return Time.Now + 1e-6 >= due;
                // Waiting on a download blocks the whole frame until it ends, whereas Unity
                // resumes the coroutine later without stalling frames.
                case WWW www: www.Wait(); return true;
                case AsyncOperation op: return op.isDone;
                case Coroutine inner: return inner.m_Done;
                default: return true;
            }
        }

        /// <summary>Runs a coroutine up to its next yield.</summary>
        private static void Step(Coroutine co)
        {
            while (co.m_Stack.Count > 0)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogError(e); co.m_Done = true; return; }
                if (!more) { co.m_Stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = current is WaitForSeconds w ? (object)(Time.Now + w.m_Seconds) : current;
                return;
            }
            co.m_Done = true;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj) s_DestroyQueue.Add(obj);
        }

        private static List<Object> TakeDestroyQueue()
        {
            List<Object> list = s_DestroyQueue;
            s_DestroyQueue = new List<Object>();
            return list;
        }

        /// <summary>Destroys an object and its children now: OnDisable, OnDestroy, then it compares equal to null.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
                go.m_Destroyed = true;
                Transform p = go.transform.m_Parent;
                if (p != null) p.m_Children.Remove(go.transform);
                s_Objects.Remove(go);
            }
            else if (obj is Component c) DestroyComponent(c);
            else obj.m_Destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.m_On) { mb.m_On = false; Send(mb, "OnDisable"); }
                if (mb.m_Awoken) Send(mb, "OnDestroy");
                StopCoroutines(mb);
                s_Invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
            }
            c.m_Destroyed = true;
            s_Components.Remove(c);
        }

        /// <summary>Every scene object not kept across loads, for a scene load.</summary>
        internal static void DestroySceneObjects()
        {
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_Destroyed && go.transform.parent == null && !go.m_Asset && !go.m_Kept) DestroyNow(go);
        }
    }

    public static class Time
    {
        private static double s_Time;
        private static float s_Delta;
        public static float timeScale = 1f;
        public static float time { get { return (float)s_Time; } }
        internal static double Now { get { return s_Time; } }
        public static float deltaTime { get { return s_Delta; } }

        internal static void Advance(float dt)
        {
            // With FrameTime 1/60 and timeScale 0.5, deltaTime is 1/120 and time grows by that
            // much per frame.
            s_Delta = dt * timeScale;
            s_Time += s_Delta;
        }

        internal static void Reset() { s_Time = 0; s_Delta = 0; timeScale = 1f; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27, Mouse0 = 323 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static bool s_HasTouch, s_Down, s_Held, s_Up;
        private static Touch s_Touch;
        private static Vector3 s_Mouse;
        private static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();

        /// <summary>
        /// At most one touch exists here, unlike Unity's multi-touch.
        /// </summary>
        public static int touchCount { get { return s_HasTouch ? 1 : 0; } }
        public static Vector3 mousePosition { get { return s_Mouse; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchCount) throw new ArgumentException("Index out of bounds.");
            return s_Touch;
        }

        /// <summary>
        /// Only button 0 is ever reported; other buttons are always up.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
        public static bool GetMouseButton(int button) { return button == 0 && s_Held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }
        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
        /// <summary>
        /// Only Mouse0 reports a release, when a touch ends; other keys never report up, unlike in
        /// Unity.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Mouse0 && s_Up; }

        internal static void SetTouch(Vector2 position, TouchPhase phase)
        {
            s_HasTouch = true;
            s_Touch = new Touch { position = position, phase = phase };
            s_Mouse = position;
            s_Down = phase == TouchPhase.Began;
            s_Up = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
            s_Held = !s_Up;
        }

        internal static void SetKey(KeyCode key) { s_KeysDown.Add(key); }

        /// <summary>"Down" and "up" last one frame; a touch that began or moved stays as stationary.</summary>
        internal static void EndFrame()
        {
            s_KeysDown.Clear();
            s_Down = false;
            if (s_Up) { s_Up = false; s_HasTouch = false; }
            else if (s_HasTouch) s_Touch.phase = TouchPhase.Stationary;
        }

        internal static void Reset()
        {
            s_HasTouch = s_Down = s_Held = s_Up = false;
            s_Mouse = Vector3.zero;
            s_KeysDown.Clear();
        }
    }

    /// <summary>Instantiate: copies the object, its children and components, then wakes the copy.</summary>
    internal static class Clone
    {
        internal static T Make<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(source, map);
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            EngineHost.Sync(copy);
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.m_ActiveSelf = source.m_ActiveSelf;
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_GameObject = copy;
                copy.m_Components.Add(cc);
                EngineHost.Register(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.m_Parent = copy.transform;
                copy.transform.m_Children.Add(childCopy.transform);
            }
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (t == typeof(Transform) && (f.Name == "m_Parent" || f.Name == "m_Children")) continue;
                    if (serialized) f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        /// <summary>
        /// An object not in the copied tree, such as a plain serializable class instance, is shared
        /// with the original rather than copied by value as Unity does; arrays and generic lists
        /// get new containers.
        /// </summary>
        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            return value;
        }
    }
}
