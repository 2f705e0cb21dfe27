/// <summary>
/// Holds one extra award type value: ITEM, numbered 2.
/// </summary>
public enum AwardTypeExt
{
	ITEM = 2,
}
