/*
 * Wire layouts for the activity list reply: up to 20 activities, each with a ten-slot integer
 * parameter array and start and end times.
 */
namespace MOBAProtocol
{
	public class ActivityOneCS : ProtoData
	{
		public uint dwActID;
		public byte bActType;
		public byte bParamNum;
		public int[] aiParam = new int[10];
		public int iCount;
		public int iTargetAmount;
		public byte bAwardGot;
		public uint dwStartTime;
		public uint dwEndTime;
	}

	public class CSGetActivityListRes : ProtoData
	{
		public ushort wActNum;
		public ActivityOneCS[] astActList = NewArray<ActivityOneCS>(20);
	}
}
