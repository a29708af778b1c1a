// Stand-in for the Unity engine's bridge to Java classes. There is no Java side here: each call is
// logged and returns, and nothing ever calls back, so nothing is ever bought.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass : IDisposable
    {
        private readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log(string.Format("AndroidJavaClass {0}.{1}({2}): no Java side", className, methodName,
                string.Join(", ", args ?? new object[0])));
        }

        public void Dispose()
        {
        }
    }
}
