// Stand-in for the Unity engine and its Android bridge, which do not run here: a plain host that lets
// src/MyAdsManager.cs run unchanged, holding only the members that it and the phone's stand-in call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// No scene is ever loaded here, so there is nothing to keep.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class MonoBehaviour : Object
    {
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        readonly string name;

        public GameObject(string name)
        {
            this.name = name;
            objects.Add(this);
        }

        public static GameObject Find(string name)
        {
            return objects.Find(o => o.name == name);
        }

        /// <summary>
        /// As the engine does, runs the component's Awake before it returns.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            components.Add(component);
            Run(component, "Awake");
            return component;
        }

        /// <summary>
        /// Calls the named method on every component of this object that has one.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour component in components)
            {
                Run(component, methodName, value);
            }
        }

        static void Run(MonoBehaviour component, string methodName, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, args);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public delegate void AndroidJavaRunnable();

    /// <summary>
    /// No Java runs here: a Java object is a .NET object, and each call runs its member of the same
    /// name. An unknown member throws, as the real bridge does.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly Type type;
        readonly object target;

        internal AndroidJavaObject(Type type, object target)
        {
            this.type = type;
            this.target = target;
        }

        public void Call(string methodName, params object[] args)
        {
            type.InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, target, args);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The class name finds the stand-in class of the same full name; an unknown one throws.
    /// </summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Type.GetType(className, true), null)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            CallStatic<object>(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)type.InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            object value = type.InvokeMember(fieldName, BindingFlags.GetField | BindingFlags.Public | BindingFlags.Static, null, null, null);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value.GetType(), value) : (T)value;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
