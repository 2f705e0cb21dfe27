using System.Collections.Generic;
using MobaResDBMeta;

/// <summary>
/// The chapter and mainland (map) the player is in, and the player's progress through the story
/// chapters, by difficulty.
/// </summary>
public static class ChapterDataCache
{
	public class FBInfo
	{
		public Dictionary<MainlandDifficultyType, FBDifTypeInfo> infos = new Dictionary<MainlandDifficultyType, FBDifTypeInfo>();

		public FBDifTypeInfo Get(MainlandDifficultyType type)
		{
			FBDifTypeInfo info;
			infos.TryGetValue(type, out info);
			return info;
		}
	}

	public static int CurMainlandID;
	public static FBInfo NormalFB = new FBInfo();
}
