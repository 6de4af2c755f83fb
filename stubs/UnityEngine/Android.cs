// Stand-in for Unity's bridge to the Android activity: the one activity records each call and
// answers nothing; the Android side answers through GameObject.SendMessage.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // Beyond Unity: each call made, as "method(arg, arg)".
        public static List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static AndroidJavaObject activity = new AndroidJavaObject();

        public AndroidJavaClass(string className)
        {
        }

        // Only currentActivity is asked for.
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return (T)activity;
        }
    }
}
