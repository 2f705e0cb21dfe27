/*
 * Starts the Facebook Android SDK from Unity and logs app activation, using the current Unity
 * activity as the Android context.
 */
using System;
using UnityEngine;
using Tencent.iMSDK.MiniJSON;

namespace Tencent.iMSDK
{
    public class IMSetup :IMSingleton<IMSetup>
    {
        public IMSetup()
        {
 
        }

        public bool FacebookSetup()
        {
            try
            {

                // The activity from UnityPlayer.currentActivity is passed to both calls, and
                // sdkInitialize runs before activateApp. Any exception is logged and yields false.
                AndroidJavaClass javaPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject context = javaPlayer.GetStatic<AndroidJavaObject>("currentActivity");

                string fbClass = "com.facebook.FacebookSdk";
                AndroidJavaClass fb = new AndroidJavaClass(fbClass);
                if (fb != null)
                {
                    fb.CallStatic("sdkInitialize",context);
                    
                    AndroidJavaClass appEventsLogger = new AndroidJavaClass("com.facebook.appevents.AppEventsLogger");
                    appEventsLogger.CallStatic("activateApp",context);
                    return true;
                }
                else
                {
                    return false;
                }
                
            }
            catch (Exception e)
            {
                IMLog.LogError("catch exception : " + e.Message);
            }
            return false;
        }
    }
}
