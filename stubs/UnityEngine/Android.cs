// Stand-in for the engine's Android bridge. This machine has no Android device or Java VM:
// a call reaches no Java object and gives the default value, as the engine does off the device.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string m_className;
        internal readonly object[] m_args;

        public AndroidJavaObject(string className, params object[] args) { m_className = className; m_args = args; }

        public void Call(string methodName, params object[] args) { }
        // The Java classes this machine has (java.lang.String and the game's own plugins, AndroidJavaPlugins.cs) answer.
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            object result = AndroidJavaPlugins.Call(m_className, m_args, methodName, args);
            return result is ReturnType ? (ReturnType)result : default(ReturnType);
        }
        public void CallStatic(string methodName, params object[] args) { AndroidJavaStandIns.CallStatic(m_className, methodName, args); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            object r = AndroidJavaStandIns.CallStatic(m_className, methodName, args);
            return r is ReturnType ? (ReturnType)r : default(ReturnType);
        }
        public FieldType Get<FieldType>(string fieldName) { return default(FieldType); }
        public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }
        public void Set<FieldType>(string fieldName, FieldType val) { }
        public void SetStatic<FieldType>(string fieldName, FieldType val) { }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public static class AndroidJNI
    {
        public static int AttachCurrentThread() { return 0; }
        public static int DetachCurrentThread() { return 0; }
    }
}
