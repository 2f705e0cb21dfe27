/*
 * Red-dot queries outside ProtoData; astInfo's 32 slots start null and each needs its own
 * CSRedDotData.
 */
namespace MOBAProtocol
{
	public class CSRedDotData
	{
		public sbyte chRedDotType;
		public sbyte chStatus;
	}

	public class CSGetRedDotReq
	{
		public sbyte chRedDotType;
	}

	public class CSClearRedDotReq
	{
		public sbyte chRedDotType;
	}

	public class CSGetRedDotRes
	{
		public sbyte chCount;
		public CSRedDotData[] astInfo = new CSRedDotData[32];
	}
}
