// Stands in for the engine's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy, AndroidJNI). There is no
// Java VM on this host, as in the engine off Android: making a Java object or class throws, a proxy only keeps its
// interface name, and thread attaching does nothing.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected AndroidJavaObject() { }
        public AndroidJavaObject(string className, params object[] args) { throw NoJava(className); }

        internal static Exception NoJava(string className) => new Exception("No Java VM: cannot reach " + className + " off Android.");

        public void Call(string methodName, params object[] args) => throw NoJava(methodName);
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => throw NoJava(methodName);
        public void CallStatic(string methodName, params object[] args) => throw NoJava(methodName);
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => throw NoJava(methodName);
        public FieldType Get<FieldType>(string fieldName) => throw NoJava(fieldName);
        public void Set<FieldType>(string fieldName, FieldType val) => throw NoJava(fieldName);
        public FieldType GetStatic<FieldType>(string fieldName) => throw NoJava(fieldName);
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw NoJava(className); }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterfaceName;

        public AndroidJavaProxy(string javaInterface) { javaInterfaceName = javaInterface; }

        // Calls come from Java; with no Java VM none arrives. A direct call runs the C# method of that name.
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            var m = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (m == null) throw new Exception("No such proxy method: " + GetType().Name + "." + methodName);
            m.Invoke(this, args);
            return null;
        }
        public virtual string toString() => ToString() + " <c# proxy java object>";
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() => 0;
        public static int DetachCurrentThread() => 0;
    }
}
