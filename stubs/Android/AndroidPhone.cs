// Stand-in for the phone behind Unity's Android bridge: the game's activity (with WeChat, the risk and download services and the reward-video plugin), a few Android classes, and UnitySendMessage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>Answers Java calls by class and method name; an answer to the game goes back with UnitySendMessage on the frame loop.</summary>
    internal static class AndroidPhone
    {
        const string Activity = "com.unity3d.player.UnityPlayerActivity";
        const string Player = "com.unity3d.player.UnityPlayer";
        static readonly System.Random sRandom = new System.Random();
        static readonly string sDeviceId = Hex(16), sOaid = Hex(16), sDeviceToken = Hex(32), sBlackBox = Hex(24);
        static AndroidJavaObject sActivity;

        delegate object Handler(AndroidJavaObject self, object[] args);
        /// <summary>
        /// FrameLayout.requestLayout does nothing and setVisibility only stores its argument in a
        /// field. runOnUiThread runs its runnable on Unity's frame loop, not on an Android UI
        /// thread.
        /// </summary>
        static readonly Dictionary<string, Handler> sMethods = new Dictionary<string, Handler>
        {
            [Activity + ".getVersionName"] = (o, a) => Application.version,
            [Activity + ".registerAppWechat"] = (o, a) => Log("WeChat: app registered"),
            [Activity + ".wechatLogin"] = (o, a) =>
            {
                var code = "wxcode-" + Hex(8);
                Debug.Log("WeChat: user agreed to log in, code " + code);
                Later(2, () => UnitySendMessage((string)a[0], (string)a[1], code));
                return null;
            },
            [Activity + ".initAliCheck"] = (o, a) => Log("Risk check: started"),
            [Activity + ".aliGetDeviceToken"] = (o, a) => "devtoken-" + sDeviceToken,
            [Activity + ".getTdBlackBox"] = (o, a) => "blackbox-" + sBlackBox,
            [Activity + ".GetOaid"] = (o, a) => sOaid,
            [Activity + ".GetDeviceId"] = (o, a) => sDeviceId,
            [Activity + ".onEventPurchase"] = (o, a) => Log("Purchase event reported: " + a[0]),
            [Activity + ".openMoneyTask"] = (o, a) => Log("Money task page opened for user " + a[0] + " with token " + a[1]),
            [Activity + ".weChatShareImage"] = (o, a) =>
                Log("WeChat: image shared to scene " + a[0] + " (image " + Length(a[1]) + " bytes, thumb " + Length(a[2]) + " bytes): success"),
            [Activity + ".savePhoto"] = (o, a) =>
            {
                var dir = Path.Combine(Application.persistentDataPath, "DCIM");
                Directory.CreateDirectory(dir);
                var path = Path.Combine(dir, Path.GetFileName((string)a[1]));
                File.WriteAllBytes(path, (byte[])a[0]);
                return Log("Photo saved to " + path);
            },
            [Activity + ".downLoadApk"] = (o, a) =>
            {
                Debug.Log("Downloading the new version into " + a[0]);
                for (int i = 1; i <= 10; i++)
                {
                    var p = (i / 10f).ToString(CultureInfo.InvariantCulture);
                    Later(i * 2, () => UnitySendMessage("GameMng", "UpdateDownloadUpdate", p));
                }
                return "";
            },
            [Activity + ".showKsRewardAd"] = (o, a) => { ShowRewardVideo((string)a[0], (string)a[1], (string)a[2]); return null; },
            [Activity + ".runOnUiThread"] = (o, a) => { var r = (AndroidJavaRunnable)a[0]; PlayerLoop.Post(() => r()); return null; },
            [Activity + ".addContentView"] = (o, a) => Log("Android: view " + a[0] + " added to the screen"),
            ["android.widget.FrameLayout.setVisibility"] = (o, a) => { o.mFields["visibility"] = a[0]; return null; },
            ["android.widget.FrameLayout.requestLayout"] = (o, a) => null,
            ["gromore.AdManager.getRewardTTVideoOption"] = (o, a) => new AndroidJavaObject("gromore.VideoOption"),
            ["gromore.AdManager.getTTVideoOption"] = (o, a) => new AndroidJavaObject("gromore.VideoOption"),
            ["gromore.AdManager.getAdmobNativeAdOptions"] = (o, a) => new AndroidJavaObject("gromore.NativeAdOptions"),
            ["java.util.ArrayList.size"] = (o, a) => Items(o).Count,
            ["java.util.ArrayList.get"] = (o, a) => Items(o)[(int)a[0]],
            ["java.util.ArrayList.add"] = (o, a) => { Items(o).Add(a[0]); return true; },
            [Player + ".UnitySendMessage"] = (o, a) => { UnitySendMessage((string)a[0], (string)a[1], (string)a[2]); return null; },
        };

        static readonly Dictionary<string, object> sStatics = new Dictionary<string, object>
        {
            ["android.view.ViewGroup$LayoutParams.WRAP_CONTENT"] = -2,
            ["android.view.ViewGroup$LayoutParams.MATCH_PARENT"] = -1,
        };

        /// <summary>The game's activity (UnityPlayer.currentActivity).</summary>
        internal static AndroidJavaObject CurrentActivity { get { return sActivity ?? (sActivity = new AndroidJavaObject(Activity)); } }

        internal static void Construct(AndroidJavaObject obj, object[] args)
        {
            // A constructor with any class name succeeds here, whereas Unity throws when the Java
            // class does not exist.
            if (obj.mClassName.EndsWith("$LayoutParams") && args.Length == 2) { obj.mFields["width"] = args[0]; obj.mFields["height"] = args[1]; }
        }

        internal static object Invoke(AndroidJavaObject obj, string method, object[] args)
        {
            if (sMethods.TryGetValue(obj.mClassName + "." + method, out var h)) return h(obj, args ?? new object[0]);
            // A method with no handler only logs and returns null here. Unity's bridge throws an
            // AndroidJavaException when the Java method does not exist.
            Debug.Log("Android: " + obj.mClassName + "." + method + "(" + string.Join(", ", args ?? new object[0]) + ") is not handled");
            return null;
        }

        internal static object GetStatic(string className, string field)
        {
            if (className == Player && field == "currentActivity") return CurrentActivity;
            if (sStatics.TryGetValue(className + "." + field, out var v)) return v;
            // An unknown static field also gives null here instead of an exception.
            Debug.Log("Android: static field " + className + "." + field + " is not handled");
            return null;
        }

        /// <summary>Sends text to a method of a named game object, on the frame loop.</summary>
        internal static void UnitySendMessage(string objectName, string methodName, string text)
        {
            PlayerLoop.Post(() =>
            {
                var go = GameObject.Find(objectName);
                if (go == null) Debug.Log("UnitySendMessage: no object " + objectName + " for " + methodName + "(" + text + ")");
                else go.SendMessage(methodName, text);
            });
        }

        /// <summary>Runs the action on the frame loop, the given number of frames from now.</summary>
        internal static void Later(int frames, Action action)
        {
            int due = Time.frameCount + frames;
            void Step() { if (Time.frameCount >= due) action(); else PlayerLoop.Post(Step); }
            PlayerLoop.Post(Step);
        }

        /// <summary>Runs the steps one after another on the frame loop, two frames apart.</summary>
        internal static void Steps(params Action[] steps)
        {
            for (int i = 0; i < steps.Length; i++) Later(2 * (i + 1), steps[i]);
        }

        /// <summary>The reward-video plugin: loads and plays one ad, telling objectName.methodName "loaded", "shown", "rewarded" and "closed", or "error:code:message".</summary>
        static void ShowRewardVideo(string posId, string objectName, string methodName)
        {
            Debug.Log("Reward video " + posId + ": loading");
            if (KsAd.KsAdSDK.FailNext)
            {
                KsAd.KsAdSDK.FailNext = false;
                Steps(() => UnitySendMessage(objectName, methodName, "error:40003:no ad to show"));
                return;
            }
            Action Send(string e) { return () => UnitySendMessage(objectName, methodName, e); }
            Steps(Send("loaded"), Send("shown"), Send("rewarded"), Send("closed"));
        }

        static List<object> Items(AndroidJavaObject list) { return (List<object>)(list.Native ?? (list.Native = new List<object>())); }
        static int Length(object bytes) { return (bytes as byte[])?.Length ?? 0; }
        static object Log(string text) { Debug.Log(text); return null; }
        static string Hex(int digits)
        {
            var chars = new char[digits];
            lock (sRandom) for (int i = 0; i < digits; i++) chars[i] = "0123456789abcdef"[sRandom.Next(16)];
            return new string(chars);
        }
    }
}
