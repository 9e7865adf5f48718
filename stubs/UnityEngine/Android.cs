// Stand-in of Unity's Java bridge and of the app's Android side with its ad SDK (neither can run
// here): UnityPlayer.currentActivity prints every call with its arguments; UChannel answers the
// channel that the setting AD_CHANNEL names (empty when unset); the is...Hide questions answer
// false; UShowReward(id) is a video watched to the end: onAdClick(id) goes to the object named
// SDKManager, as the Android side sends it; UQuitGame quits.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public virtual T Call<T>(string methodName, params object[] args)
        {
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject currentActivity = new UnityPlayerActivity();
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            bool activity = className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity";
            return (T)(object)(activity ? currentActivity : null);
        }
    }

    class UnityPlayerActivity : AndroidJavaObject
    {
        public override T Call<T>(string methodName, params object[] args)
        {
            Console.WriteLine("activity " + methodName + "(" + string.Join(", ", args.Select(Show)) + ")");
            GameObject sdk = methodName == "UShowReward" ? Engine.Find("SDKManager").FirstOrDefault() : null;
            if (sdk != null) Engine.Send(sdk, "onAdClick", args[0].ToString());
            if (methodName == "UQuitGame") Application.Quit();
            object answer = methodName == "UChannel" ? Environment.GetEnvironmentVariable("AD_CHANNEL") ?? string.Empty : null;
            return answer is T t ? t : default(T);
        }

        static string Show(object arg)
        {
            if (arg is string[] array) return "[" + string.Join(", ", array) + "]";
            return arg is AndroidJavaObject ? "currentActivity" : arg is string ? "\"" + arg + "\"" : Convert.ToString(arg);
        }
    }
}
