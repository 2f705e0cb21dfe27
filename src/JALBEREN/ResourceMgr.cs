using UnityEngine;

namespace JALBEREN
{
	/// <summary>
	/// Gives the battle's prefabs by path, from the resources the engine holds.
	/// </summary>
	public class ResourceMgr
	{
		public Object GetResPrefab(string path)
		{
			return Resources.Load(path);
		}
	}
}
