/*
 * Bridges push notifications to the Java PushHelper class named in helperClass, through Unity's
 * AndroidJavaClass. Initialize must run first, because it creates the shared helper reference.
 * Every outbound call checks that reference and, while it is null, logs an error and returns
 * early. Outbound calls such as register, unregister, tags and local notifications return no
 * outcome; the outcome comes back later through the On* methods, which the inline comments mark as
 * called from the native layer. Those methods either parse the JSON into an IMResult or pass raw
 * notification JSON through, and hand it to whatever delegate the matching Set*Callback stored.
 * Most methods catch and log exceptions, and the bool methods report them as false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Tencent.iMSDK.MiniJSON;

namespace Tencent.iMSDK
{
    public class IMPush : IMSingleton<IMPush>
    {
        /// <summary>
        /// Each callback slot holds at most one delegate. Calling the matching setter again
        /// replaces it, and leaving it null means later results are parsed and then dropped.
        /// </summary>
        private PushCallback registerCallback = null;
        private PushCallback unregisterCallback = null;

        private PushCallback tagCallback = null;
        private PushCallback deltagCallback = null;

        /// <summary>
        /// Notification callbacks receive the raw JSON string from the native side without parsing,
        /// unlike the PushCallback slots above, which receive an IMResult.
        /// </summary>
        private PushNotifyCallback recieveCallback = null;
        private PushNotifyCallback clickCallback = null;
        private PushNotifyCallback showCallback = null;

        /// <summary>
        /// Stays null until Initialize creates it, and every outbound method refuses to run while
        /// it is null.
        /// </summary>
        private AndroidJavaClass helper = null;
        /// <summary>
        /// SetChannel writes this before checking the helper, so it keeps the requested channel
        /// even when the Java call is skipped or fails.
        /// </summary>
        private string currentChannel = string.Empty;
        private string helperClass = "com.tencent.imsdk.unity.push.PushHelper";

        public IMPush()
        {

        }

        /// <summary>
        /// Creates the Java class reference and returns the bool from its static initialize method.
        /// Any exception while creating the class or calling it is logged and reported as false.
        /// </summary>
        public bool Initialize()
        {
            try
            {
                helper = new AndroidJavaClass(helperClass);
                if (helper == null)
                {
                    IMLog.LogError("android can not get push class " + helperClass + " !");
                    return false;
                }
                return helper.CallStatic<bool>("initialize");

            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Forwards the channel to the Java method unitySetChannel and returns its bool; false also
        /// covers a missing helper or an exception.
        /// </summary>
        public bool SetChannel(string  channel)
        {
            try
            {
                currentChannel = channel;
                IMLog.Log("set channel to : " + currentChannel);

                if (helper == null)
                {
                    IMLog.LogError("android push helper class is null, call initailize first!");
                    return false;
                }
                return helper.CallStatic<bool>("unitySetChannel", currentChannel);
            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Passes account unchanged, so the default empty string is sent as an empty string. The
        /// outcome arrives later through OnRegister, not as a return value.
        /// </summary>
        public void Register(string account = "")
        {
            try
            {
                IMLog.Log("in push register ... ");

                if (helper == null)
                {
                    IMLog.LogError("android push helper class is null, call initailize first!");
                    return;
                }
                helper.CallStatic("register", account);
            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }

        public void SetRegisterCallback(PushCallback callback)
        {
            registerCallback = callback;
        }

        //由 native层回调
        public void OnRegister(string jsonDataString)
        {
            // Parses the JSON into an IMResult before checking for a callback, then invokes the
            // stored delegate synchronously on the calling thread. An exception from parsing or
            // from the delegate itself is caught and logged.
            try
            {
                IMResult result = new IMResult(jsonDataString);
                if (registerCallback != null)
                {
                    registerCallback(result);
                }
            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }

        public void Unregister()
        {
            try
            {
                if (helper == null)
                {
                    IMLog.LogError("android push helper class is null, call initailize first!");
                    return;
                }
                // The Java method is named unregisterPush, and its outcome is delivered to
                // OnUnregister.
                helper.CallStatic("unregisterPush");
            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }

        public void SetUnregisterCallback(PushCallback callback)
        {
            unregisterCallback = callback;
        }

        //由 native层回调
        public void OnUnregister(string jsonDataString)
        {
            try
            {

                IMResult result = new IMResult(jsonDataString);
                if (unregisterCallback != null)
                {
                    unregisterCallback(result);
                }

            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }

        //setTag
        public void SetTag(string tag)
        {
            // Wraps one tag in a list so both overloads share one path; for example "vip" becomes
            // the JSON array ["vip"].
            List<string> tags = new List<string>();
            tags.Add(tag);
            SetTag(tags);
        }

        public void SetTag(List<string> tags)
        {

            try
            {
                // Serialization and logging happen before the helper check, so the tags still
                // appear in the log when the call is skipped. Results come back through OnTag.
                string tagsJson = Json.Serialize(tags);
                IMLog.Log("set tag : " + tagsJson);

                if (helper == null)
                {
                    IMLog.LogError("android push helper class is null, call initailize first!");
                    return;
                }
                helper.CallStatic("setTags", tagsJson);
            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }

        public void SetTagCallback(PushCallback callback)
        {
            tagCallback = callback;
        }

        //由 native层回调
        public void OnTag(string jsonDataString)
        {
            try
            {

                IMResult result = new IMResult(jsonDataString);
                if (tagCallback != null)
                {
                    tagCallback(result);
                }

            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }


        //del tag
        public void DelTag(string tag)
        {
            // Uses the same single-item wrapping as SetTag, and the outcome arrives through
            // OnDelTag.
            List<string> tags = new List<string>();
            tags.Add(tag);
            DelTag(tags);
        }

        public void DelTag(List<string> tags)
        {

            try
            {
                string tagsJson = Json.Serialize(tags);
                IMLog.Log("del tag : " + tagsJson);

                if (helper == null)
                {
                    IMLog.LogError("android push helper class is null, call initailize first!");
                    return;
                }
                helper.CallStatic("delTags", tagsJson);
            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }
        // local 

        public void AddLocalNotification(IMLocalMessage message, Dictionary<string, string> userinfo = null)
        {
            // The message is turned into text by its own ToUnityString, and userinfo by MiniJSON.
            // A null message throws here and is caught and logged, while a null userinfo is still
            // passed to Serialize rather than skipped.
            try
            {
                String message_inst = message.ToUnityString();
                String userinfo_inst = Json.Serialize(userinfo);
                IMLog.Log("AddLocalNotification  : " + message_inst + "UserInfo :" + userinfo_inst);

                if (helper == null)
                {
                    IMLog.LogError("android push helper class is null, call initailize first!");
                    return;
                }

                helper.CallStatic("addLocalNotification", message_inst, userinfo_inst);

            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }

        public void DeleteLocalNotifications(string key)
        { 
			try
            {
            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }

        /// <summary>
        /// Takes no arguments and reports nothing back; only a missing helper or an exception is
        /// logged.
        /// </summary>
        public void ClearLocalNotifications()
        {
            try
            {

                if (helper == null)
                {
                    IMLog.LogError("android push helper class is null, call initailize first!");
                    return;
                }

                helper.CallStatic("clearLocalNotifications");
            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }

        public void SetDelTagCallback(PushCallback callback)
        {
            deltagCallback = callback;
        }

        //由 native层回调
        public void OnDelTag(string jsonDataString)
        {
            try
            {

                IMResult result = new IMResult(jsonDataString);
                if (deltagCallback != null)
                {
                    deltagCallback(result);
                }

            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
        }

        public void SetNotifyRecvCallback(PushNotifyCallback callback)
        {
            recieveCallback = callback;
        }

        //由 native层回调
        public void OnNotifyRecv(string jsonDataString)
        {
            // Unlike the IMResult callbacks, notification events have no try block and no parsing.
            // An exception thrown by the delegate reaches whoever invoked OnNotifyRecv, and
            // OnNotifyClick and OnNotifyShow behave the same way.
            if (recieveCallback != null)
            {
                recieveCallback(jsonDataString);
            }
        }

        public void SetNotifyClickCallback(PushNotifyCallback callback)
        {
            clickCallback = callback;
        }

        //由 native层回调
        public void OnNotifyClick(string jsonDataString)
        {
            if (clickCallback != null)
            {
                clickCallback(jsonDataString);
            }
        }

        public void SetNotifyShowCallback(PushNotifyCallback callback)
        {
            showCallback = callback;
        }

        //由 native层回调
        public void OnNotifyShow(string jsonDataString)
        {
            if (showCallback != null)
            {
                showCallback(jsonDataString);
            }
        }
    }

}
