// Stand-in for the iMSDK share module's Java helper (com.tencent.imsdk.unity.share.ShareHelper):
// initialized for a channel, it takes a share of text, a link or an image and answers IMShare's
// OnShare with "<tag>|<result JSON>". A share needs a channel and something to share.
using System.Collections.Generic;
using Tencent.iMSDK.MiniJSON;
using UnityEngine;

namespace Tencent.iMSDK
{
    public static class ShareHelper
    {
        public const string ClassName = "com.tencent.imsdk.unity.share.ShareHelper";
        private const string Receiver = "IMShare";

        private static string s_channel;
        private static readonly List<string> s_shared = new List<string>();

        public static string Channel { get { return s_channel; } }
        public static List<string> Shared { get { return s_shared; } }

        public static void Register()
        {
            AndroidJavaStandIns.Register(ClassName, Call);
        }

        private static object Call(string method, object[] args)
        {
            switch (method)
            {
                case "initialize":
                    string channel = IMSDKNative.Arg(args, 0);
                    if (channel == "Unknown")
                    {
                        return false;
                    }
                    s_channel = channel;
                    return true;
                case "share":
                    Share(IMSDKNative.Arg(args, 0), IMSDKNative.Arg(args, 1));
                    return null;
            }
            return null;
        }

        private static string Field(Dictionary<string, object> content, string key)
        {
            object v;
            return content != null && content.TryGetValue(key, out v) && v != null ? v.ToString() : string.Empty;
        }

        private static void Share(string tag, string contentJson)
        {
            Dictionary<string, object> content = Json.Deserialize(contentJson) as Dictionary<string, object>;
            string reply;
            if (string.IsNullOrEmpty(s_channel))
            {
                reply = IMSDKNative.ResultJson(9, "share channel not initialized");
            }
            else if (Field(content, "title") == string.Empty && Field(content, "content") == string.Empty
                     && Field(content, "link") == string.Empty && Field(content, "imagePath") == string.Empty)
            {
                reply = IMSDKNative.ResultJson(3, "nothing to share");
            }
            else
            {
                s_shared.Add(s_channel + ":" + contentJson);
                reply = IMSDKNative.ResultJson(1, "share success", new Dictionary<string, object> { { "channel", s_channel } });
            }
            IMSDKNative.SendMessage(Receiver, "OnShare", tag + "|" + reply);
        }
    }
}
