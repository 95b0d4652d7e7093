// A plain stand-in for the Unity engine, which cannot run here: the engine's types, lifecycle and
// messages as far as the scripts rely on them, with Loop as the host's frame driver. Nothing is
// rendered; a loaded level brings no objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_Name;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Only game objects are destroyed here, as the host and the level loads do.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be passed here, because a component fails the cast and throws,
            // whereas Unity destroys components as well. The object also goes at once, not at the
            // end of the frame as in Unity.
            GameObject go = (GameObject)obj;
            if (go.m_Destroyed)
                return;
            foreach (MonoBehaviour behaviour in go.Behaviours())
            {
                behaviour.SetLive(false);
                if (behaviour.m_Awake)
                    behaviour.Message("OnDestroy");
            }
            go.m_Destroyed = true;
            go.m_Components.ForEach(c => c.m_Destroyed = true);
            Loop.s_Objects.Remove(go);
            Loop.s_Routines.RemoveAll(r => r.m_Owner.m_Destroyed);
            Loop.s_Calls.RemoveAll(c => c.m_Owner.m_Destroyed);
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.m_Destroyed;
            bool bNull = (object)b == null || b.m_Destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        bool m_Active = true;

        public Transform transform;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            m_Components.Add(transform);
            Loop.s_Objects.Add(this);
        }

        public bool activeSelf
        {
            get { return m_Active; }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value || m_Destroyed)
                return;
            m_Active = value;
            if (!value)
                Loop.s_Routines.RemoveAll(r => ReferenceEquals(r.m_Owner.gameObject, this));
            foreach (MonoBehaviour behaviour in Behaviours())
                behaviour.Refresh();
        }

        /// <summary>
        /// As Unity's serializer does, public string fields start "" and public arrays empty.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) != null)
                    continue;
                if (field.FieldType == typeof(string))
                    field.SetValue(component, "");
                else if (field.FieldType.IsArray)
                    field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
            }
            RectTransform rect = component as RectTransform;
            if (rect != null)
            {
                rect.parent = transform.parent;
                m_Components.Remove(transform);
                transform = rect;
            }
            m_Components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
                behaviour.Refresh();
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return m_Components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the named method, public or not, on each MonoBehaviour of the object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no behaviour has is passed over silently here. Unity's default options
            // log an error when nothing receives the message.
            foreach (MonoBehaviour behaviour in Behaviours())
                behaviour.Message(methodName, value);
        }

        internal MonoBehaviour[] Behaviours()
        {
            return m_Components.OfType<MonoBehaviour>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// This is only a plain reference here: moving, deactivating or destroying the parent does
        /// nothing to the child, unlike Unity's hierarchy.
        /// </summary>
        public Transform parent;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Collider : Component
    {
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (behaviour != null)
                    behaviour.Refresh();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awake;
        internal bool m_Live;
        internal bool m_Started;

        /// <summary>
        /// Here a coroutine starts even on an inactive object, and the call returns nothing. Unity
        /// logs an error and does not start it there, and it returns a Coroutine that can be used
        /// to stop it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Loop.Routine running = new Loop.Routine { m_Owner = this, m_Steps = routine };
            Loop.s_Routines.Add(running);
            running.Step();
        }

        public void Invoke(string methodName, float time)
        {
            Loop.s_Calls.Add(new Loop.Call { m_Owner = this, m_Method = methodName, m_Due = Time.time + time });
        }

        /// <summary>
        /// Wakes the behaviour when its object is first active, then runs OnEnable or OnDisable
        /// when whether it is live has changed.
        /// </summary>
        internal void Refresh()
        {
            if (!m_Awake && gameObject.activeSelf && !m_Destroyed)
            {
                m_Awake = true;
                Message("Awake");
            }
            SetLive(m_Awake && enabled && gameObject.activeSelf && !m_Destroyed);
        }

        internal void SetLive(bool live)
        {
            if (live == m_Live)
                return;
            m_Live = live;
            Message(live ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Calls a message found by name, public or not; what it throws is logged, as in Unity.
        /// </summary>
        internal void Message(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length)
                return;
            try
            {
                method.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// This stub holds only ints. Unity's PlayerPrefs also hold floats and strings, and they
        /// are written to disk on Save or on quit.
        /// </summary>
        static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return s_Ints.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            s_Ints.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            s_Ints[key] = value;
        }

        public static void DeleteAll()
        {
            s_Ints.Clear();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class AsyncOperation
    {
        internal string m_Level;
        internal bool m_Additive;

        public bool isDone { get; internal set; }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    /// <summary>
    /// isEditor, isMobilePlatform and platform are set by the host.
    /// </summary>
    public static class Application
    {
        public static bool isEditor;
        public static bool isMobilePlatform;
        public static RuntimePlatform platform;

        /// <summary>
        /// This is null here until the first load finishes. In Unity it holds the name of the scene
        /// that is open from the start.
        /// </summary>
        public static string loadedLevelName { get; internal set; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return Load(name, false);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            return Load(name, true);
        }

        /// <summary>
        /// The load is done at the next frame; there being no scenes, it brings no objects.
        /// </summary>
        static AsyncOperation Load(string name, bool additive)
        {
            if (string.IsNullOrEmpty(name))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded");
                return null;
            }
            AsyncOperation load = new AsyncOperation { m_Level = name, m_Additive = additive };
            Loop.s_Loads.Add(load);
            return load;
        }
    }

    /// <summary>
    /// The host's frame driver, the stand-in's own: frames of a fixed 1/30 s.
    /// </summary>
    public static class Loop
    {
        internal const float FrameTime = 1 / 30f;
        // Float times of the same instant may differ in their last digits.
        internal const float Tolerance = 0.0001f;

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Routine> s_Routines = new List<Routine>();
        internal static readonly List<Call> s_Calls = new List<Call>();
        internal static readonly List<AsyncOperation> s_Loads = new List<AsyncOperation>();
        static int s_Frame;

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
                Frame();
        }

        static void Frame()
        {
            s_Frame++;
            Time.time = s_Frame * FrameTime;

            foreach (AsyncOperation load in s_Loads.ToArray())
            {
                s_Loads.Remove(load);
                // Unlike Unity, a non-additive load destroys every object here, since this stub
                // has no DontDestroyOnLoad to keep any of them.
                if (!load.m_Additive)
                    s_Objects.ToList().ForEach(Object.Destroy);
                Application.loadedLevelName = load.m_Level;
                load.isDone = true;
            }

            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.m_Live && !behaviour.m_Started)
                {
                    behaviour.m_Started = true;
                    behaviour.Message("Start");
                }
            }

            foreach (Call call in s_Calls.Where(c => c.m_Due <= Time.time + Tolerance).ToArray())
            {
                if (s_Calls.Remove(call))
                    call.m_Owner.Message(call.m_Method);
            }

            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.m_Live && behaviour.m_Started)
                    behaviour.Message("Update");
            }

            foreach (Routine routine in s_Routines.ToArray())
            {
                if (s_Routines.Contains(routine) && routine.m_Frame < s_Frame && routine.m_Until <= Time.time + Tolerance)
                    routine.Step();
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return s_Objects.SelectMany(go => go.Behaviours()).ToArray();
        }

        internal class Call
        {
            internal MonoBehaviour m_Owner;
            internal string m_Method;
            internal float m_Due;
        }

        /// <summary>
        /// A coroutine: null and WaitForEndOfFrame resume at the next frame, WaitForSeconds once
        /// that much time has passed.
        /// </summary>
        internal class Routine
        {
            internal MonoBehaviour m_Owner;
            internal IEnumerator m_Steps;
            internal int m_Frame;
            internal float m_Until;

            internal void Step()
            {
                bool more = false;
                try
                {
                    more = m_Steps.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
                if (!more)
                {
                    s_Routines.Remove(this);
                    return;
                }
                WaitForSeconds wait = m_Steps.Current as WaitForSeconds;
                m_Frame = s_Frame;
                m_Until = Time.time + (wait == null ? 0 : wait.m_Seconds);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using System;

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action m_Calls;

            public void AddListener(Action call)
            {
                m_Calls += call;
            }

            /// <summary>
            /// How the host presses the button.
            /// </summary>
            public void Invoke()
            {
                if (m_Calls != null)
                    m_Calls();
            }
        }
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
    }
}
