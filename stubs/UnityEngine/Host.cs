// Not a Unity API: the host's part of the Unity engine stand-in. It plays the engine's frame loop
// (Start/Update, coroutines, Invoke and delayed Destroy timers, Time), builds what a prefab or scene
// object would be, and forgets everything between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        static readonly List<Timer> Timers = new List<Timer>();

        class Timer
        {
            public float At;
            public Action Action;
        }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Step(float seconds)
        {
            // Every Time value advances by the full step, whereas Unity scales time and deltaTime
            // by Time.timeScale. Step never reads timeScale.
            Time.deltaTime = seconds;
            Time.time += seconds;
            Time.realtimeSinceStartup += seconds;
            Time.frameCount++;
            var behaviours = Objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started && b.awoken && b.isActiveAndEnabled && !b.destroyed))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var m in new[] { "Update", "LateUpdate" })
            {
                foreach (var b in behaviours.Where(b => b.started && b.isActiveAndEnabled && !b.destroyed))
                    Call(b, m);
            }
            // Coroutines resume after LateUpdate here, whereas Unity resumes those waiting on null
            // or WaitForSeconds between Update and LateUpdate.
            foreach (var co in Coroutines.ToList())
            {
                if (!co.done && co.ready)
                    Advance(co);
            }
            Coroutines.RemoveAll(c => c.done);
            foreach (var timer in Timers.Where(t => t.At <= Time.time).OrderBy(t => t.At).ToList())
            {
                Timers.Remove(timer);
                timer.Action();
            }
        }

        /// <summary>Runs frames of 1/30 s for the given time.</summary>
        public static void Run(float seconds)
        {
            for (var frames = (int)Math.Ceiling(seconds * 30f - 0.001f); frames > 0; frames--)
                Step(1f / 30f);
        }

        /// <summary>Forgets every object, coroutine, timer and all PlayerPrefs.</summary>
        public static void Reset()
        {
            Objects.Clear();
            Coroutines.Clear();
            Timers.Clear();
            PlayerPrefs.DeleteAll();
            AndroidJavaObject.Calls.Clear();
            Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
        }

        /// <summary>
        /// Makes what a prefab or scene object would be: a new GameObject named after T carrying T,
        /// whose null engine-typed public fields (and null elements of public array fields) are filled
        /// with blank children before its Awake runs.
        /// </summary>
        public static T Build<T>() where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            var component = (T)go.AddWithoutAwake(typeof(T));
            foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.FieldType.IsArray && field.GetValue(component) is Array array && IsEngineType(field.FieldType.GetElementType()))
                {
                    for (var i = 0; i < array.Length; i++)
                    {
                        if (array.GetValue(i) == null)
                            array.SetValue(Blank(field.FieldType.GetElementType(), field.Name + i, go), i);
                    }
                }
                else if (IsEngineType(field.FieldType) && field.GetValue(component) as Object == null)
                {
                    field.SetValue(component, Blank(field.FieldType, field.Name, go));
                }
            }
            if (component is Behaviour b && go.activeInHierarchy)
                b.Wake();
            return component;
        }

        static bool IsEngineType(Type type)
        {
            return type.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(type) && !type.IsAbstract;
        }

        static Object Blank(Type type, string name, GameObject parent)
        {
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                var o = (Object)Activator.CreateInstance(type);
                o.name = name;
                return o;
            }
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            if (type == typeof(GameObject))
                return child;
            return typeof(Transform).IsAssignableFrom(type) ? child.AddWithoutAwake(type) : child.AddComponent(type);
        }

        internal static void Later(float delay, Action action)
        {
            Timers.Add(new Timer { At = Time.time + delay, Action = action });
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length)
                    .FirstOrDefault();
                if (method != null)
                    return method;
            }
            return null;
        }

        internal static void Call(Object target, string name)
        {
            var method = FindMethod(target.GetType(), name);
            if (method == null || method.GetParameters().Length != 0)
                return;
            try
            {
                var result = method.Invoke(target, null);
                if (result is IEnumerator routine && name == "Start" && target is MonoBehaviour mb)
                    mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                // The script's exception is rethrown to the caller with its original stack, so one
                // failing Update ends the whole Step. Unity logs such an exception and goes on
                // with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            foreach (var co in Coroutines.Where(c => ReferenceEquals(c.owner, owner)))
                co.done = true;
        }

        static void Advance(Coroutine co)
        {
            co.waitFor = null;
            while (co.stack.Count > 0 && !co.done)
            {
                var top = co.stack.Peek();
                if (!top.MoveNext())
                {
                    co.stack.Pop();
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case WaitForSeconds wait:
                        co.resumeFrame = Time.frameCount + 1;
                        co.resumeAt = Time.time + wait.seconds;
                        return;
                    case Coroutine other:
                        co.resumeFrame = Time.frameCount;
                        co.waitFor = other;
                        return;
                    // Any other yielded value, null included, waits one frame, whereas Unity would
                    // resume WaitForEndOfFrame later in the same frame.
                    default:
                        co.resumeFrame = Time.frameCount + 1;
                        co.resumeAt = 0f;
                        return;
                }
            }
            co.done = true;
        }
    }
}
