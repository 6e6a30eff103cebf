// Stand-in for the publisher's Android SDK: the Java side behind com.unity3d.player.UnityPlayer.currentActivity that
// the game's bridge (JalsaViaSDKAndroid) calls through AndroidJavaObject. It is a sign-in service with no account on
// this machine: it answers a call as the SDK does, with the JSON message {callbackType, code, msg, arg0, arg1} that it
// sends on the next frame to the game's callback object (AndroidSZXKCallback.OnUnityGameSdkCallBack). Its login/logout
// part: the init is done, nobody ever signs in (Login stays unanswered, the game plays on its own guest account), and
// a logout is done at once. Its payment part answers every payment unpaid (declined); only a test's own call may put
// another answer in Answers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PublisherSdk
    {
        const string Activity = "com.unity3d.player.UnityPlayer.currentActivity";

        /// <summary>Method called on the activity → the callback message it answers with (none: no answer).</summary>
        public static readonly Dictionary<string, Func<object[], string>> Answers = new Dictionary<string, Func<object[], string>>
        {
            ["InitSDK"] = args => Message("Init", 100001),      // CODE_INIT_SUCCESS
            ["Logout"] = args => Message("Logout", 1000116),    // CODE_LOGINOUT
            ["Pay"] = args => Message("Pay", 1000010, "unpaid"), // CODE_PAY_FAIL
        };

        public static string Message(string callbackType, int code, string msg = "", string arg0 = "", string arg1 = "") =>
            JsonUtility.ToJson(new CallbackMessage { callbackType = callbackType, code = code.ToString(), msg = msg, arg0 = arg0, arg1 = arg1 });

        [Serializable]
        class CallbackMessage { public string callbackType, code, msg, arg0, arg1; }

        /// <summary>The bridge's call reached the SDK: its answer, if it gives one, goes to the game on the next frame.</summary>
        internal static void Called(string className, string method, object[] args)
        {
            if (className != Activity || !Answers.TryGetValue(method, out var answer)) return;
            var json = answer(args);
            PlayerLoop.s_nextFrame.Add(() => GameObject.Find("AndroidSZXKCallback")?.SendMessage("OnUnityGameSdkCallBack", json, SendMessageOptions.DontRequireReceiver));
        }
    }
}
