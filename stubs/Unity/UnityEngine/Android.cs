// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject: no Android here; the activity answers with empty objects, no other app is installed.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className) { }
        /// <summary>The activity and its services answer as empty objects; no other app is installed, so a launch intent is null.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getLaunchIntentForPackage") return default(T);
            return Answer<T>(methodName);
        }
        public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName); }

        static T Answer<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
            throw new InvalidOperationException("No Android here: " + name);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
