// Stand-in plumbing for the Java classes that a vendor SDK's stand-in (stubs/<vendor>) plays: it
// registers a class by name, and static calls on that class reach it. Calls on any other Java class
// reach nothing and give default values, as AndroidJavaClass does off the device.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class AndroidJavaStandIns
    {
        public delegate object StaticCall(string methodName, object[] args);

        private static readonly Dictionary<string, StaticCall> s_classes = new Dictionary<string, StaticCall>();

        public static void Register(string className, StaticCall handler) { s_classes[className] = handler; }

        public static object CallStatic(string className, string methodName, object[] args)
        {
            StaticCall handler;
            return className != null && s_classes.TryGetValue(className, out handler) ? handler(methodName, args) : null;
        }
    }
}
