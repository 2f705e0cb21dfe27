/// <summary>
/// The chapter and mainland (map) the player is in.
/// </summary>
public static class ChapterDataCache
{
	public static int CurMainlandID;
}
