// Stand-in for the iMSDK's native (Java) side on this machine. It plays the Java helper classes the
// iMSDK's C# API calls, and sends its replies on a later frame the way the native side does: a
// message to a GameObject's method by name (UnitySendMessage), or a callback of the adapter.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tencent.iMSDK
{
    public class IMSDKNative : MonoBehaviour
    {
        private static IMSDKNative s_instance;
        private static readonly List<Action> s_pending = new List<Action>();

        public static bool Installed { get { return s_instance != null; } }

        public static void Install()
        {
            if (s_instance != null)
            {
                return;
            }
            GameObject go = new GameObject("IMSDKNative");
            DontDestroyOnLoad(go);
            s_instance = go.AddComponent<IMSDKNative>();
            PushHelper.Register();
            ShareHelper.Register();
        }

        // Runs the reply on the next frame.
        public static void Post(Action reply)
        {
            lock (s_pending)
            {
                s_pending.Add(reply);
            }
        }

        // Sends a message to a method of the GameObject of that name, as UnitySendMessage does.
        public static void SendMessage(string objectName, string method, string message)
        {
            Post(() =>
            {
                GameObject go = GameObject.Find(objectName);
                if (go != null)
                {
                    go.SendMessage(method, message, SendMessageOptions.DontRequireReceiver);
                }
            });
        }

        void Update()
        {
            Action[] replies;
            lock (s_pending)
            {
                replies = s_pending.ToArray();
                s_pending.Clear();
            }
            foreach (Action reply in replies)
            {
                try
                {
                    reply();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        // The JSON of a native result: iMSDK's success code is 1.
        public static string ResultJson(int retCode, string retMsg, object extra = null)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict["retCode"] = retCode;
            dict["retMsg"] = retMsg;
            dict["imsdkRetCode"] = retCode == 1 ? 0 : retCode;
            dict["imsdkRetMsg"] = retMsg;
            dict["thirdRetCode"] = 0;
            dict["thirdRetMsg"] = string.Empty;
            if (extra != null)
            {
                dict["retExtraJson"] = extra;
            }
            return MiniJSON.Json.Serialize(dict);
        }

        public static string Arg(object[] args, int index)
        {
            return args != null && args.Length > index && args[index] != null ? args[index].ToString() : null;
        }
    }
}
