using System.Collections.Generic;
using UnityEngine;

namespace JALBEREN
{
	/// <summary>
	/// The resource tables: text by id is read from Table/Strings.txt under the program's data
	/// folder, one "id&lt;tab&gt;text" line each.
	/// </summary>
	public class GameDataMgr
	{
		private static Dictionary<int, string> m_strings;

		private static Dictionary<int, string> Strings
		{
			get
			{
				if (m_strings == null)
				{
					m_strings = new Dictionary<int, string>();
					string path = Application.dataPath + "/Table/Strings.txt";
					if (System.IO.File.Exists(path))
					{
						foreach (string line in System.IO.File.ReadAllLines(path))
						{
							int tab = line.IndexOf('\t');
							int id;
							if (tab > 0 && int.TryParse(line.Substring(0, tab), out id))
							{
								m_strings[id] = line.Substring(tab + 1).Replace("\\n", "\n");
							}
						}
					}
				}
				return m_strings;
			}
		}

		public string GetString(int id)
		{
			string text;
			if (Strings.TryGetValue(id, out text))
			{
				return text;
			}
			LOGHelper.LogWarning("GameDataMgr.GetString: no text for id ", id);
			return id.ToString();
		}
	}
}
