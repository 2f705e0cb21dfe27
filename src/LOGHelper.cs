using System.Text;
using UnityEngine;

/// <summary>
/// The game's log: joins its arguments into one line and writes it through the engine's Debug log.
/// </summary>
public class LOGHelper
{
	public delegate string PrintMsgObj<T>(T msg);

	// Bit 1: log, bit 2: warning, bit 4: net messages.
	private static int m_logLevel = 7;

	public static int GetLogLevel()
	{
		return m_logLevel;
	}

	private static string Join(object[] args)
	{
		StringBuilder sb = new StringBuilder();
		if (args != null)
		{
			foreach (object o in args)
			{
				sb.Append(o == null ? "null" : o.ToString());
			}
		}
		return sb.ToString();
	}

	public static void Log(params object[] args)
	{
		if ((m_logLevel & 1) != 0)
		{
			Debug.Log(Join(args));
		}
	}

	public static void LogWarning(params object[] args)
	{
		if ((m_logLevel & 2) != 0)
		{
			Debug.LogWarning(Join(args));
		}
	}

	public static void LogError(params object[] args)
	{
		Debug.LogError(Join(args));
	}

	public static void LogNetMsg<T>(string title, T msg, PrintMsgObj<T> printer)
	{
		if ((m_logLevel & 4) != 0 && printer != null)
		{
			Debug.Log(title + printer(msg));
		}
	}
}
