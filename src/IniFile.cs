/*
 * Loads an INI file into sections of key-value strings and answers lookups with the caller's
 * default when the section, key or number is missing.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A settings file of "[Section]" headers and "key=value" lines; ';' and '#' start comments.
/// </summary>
public class IniFile
{
	private readonly Dictionary<string, Dictionary<string, string>> m_sections = new Dictionary<string, Dictionary<string, string>>();

	public bool Open(string filePath)
	{
		m_sections.Clear();
		if (!File.Exists(filePath))
		{
			return false;
		}
		Dictionary<string, string> section = null;
		foreach (string raw in File.ReadAllLines(filePath))
		{
			string line = raw.Trim();
			// Only lines that begin with ; or # are comments, so a ; later in a line stays part of
			// the value.
			if (line.Length == 0 || line[0] == ';' || line[0] == '#')
			{
				continue;
			}
			if (line[0] == '[' && line.EndsWith("]"))
			{
				string name = line.Substring(1, line.Length - 2).Trim();
				// A repeated section header reopens the same section, so its keys merge and a
				// later key overwrites an earlier one.
				if (!m_sections.TryGetValue(name, out section))
				{
					section = new Dictionary<string, string>();
					m_sections[name] = section;
				}
				continue;
			}
			int eq = line.IndexOf('=');
			// Key lines before the first header are dropped, and so are lines with no key before
			// the '='.
			if (eq > 0 && section != null)
			{
				section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}
		return true;
	}

	public string GetValue(string section, string key, string defaultValue)
	{
		Dictionary<string, string> values;
		string value;
		if (m_sections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
		{
			return value;
		}
		return defaultValue;
	}

	public int GetValueInt(string section, string key, int defaultValue)
	{
		int value;
		return int.TryParse(GetValue(section, key, null), out value) ? value : defaultValue;
	}
}
