using System.Collections.Generic;

/// <summary>
/// Item and skin pictures by name: one EntryTexture a name, shared by all who load it.
/// </summary>
public class ItemResMgr
{
	private static Dictionary<string, EntryTexture> m_entries = new Dictionary<string, EntryTexture>();
	/// <summary>
	/// Entries the PVP loading screen holds a reference to until it is done.
	/// </summary>
	private static List<EntryTexture> m_pvpLoadingEntries = new List<EntryTexture>();

	public static void LoadItemRes(string resName, EntryTexture.TextureLoadFinish onFinishListnerT)
	{
		if (string.IsNullOrEmpty(resName))
		{
			if (onFinishListnerT != null)
			{
				onFinishListnerT(null);
			}
			return;
		}
		EntryTexture entry;
		if (!m_entries.TryGetValue(resName, out entry))
		{
			entry = new EntryTexture(resName);
			m_entries[resName] = entry;
		}
		entry.Load(onFinishListnerT);
	}

	public delegate void MaterialLoadFinish(UnityEngine.Material mat);

	// The pictures here come without a material of their own: only the texture is handed on.
	public static void LoadItemRes(string resName, EntryTexture.TextureLoadFinish onFinishListnerT, MaterialLoadFinish onMatFinish)
	{
		LoadItemRes(resName, onFinishListnerT);
	}

	public static void GrabEntryTextureToPvpLoadingResMgr(EntryTexture entry)
	{
		if (entry != null && !m_pvpLoadingEntries.Contains(entry))
		{
			entry.AddRef();
			m_pvpLoadingEntries.Add(entry);
		}
	}
}
