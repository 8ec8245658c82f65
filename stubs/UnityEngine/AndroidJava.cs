// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass (Unity engine, not in the repository):
// this is not Android; calls do nothing and return default values (a new stand-in object where a Java
// object is asked for). Called, when set (by the player stand-in), hears each Call as the platform would.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        internal AndroidJavaObject()
        {
        }

        public string className { get; private set; }

        static T Default<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject();
            }
            if (typeof(T) == typeof(AndroidJavaClass))
            {
                return (T)(object)new AndroidJavaClass("");
            }
            return default(T);
        }

        /// <summary>Hears each Call (method name, arguments), as the platform's side of the call.</summary>
        public static Action<string, object[]> Called;

        public void Call(string methodName, params object[] args)
        {
            if (Called != null) Called(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Default<T>();
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Default<T>();
        }

        public T Get<T>(string fieldName)
        {
            return Default<T>();
        }

        public void Set<T>(string fieldName, T val)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return Default<T>();
        }

        public void SetStatic<T>(string fieldName, T val)
        {
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
