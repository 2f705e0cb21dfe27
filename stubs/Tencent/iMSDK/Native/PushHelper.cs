// Stand-in for the iMSDK push module's Java helper (com.tencent.imsdk.unity.push.PushHelper): it
// keeps the registration, the tags and the local notifications, answers each call to IMPush's
// native callbacks, and shows a local notification (OnNotifyShow, then OnNotifyRecv) once its fire
// time has come.
using System;
using System.Collections.Generic;
using Tencent.iMSDK.MiniJSON;
using UnityEngine;

namespace Tencent.iMSDK
{
    public static class PushHelper
    {
        public const string ClassName = "com.tencent.imsdk.unity.push.PushHelper";
        private const string Receiver = "IMPush";

        private static bool s_initialized;
        private static string s_channel = string.Empty;
        private static string s_account;
        private static readonly List<string> s_tags = new List<string>();
        private static readonly List<Dictionary<string, object>> s_local = new List<Dictionary<string, object>>();

        public static bool Registered { get { return s_account != null; } }
        public static List<string> Tags { get { return new List<string>(s_tags); } }

        public static void Register()
        {
            AndroidJavaStandIns.Register(ClassName, Call);
        }

        private static object Call(string method, object[] args)
        {
            switch (method)
            {
                case "initialize":
                    s_initialized = true;
                    return true;
                case "unitySetChannel":
                    s_channel = IMSDKNative.Arg(args, 0) ?? string.Empty;
                    return s_initialized;
                case "register":
                    if (!s_initialized)
                    {
                        IMSDKNative.SendMessage(Receiver, "OnRegister", IMSDKNative.ResultJson(9, "push not initialized"));
                        return null;
                    }
                    s_account = IMSDKNative.Arg(args, 0) ?? string.Empty;
                    IMSDKNative.SendMessage(Receiver, "OnRegister", IMSDKNative.ResultJson(1, "register success", new Dictionary<string, object> { { "account", s_account }, { "channel", s_channel } }));
                    return null;
                case "unregisterPush":
                    s_account = null;
                    IMSDKNative.SendMessage(Receiver, "OnUnregister", IMSDKNative.ResultJson(1, "unregister success"));
                    return null;
                case "setTags":
                case "delTags":
                    return ChangeTags(method == "setTags", IMSDKNative.Arg(args, 0));
                case "addLocalNotification":
                    Dictionary<string, object> message = Json.Deserialize(IMSDKNative.Arg(args, 0)) as Dictionary<string, object>;
                    if (message != null)
                    {
                        // The second argument is the user info's JSON, "null" when there is none.
                        message["userInfo"] = Json.Deserialize(IMSDKNative.Arg(args, 1));
                        s_local.Add(message);
                        IMSDKNative.Post(ShowDue);
                    }
                    return null;
                case "clearLocalNotifications":
                    s_local.Clear();
                    return null;
            }
            return null;
        }

        private static object ChangeTags(bool add, string tagsJson)
        {
            string reply = add ? "OnTag" : "OnDelTag";
            List<object> tags = Json.Deserialize(tagsJson) as List<object>;
            if (!Registered || tags == null)
            {
                IMSDKNative.SendMessage(Receiver, reply, IMSDKNative.ResultJson(9, Registered ? "bad tags" : "push not registered"));
                return null;
            }
            foreach (object t in tags)
            {
                string tag = t as string;
                if (tag == null) continue;
                if (add && !s_tags.Contains(tag)) s_tags.Add(tag);
                if (!add) s_tags.Remove(tag);
            }
            IMSDKNative.SendMessage(Receiver, reply, IMSDKNative.ResultJson(1, "success", new List<object>(s_tags)));
            return null;
        }

        // Shows the notifications whose time has come; the others wait for a later frame.
        private static void ShowDue()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            foreach (Dictionary<string, object> message in s_local.ToArray())
            {
                object fire;
                long fireTime = message.TryGetValue("fireTime", out fire) && fire != null ? Convert.ToInt64(fire) : 0;
                if (fireTime > now)
                {
                    continue;
                }
                s_local.Remove(message);
                string json = Json.Serialize(message);
                IMSDKNative.SendMessage(Receiver, "OnNotifyShow", json);
                IMSDKNative.SendMessage(Receiver, "OnNotifyRecv", json);
            }
            if (s_local.Count > 0)
            {
                IMSDKNative.Post(ShowDue);
            }
        }
    }
}
