using MobaResDBMeta;

/// <summary>
/// One activity the server runs.
/// </summary>
public class ActivityItem
{
	public uint ActID;
	public IdipActType ActType;
}
