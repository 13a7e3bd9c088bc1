// Stand-in for the Android bridge to the game's activity (com.unity3d.player.UnityPlayer's
// currentActivity), which these machines lack: each call is printed and recorded in Engine.Log.
// Nothing answers by itself; the activity's replies are messages that the example's input or a
// test sends to the GameObject named "SDKManager".
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }

        public void Call(string methodName, params object[] args)
        {
            Engine.Record("activity: " + methodName + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}

// Stand-in for Unity IAP: SDKManager only names the namespace.
namespace UnityEngine.Purchasing
{
    // A namespace is only seen through the types it holds.
    internal class Empty { }
}
