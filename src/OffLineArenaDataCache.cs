/// <summary>
/// The player's async arena record.
/// </summary>
public class OffLineArenaDataCache
{
	public class OffLineArenaData
	{
		public ushort FightCount;
		public uint wLastFightTime;
	}

	public static OffLineArenaData PlayerOffLineArenaData = new OffLineArenaData();
}
