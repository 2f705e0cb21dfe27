/*
 * Bridges third-party sharing to the Java ShareHelper class and matches asynchronous replies to
 * their callers. Initialize, or SetChannel, which calls Initialize(channel), must create the
 * helper before Share does anything. Each Share call takes a new integer tag, stores its callback
 * in a Hashtable under that tag and sends the tag with the content. The native side later calls
 * OnShare with "tag|json", and the callback found under that tag is invoked and then removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Tencent.iMSDK.MiniJSON;

namespace Tencent.iMSDK
{ 
   

	public class IMShare : IMSingleton<IMShare>{

		private Hashtable callbacks;
		private volatile int callbackTag;
		private AndroidJavaClass helper = null;
		private string currentChannel = string.Empty;
		private string helperClass = "com.tencent.imsdk.unity.share.ShareHelper";

		private IMShare()
		{
			callbacks = new Hashtable ();
		}

		//Android 平台才有用
		public bool Initialize()
		{
			try
			{
				helper = new AndroidJavaClass(helperClass);
				if (helper == null)
				{
					IMLog.LogError("can not get share class " + helperClass + " !");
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

		public bool Initialize(string channel)
		{
			try
			{
				currentChannel = channel;
				IMLog.Log("channel : " + currentChannel);

				IMLog.Log("channel : android");
				helper = new AndroidJavaClass(helperClass);
				if (helper == null)
				{
					IMLog.LogError("can not get share class " + helperClass + " !");
					return false;
				}
				return helper.CallStatic<bool>("initialize", currentChannel);
			}
			catch (Exception e)
			{
				IMLog.LogError("catch exception : " + e.Message);
				return false;
			}
		}

		public string GetChannel()
		{
			return currentChannel;
		}

		public bool SetChannel(string channel)
		{
			return Initialize(channel);
		}

		/// <summary>
		/// 显示第三方分享界面（点击后分享到好友列表）
		/// </summary>
		/// <param name="content"> 分享内容的设置</param>
		/// <param name="callback"> 回调方法</param>
		public void Share(IMShareContent content, ShareCallback callback = null)
		{
			try
			{
				int tag = 0;
				// Incrementing the counter and adding the entry under one lock keeps two
				// concurrent calls from taking the same tag, which Hashtable.Add would reject. The
				// first tag is 1.
				lock (this)
				{
					tag = ++callbackTag;
					callbacks.Add (tag, callback);//添加回调
				}

				IMLog.Log("call android share text");

				if (helper == null)
				{
					IMLog.LogError("android share helper class is null, call initailize first!");
					return;
				}
                helper.CallStatic("share", tag, content.ToString());
			}
			catch (Exception e)
			{
				IMLog.LogError("catch exception : " + e.Message);
			}
		}

		/// <summary>
		/// 显示第三方分享界面（点击后向指定好友发送消息）
		/// </summary>
		/// <param name="content"> 游戏分享内容的设置</param>
		/// <param name="friends"> 好友列表</param>
		/// <param name="callback"> 回调方法</param>
		public void Share(IMShareContent content, List<string> friends, ShareCallback callback = null)
		{
			// Friends ["a","b"] give {"friends":["a","b"]}, and an empty list gives
			// {"friends":[]}. This replaces any ExtraJson already on content, and a null list
			// throws here because this overload has no try block.
			string extInfo = "{\"friends\":[";
			for (int i = 0; i < friends.Count; ++i)
			{
				if (i != 0)
				{
					extInfo += ",";
				}
				extInfo = extInfo + "\"" + friends[i] + "\"";
			}
			extInfo += "]}";

			content.ExtraJson = extInfo;
			Share(content, callback);
		}

		public void OnShare(string result)
		{
           
			try
			{
				IMLog.Log("native share done : " + result);
			
				// For "3|{...}" the tag is 3, and the text after the first '|' becomes the
				// IMResult. A string without '|' makes Substring throw, which is caught and
				// logged.
				int callbackID = int.Parse(result.Substring(0, result.IndexOf('|')));
				IMLog.Log("function " + callbackID + " is coming back");
				ShareCallback callback = (ShareCallback)callbacks[callbackID];
				if (callback != null)
				{
					IMResult ret = new IMResult(result.Substring(result.IndexOf('|') + 1));
					callback(ret);
					//移除回调
					callbacks.Remove(callbackID);
				}
			}
			catch(Exception e)
			{
				IMLog.LogError("catch exception : " + e.Message);
			}

		}

	}




}
