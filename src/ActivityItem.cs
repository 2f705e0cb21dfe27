using MobaResDBMeta;

/// <summary>
/// One activity the server runs.
/// </summary>
public class ActivityItem
{
	public IdipActType ActType;
}
