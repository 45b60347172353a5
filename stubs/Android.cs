// Stand-in for Unity's Android bridge (AndroidJavaClass / AndroidJavaObject): no Java runs; each
// object keeps its class name and the calls made on it, so what reached the activity can be read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<AndroidJavaObject> created = new List<AndroidJavaObject>();
        public readonly string className;
        public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
            created.Add(this);
        }

        public void Call(string methodName, params object[] args) => calls.Add((methodName, args));

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            return default;
        }

        // A static field answers with its own name: a string, or an object of that name.
        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(string) ? (T)(object)fieldName : (T)(object)new AndroidJavaObject(fieldName);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
