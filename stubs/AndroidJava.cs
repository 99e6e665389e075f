// Stand-in for Unity's Java bridge. A Java class name resolves to the stand-in C# class of the same full
// name in this assembly; calls reach its public members by name and argument count.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() => 0;
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly Type type;
        readonly object target;

        internal AndroidJavaObject(Type type, object target)
        {
            this.type = type;
            this.target = target;
        }

        public void Call(string methodName, params object[] args) => Invoke(target, methodName, args);

        public T Call<T>(string methodName, params object[] args) => Wrap<T>(Invoke(target, methodName, args));

        public void CallStatic(string methodName, params object[] args) => Invoke(null, methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => Wrap<T>(Invoke(null, methodName, args));

        public T GetStatic<T>(string fieldName) => Wrap<T>(type.GetField(fieldName).GetValue(null));

        /// <summary>
        /// Empty in this stub; in Unity, Dispose releases the Java reference that the object holds.
        /// </summary>
        public void Dispose()
        {
        }

        object Invoke(object instance, string methodName, object[] args)
        {
            var flags = BindingFlags.Public | (instance == null ? BindingFlags.Static : BindingFlags.Instance);
            // Matches only by name and argument count, and the first match wins; Unity matches the
            // Java method by the signature of the argument types.
            var method = type.GetMethods(flags).First(m => m.Name == methodName && m.GetParameters().Length == args.Length);
            return method.Invoke(instance, args.Select(a => a is AndroidJavaObject o ? o.target : a).ToArray());
        }

        static T Wrap<T>(object value) =>
            value == null || value is T ? (T)value : (T)(object)new AndroidJavaObject(value.GetType(), value);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(typeof(AndroidJavaClass).Assembly.GetType(className, true), null)
        {
        }
    }
}
