// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject: no Android here; calls fail as on a device without the app.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className) { }
        public T Call<T>(string methodName, params object[] args) { throw new InvalidOperationException("No Android here: " + methodName); }
        public T GetStatic<T>(string fieldName) { throw new InvalidOperationException("No Android here: " + fieldName); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
