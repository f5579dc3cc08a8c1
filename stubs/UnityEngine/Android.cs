// Stand-in for Unity's Android bridge: each object keeps its Java class, arguments and calls, and
// UnityPlayer.currentActivity prints each call it gets. No phone is here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal static readonly Dictionary<string, AndroidJavaObject> statics = new Dictionary<string, AndroidJavaObject>();
        readonly string className;
        readonly object[] args;
        public readonly List<string> calls = new List<string>();
        bool prints;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        public void Call(string method, params object[] args)
        {
            string call = method + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            if (prints) Console.WriteLine(className + "." + call);
        }

        // A Java builder method answers its own object.
        public T Call<T>(string method, params object[] args)
        {
            Call(method, args);
            return this is T self ? self : default;
        }

        public T GetStatic<T>(string field)
        {
            string key = className + "." + field;
            if (!statics.ContainsKey(key)) statics[key] = new AndroidJavaObject(key) { prints = true };
            return (T)(object)statics[key];
        }

        // A static factory (Uri.parse, Intent.createChooser) answers a new object of its class.
        public T CallStatic<T>(string method, params object[] args) => (T)(object)new AndroidJavaObject(className, args);

        public override string ToString() => className + "(" + string.Join(", ", args) + ")" + string.Concat(calls.Select(c => "." + c));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
