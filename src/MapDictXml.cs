using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry of the resource name map. The map is text, one entry a line, its fields tab-separated in
/// the order key, resource name, bundle, LOD, clip group, file path; an entry may stop after the
/// first three, four or five fields, and m_ParaNum tells how many it has.
/// </summary>
public class MapDictXml
{
	public int m_ParaNum;
	public string m_strKey = string.Empty;
	public string m_strRes = string.Empty;
	public string m_strTDR = string.Empty;
	public string m_strLOD = string.Empty;
	public int m_clipGroup = 1;
	public string m_strPath = string.Empty;

	public static List<MapDictXml> LoadXml(TextAsset fileObj)
	{
		if (fileObj == null)
		{
			return null;
		}
		List<MapDictXml> list = new List<MapDictXml>();
		string[] lines = fileObj.text.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			string line = lines[i].TrimEnd('\r');
			if (line.Length == 0)
			{
				continue;
			}
			string[] fields = line.Split('\t');
			MapDictXml item = new MapDictXml();
			item.m_ParaNum = fields.Length;
			item.m_strKey = fields[0];
			if (fields.Length > 1) item.m_strRes = fields[1];
			if (fields.Length > 2) item.m_strTDR = fields[2];
			if (fields.Length > 3) item.m_strLOD = fields[3];
			if (fields.Length > 4 && !int.TryParse(fields[4], out item.m_clipGroup)) item.m_clipGroup = 1;
			if (fields.Length > 5) item.m_strPath = fields[5];
			list.Add(item);
		}
		return list;
	}
}
