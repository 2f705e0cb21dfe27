using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace JALBEREN
{
	/// <summary>
	/// The resource tables, read from the program's data folder: text by id from Table/Strings.txt
	/// (one "id&lt;tab&gt;text" line each), and the rows of a table T from Table/T.json (a JSON array
	/// of rows, keyed by their first public field, or by their first two).
	/// </summary>
	public class GameDataMgr
	{
		private static Dictionary<int, string> m_strings;
		private static readonly Dictionary<Type, object> m_tables = new Dictionary<Type, object>();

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

		// Text by name, from the localization file.
		public string GetString(string key)
		{
			return Localization.Get(key);
		}

		// Text carried in a table row or a message.
		public static string GetDBString(string text, bool bNetString = false)
		{
			return text ?? string.Empty;
		}

		// Text the server sends as a zero-ended UTF-8 byte array.
		public static string GetDBString(byte[] bytes, bool trim)
		{
			if (bytes == null)
			{
				return string.Empty;
			}
			int length = Array.IndexOf(bytes, (byte)0);
			string text = System.Text.Encoding.UTF8.GetString(bytes, 0, length < 0 ? bytes.Length : length);
			return trim ? text.Trim() : text;
		}

		// Text fields of the rows (byte arrays, as the tables hold them) are written as text in
		// the JSON files.
		static GameDataMgr()
		{
			LitJson.JsonMapper.RegisterImporter<string, byte[]>(s => System.Text.Encoding.UTF8.GetBytes(s));
		}

		private static T[] LoadRows<T>()
		{
			string path = Application.dataPath + "/Table/" + typeof(T).Name + ".json";
			if (!System.IO.File.Exists(path))
			{
				LOGHelper.LogError("GameDataMgr: no table file ", path);
				return new T[0];
			}
			return LitJson.JsonMapper.ToObject<T[]>(System.IO.File.ReadAllText(path));
		}

		private static long KeyOf(object row, int index)
		{
			FieldInfo[] fields = row.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
			return Convert.ToInt64(fields[index].GetValue(row));
		}

		public GameData<K, T> GetGameData<K, T>() where T : class
		{
			object table;
			if (!m_tables.TryGetValue(typeof(GameData<K, T>), out table))
			{
				GameData<K, T> t = new GameData<K, T>();
				foreach (T row in LoadRows<T>())
				{
					object key = typeof(K) == typeof(DataKey2) ? (object)new DataKey2(KeyOf(row, 0), KeyOf(row, 1)) : new DataKey1(KeyOf(row, 0));
					t.dataTable[(K)key] = row;
				}
				table = t;
				m_tables[typeof(GameData<K, T>)] = table;
			}
			return (GameData<K, T>)table;
		}

		public T GetGameData<T>(long key) where T : class
		{
			T row;
			GetGameData<DataKey1, T>().dataTable.TryGetValue(new DataKey1(key), out row);
			return row;
		}

		public T GetGameData<T>(long key1, long key2) where T : class
		{
			T row;
			GetGameData<DataKey2, T>().dataTable.TryGetValue(new DataKey2(key1, key2), out row);
			return row;
		}
	}

	public class GameData<K, T>
	{
		public Dictionary<K, T> dataTable = new Dictionary<K, T>();
	}

	public struct DataKey1
	{
		public long key;

		public DataKey1(long key)
		{
			this.key = key;
		}
	}

	public struct DataKey2
	{
		public long key1;
		public long key2;

		public DataKey2(long key1, long key2)
		{
			this.key1 = key1;
			this.key2 = key2;
		}
	}
}
