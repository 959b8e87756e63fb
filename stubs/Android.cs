// Stand-in for Unity's bridge to the phone's Java side (AndroidJavaClass, AndroidJavaObject): there is no
// Java here. A Java object is only its class name, Call answers T's default, and what the code hands to a
// class's static method is kept, so that the ad stand-in can act on it as the phone's Java code would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public readonly string className;

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        /// <summary>
        /// Always answers T's default here; Unity's Call runs the Java method and returns its
        /// result.
        /// </summary>
        public T Call<T>(string methodName, params object[] args) => default;

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, object[]> kept = new Dictionary<string, object[]>();

        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);

        public void CallStatic(string methodName, params object[] args) => kept[className + "." + methodName] = args;

        // What the code last handed to that static method, or null.
        internal static object[] Kept(string className, string methodName) => kept.GetValueOrDefault(className + "." + methodName);
    }
}
