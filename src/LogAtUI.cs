using System.Collections.Generic;

/// <summary>
/// Named logs kept for showing on screen; each keeps its last lines.
/// </summary>
public class LogAtUI
{
	private const int MaxLines = 50;
	private static readonly Dictionary<string, LogAtUI> m_logs = new Dictionary<string, LogAtUI>();
	public readonly List<string> Lines = new List<string>();

	public static LogAtUI GetUILogInterface(string name)
	{
		LogAtUI log;
		if (!m_logs.TryGetValue(name, out log))
		{
			log = new LogAtUI();
			m_logs[name] = log;
		}
		return log;
	}

	public void AddUILogString(string text)
	{
		Lines.Add(text);
		if (Lines.Count > MaxLines)
		{
			Lines.RemoveAt(0);
		}
	}
}
