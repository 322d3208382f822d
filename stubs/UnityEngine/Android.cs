// A plain stand-in for the Unity engine's Android bridge (the engine is not rebuilt). It stands in
// for the Android player and the Mobgi ad SDK, an ad service that is not rebuilt: each call goes to
// the player log with its class, method and arguments, and a runnable handed to runOnUiThread runs.
// No ad is shown and nothing is paid.
using System.Linq;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public override string ToString() => javaInterface;
    }

    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("AndroidJavaObject new " + className + Arguments(args));
        }

        protected AndroidJavaObject(string className, bool quiet)
        {
            this.className = className;
        }

        protected static string Arguments(object[] args) => "(" + string.Join(", ", args.Select(a => a?.ToString())) + ")";

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + className + " " + methodName + Arguments(args));
            if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable runnable)
                runnable();
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("AndroidJavaClass " + className + " GetStatic " + fieldName);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName, true) : default(T);
        }

        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }
}
