// Stand-in for the Unity engine: the Java bridge. Off a device there is no Java: a class exists only
// when the host adds one (Host.AddJavaClass); an unknown class throws, as off Android.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal object instance;

        /// <summary>Off a device there is no Java reference to release.</summary>
        public void Dispose() { }

        public AndroidJavaObject(string className, params object[] args) { }

        internal AndroidJavaObject() { }
    }

    /// <summary>The statics of a Java class: the public fields, properties and methods of the object
    /// that the host added under that name.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            if (!Host.javaClasses.TryGetValue(className, out instance))
                throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        public T GetStatic<T>(string fieldName)
        {
            Type type = instance.GetType();
            PropertyInfo property = type.GetProperty(fieldName);
            return (T)(property != null ? property.GetValue(instance) : type.GetField(fieldName).GetValue(instance));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            MethodInfo method = instance.GetType().GetMethod(methodName) ?? throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            method.Invoke(instance, args);
        }
    }
}
