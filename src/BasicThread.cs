/*
 * Runs a caller-supplied Run delegate once on a new normal-priority thread, attaching that thread
 * to Android JNI before the call and detaching it after. Subclasses can replace _mainProcess
 * before Start to run different work through the same wrapper.
 */
using System.Threading;
using UnityEngine;

public class BasicThread
{
	protected Thread _thread;

	protected Run _mainProcess;

	public BasicThread(Run threadProcess)
	{
		this._thread = new Thread(new ParameterizedThreadStart(BasicThread.wapperProc));
		this._thread.Priority = System.Threading.ThreadPriority.Normal;
		this._mainProcess = threadProcess;
	}

	public void Start()
	{
		// Passes the instance itself as the thread argument, because the static wrapper has no
		// other way to reach _mainProcess.
		this._thread.Start(this);
	}

	protected static void wapperProc(object obj)
	{
		AndroidJNI.AttachCurrentThread();
		BasicThread basicThread = (BasicThread)obj;
		if (basicThread._mainProcess != null)
		{
			basicThread._mainProcess();
		}
		AndroidJNI.DetachCurrentThread();
	}
}
