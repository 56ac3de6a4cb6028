// Stand-in for the Unity engine's Android bridge. The Java side (the ad plugin) is an ad service and
// is not rebuilt: each call is recorded in AndroidJavaObject.Calls, which the host can read, and
// logged.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<(string Class, string Method, object[] Args)> Calls = new List<(string, string, object[])>();
        public readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Calls.Add((className, methodName, args));
            Debug.Log("Java call: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            Calls.Add((className, fieldName, new object[0]));
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default;
        }

        public override string ToString() => className;

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }
    }
}
