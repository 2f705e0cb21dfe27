using MobaResDBMeta;

/// <summary>
/// One activity type as the activity list shows it: the type and its tag (0 none, 1 hidden,
/// 2 permanent, 3 HOT, 4 NEW).
/// </summary>
public class ActivityTypeInfo
{
	public IdipActType ActType;
	public int TagType;
}
