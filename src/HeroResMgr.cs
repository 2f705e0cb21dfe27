using UnityEngine;

/// <summary>
/// Loads heroes' head pictures by icon id from "UITexture/HeroHead/&lt;id&gt;".
/// </summary>
public static class HeroResMgr
{
	public delegate void TextureLoaded(Texture texture);
	public delegate void MaterialLoaded(Material material);

	public static string HeadPath(int iconId)
	{
		return "UITexture/HeroHead/" + iconId;
	}

	/// <summary>
	/// Calls onTexture with the head picture, or with null when there is none.
	/// </summary>
	public static void LoadHeroHead(int iconId, TextureLoaded onTexture, MaterialLoaded onMaterial, bool useCache)
	{
		Texture texture = Resources.Load<Texture>(HeadPath(iconId));
		if (onTexture != null)
		{
			onTexture(texture);
		}
	}
}
