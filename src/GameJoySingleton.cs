/*
 * Declares a pair of long start and end times, a table of string event identifiers, and a lazily
 * created generic singleton base. The singleton builds T on first access or on CreateInstance,
 * then calls its Init. DestroyInstance calls UnInit and drops the reference, so the next access
 * builds and initialises a fresh instance.
 */
using UnityEngine;

public struct TimeStamp
{
	public long startTime;
	public long endTime;

	public TimeStamp(long startTime , long endTime)
	{
		this.startTime = startTime;
		this.endTime = endTime;
	}

}

public class EventID
{
	public static string GAMEJOY_SDK_FEATURE_CHECK_RESULT = "GamejoySDKFeatureCheckResult";
	public static string GAMEJOY_STARTRECORDING_RESULT = "GamejoyStartRecordingResult";
	public static string GAMEJOY_STOPRECORDING_RESULT = "GamejoyStopRecordingResult";
	public static string GAMEJOY_START_JUDGEMENT_RECORDING_RESULT = "GamejoyStartJudgementRecordingResult";
	public static string GAMEJOY_SDK_PERMISSION_CHECK_RESULT = "GamejoySDKPermissionCheckResult";
	public static string GAMEJOY_SDK_RESTART_JUDGEMENT_NOTIFICATION = "GamejoySDKRestartJudgementNotification";
	public static string GAMEJOY_SDK_VIDEO_SHARE_NOTIFICATION = "GamejoySDKVideoShareNotification";
}

public class GameJoySingleton<T> where T : class, new()
{
	protected GameJoySingleton() {}
    private static T s_instance=null;
	
	public static void CreateInstance()
	{
		if (s_instance==null)
        {
			// The new() constraint requires a public parameterless constructor on T, so the
			// protected constructor here does not stop other code from creating extra instances.
			s_instance = new T();
			(s_instance as GameJoySingleton<T>).Init();
		}
	}

    public static void DestroyInstance()
    {
        if (s_instance != null)
        {
            (s_instance as GameJoySingleton<T>).UnInit();	
            // Clearing the reference after UnInit means HasInstance reports false until something
            // asks for the instance again.
            s_instance = null;
        }
    }
    
    public static T instance
    {
        get
        { 
	        if (s_instance == null )
	        {
		        CreateInstance();		
        	}  
        	return s_instance;
        }
    }
    	
    /// <summary>
    /// Behaves the same as the instance property, creating and initialising T on first call.
    /// </summary>
    public static T GetInstance()
    {
        if (s_instance == null)
        {
            CreateInstance();
        }
        return s_instance;
    }
    	
    public static bool HasInstance()
    {
        return !(s_instance==null);
    }
	
	public virtual void Init() {}
    public virtual void UnInit()	{}
}
