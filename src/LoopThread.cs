/*
 * Runs a delegate repeatedly on a JNI-attached thread, sleeping loopInterval milliseconds between
 * passes, until a stop is requested. SetTerminateFlag sets a lock-guarded flag that is checked
 * before each pass, and WaitTermination joins the thread.
 */
using System.Threading;

public class LoopThread : BasicThread
{
	private bool _terminateFlag;

	private object _terminateFlagMutex;

	private Run _runLoop;

	private bool _isDuringLoop;

	/// <summary>
	/// Sleep time between passes, in milliseconds; it is read on every pass, so changes take effect
	/// on the next sleep.
	/// </summary>
	public int loopInterval = 10;

	public bool isDuringLoop
	{
		get
		{
			return this._isDuringLoop;
		}
	}

	public LoopThread(Run runLoop) : base(runLoop)
	{
		// Replaces the base's main process so the inherited wrapper runs the loop instead of
		// calling runLoop just once.
		this._mainProcess = new Run(this.Main);
		this._terminateFlag = false;
		this._terminateFlagMutex = new object();
		this._runLoop = runLoop;
	}

	private void Main()
	{
		while (!this.IsTerminateFlagSet())
		{
			// isDuringLoop is true only while runLoop executes, not during the sleep.
			this._isDuringLoop = true;
			if (this._runLoop != null)
			{
				this._runLoop();
			}
			this._isDuringLoop = false;
			// The flag is checked only between passes, so a stop can take up to one pass plus
			// loopInterval to take effect.
			Thread.Sleep(this.loopInterval);
		}
	}

	public void WaitTermination()
	{
		this._thread.Join();
	}

	public void SetTerminateFlag()
	{
		object terminateFlagMutex = this._terminateFlagMutex;
		Monitor.Enter(terminateFlagMutex);
		try
		{
			this._terminateFlag = true;
		}
		finally
		{
			Monitor.Exit(terminateFlagMutex);
		}
	}

	protected bool IsTerminateFlagSet()
	{
		object terminateFlagMutex = this._terminateFlagMutex;
		bool terminateFlag;
		Monitor.Enter(terminateFlagMutex);
		try
		{
			terminateFlag = this._terminateFlag;
		}
		finally
		{
			Monitor.Exit(terminateFlagMutex);
		}
		return terminateFlag;
	}
}
