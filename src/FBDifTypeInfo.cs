using System.Collections.Generic;

/// <summary>
/// The chapters of one difficulty the player has passed, by chapter and section.
/// </summary>
public class FBDifTypeInfo
{
	public HashSet<long> passed = new HashSet<long>();

	public bool IsChapterPass(int chapter, int section)
	{
		return passed.Contains(((long)chapter << 32) | (uint)section);
	}
}
