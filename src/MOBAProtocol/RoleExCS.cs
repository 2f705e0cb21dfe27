/*
 * Protocol records for role extras: per-entry current and maximum values for activities and tasks,
 * bag ware counts, PvP achievement figures, and the role's guide data.
 */
namespace MOBAProtocol
{
	public class PvpAchievementInfoCS : ProtoData
	{
		public uint dw5V5Count;
		public uint dwHonor;
		public int iRankExp;
	}

	public class RoleExCS : ProtoData
	{
		public BeginerGuideDataCS stGuideData = new BeginerGuideDataCS();
	}

	public class BagWareOneCS : ProtoData
	{
		public uint dwWareID;
		public uint dwNum;
	}

	public class PlayerActivityOneNewCS : ProtoData
	{
		public uint dwCurrentVal;
		public uint dwMaxVal;
	}

	public class PlayerActivityListNewCS : ProtoData
	{
		/// <summary>
		/// The array is made by NewArray with 20, and wNum is the count that goes with it.
		/// </summary>
		public ushort wNum;
		public PlayerActivityOneNewCS[] astPlayerActivityList = NewArray<PlayerActivityOneNewCS>(20);
	}

	public class PlayerTaskOneCS : ProtoData
	{
		public uint dwCurrentVal;
		public uint dwMaxVal;
	}

	public class PlayerTaskListCS : ProtoData
	{
		public ushort wNum;
		public PlayerTaskOneCS[] astPlayerTaskList = NewArray<PlayerTaskOneCS>(20);
	}
}
