using System.Collections.Generic;
using MobaResDBMeta;

/// <summary>
/// The player's progress through the story chapters, by difficulty.
/// </summary>
public class ChapterDataCache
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

	public static FBInfo NormalFB = new FBInfo();
}
